/*
 * Declares the single action a command performs when run.
 */
namespace com.elvanex.command
{
	public interface ICommand
	{
		void execute();
	}
}
