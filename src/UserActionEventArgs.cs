using System;

namespace DataTypes
{
	/// <summary>
	/// Event arguments for the UserActionEvent
	/// </summary>
	/// <remarks>
	/// In addition to EventArgs parent class, this class has a UserAction type property
	/// representing the latest user action performed.
	/// </remarks>
	public class UserActionEventArgs : EventArgs
	{
		#region " Private member variables "

		/// <summary>
		/// Set only in the constructor; the class never changes it afterwards.
		/// </summary>
		private UserAction mAction;

		#endregion

		#region " Constructors "

		/// <summary>
		/// Default, public Method.  Only constructor for the UserActionEventArgs class.
		/// </summary>
		/// <param name="Action">UserAction that will be involved in this event</param>
		public UserActionEventArgs(UserAction Action)
		{
			this.mAction = Action;
		}

		#endregion

		#region " Public Properties "

		/// <summary>
		/// Most recent user action performed
		/// </summary>
		public UserAction Action { get{ return this.mAction; } }

		#endregion

	}
}
