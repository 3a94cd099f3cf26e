/*
 * Declares a holder of undo and redo stacks that raises events when actions are added to or
 * removed from either stack.
 */
using System;

namespace DataTypes
{
	public interface IUserActionContainer
	{
		event UndoActionAddedEventHandler UndoActionAdded;
		event RedoActionAddedEventHandler RedoActionAdded;
		event UndoActionRemovedEventHandler UndoActionRemoved;
		event RedoActionRemovedEventHandler RedoActionRemoved;
		UserActionStack RedoStack {get;}
		UserActionStack UndoStack {get;}
	}

	/// <summary>
	/// UserAction implements this, where Undo succeeds only from the Done state and Redo only from
	/// the Undone state.
	/// </summary>
	public interface IUserAction
	{
		string Name {get;}
		bool Redo();
		bool Undo();
	}

	public delegate void UndoActionAddedEventHandler(object sender, EventArgs e);

	public delegate void RedoActionAddedEventHandler(object sender, EventArgs e);

	public delegate void UndoActionRemovedEventHandler(object sender, EventArgs e);

	public delegate void RedoActionRemovedEventHandler(object sender, EventArgs e);
}
