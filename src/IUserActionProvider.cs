/*
 * Declares an event raised when a user action occurs, carrying UserActionEventArgs.
 */
namespace DataTypes
{
	public interface IUserActionProvider
	{
		event UserActionOccurredEventHandler UserActionOccurred;
    }

	public delegate void UserActionOccurredEventHandler(object sender, UserActionEventArgs e);
}
