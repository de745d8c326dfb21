namespace com.elvanex
{
	/// <summary>
	/// An argument handed to a command.
	/// </summary>
	public interface ICommandArgument
	{
	}
}
