using System.Runtime.CompilerServices;
using System.Threading;
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;
using com.elvanex.widget.prob;

namespace com.elvanex.command
{
	//! CommandBase is an abstract class for implementing the Command pattern
	public abstract class CommandBase : ICommand
	{
		public CommandBase()
		{
		}
		//! execute should be overridden an contain the code that needs to be run upon receiving this command
		public abstract void execute();
		//! if this command is executed on the same thread as the requisting thread, block should be called
		//so that synchronous behavior of the command can be implemented.
		protected bool block(Thread th)
		{
			// An asynchronous command returns at once; otherwise the caller waits until th has
			// ended.
			if(asynchronous)
				return false;
			if(!asynchronous)
				th.Join();
			return true;
		}
		public virtual void setCommandArgument(ICommandArgument commandArgument)
		{

		}
		public virtual ICommandArgument getCommandArgument()
		{
			return null;
		}
		/// <summary>
		/// Commands run asynchronously unless setAsynchronous(false) is called before execute.
		/// </summary>
		protected bool asynchronous = true;
		//! if synchronous behavior is desired, setAsynchronous should be called with argument 'false'
		public void setAsynchronous(bool vsyn)
		{
			asynchronous = vsyn;
		}
		public bool isAsynchronous()
		{
			return asynchronous;
		}
	}

}
