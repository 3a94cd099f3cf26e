using System;

namespace DataTypes
{
	/// <summary>
	/// Summary description for UserAction.
	/// </summary>
	public abstract class UserAction: IUserAction
	{
		/// <summary>
		/// A new action starts as Done, so the first valid call is Undo.
		/// </summary>
		protected UserAction()
		{
			_mState = State.Done;
		}

		public string Name { get { return GetName(); }}

		/// <summary>
		/// Reverts back from a state which had been undone (reverted).
		/// </summary>
		/// <returns>true, if the redo happened</returns>
		public bool Redo()
		{
			// Redo runs only from Undone; in any other state it returns false and raises no event.
			return _mState == State.Undone && OnRedo(new EventArgs());
		}

		/// <summary>
		/// Reverts the last action.
		/// </summary>
		/// <returns>true, if the undo was successful</returns>
		public bool Undo()
		{
			// Undo runs only from Done, so repeated Undo calls do nothing until Redo.
			return _mState == State.Done && OnUndo(new EventArgs());
		}

		public enum State
		{
			Done,
			Undone
		};
		
		public delegate void RedoneEventHandler(object sender, EventArgs e);
		
		public delegate void UndoneEventHandler(object sender, EventArgs e);

		public event RedoneEventHandler Redone
		{
			add { _mRedoneEvent += value; }
			remove { _mRedoneEvent -= value; }
		}

		public event UndoneEventHandler Undone
		{
			add { _mUndoneEvent += value; }
			remove { _mUndoneEvent -= value; }
		}

		protected virtual bool OnRedo(EventArgs e)
		{
			// State changes before the event fires, so handlers see the new state; overrides
			// should call the base to keep the Done/Undone toggle.
			_mState = State.Done;
			if (_mRedoneEvent != null) _mRedoneEvent(this, e);
			return true;
		}

		protected virtual bool OnUndo(EventArgs e)
		{
			_mState = State.Undone;
			if (_mUndoneEvent != null) _mUndoneEvent(this, e);
			return true;
		}

		protected abstract string GetName();

		private RedoneEventHandler _mRedoneEvent;
		private UndoneEventHandler _mUndoneEvent;
		private State _mState;
	}
}
