using System;
using System.Collections;

namespace com.elvanex.process
{
	public delegate void ThreadManagerEventHandler(ThreadManager a, ThreadManagerEventArgs b);

	/// 
	///  Thread manager event class
	/// 
	public class ThreadManagerEventArgs
	{
		public enum Reason
		{
			New,
			Update,
			Delete
		};
		public ProcessState processState;
		public Reason reason;
		public ThreadManagerEventArgs(ProcessState ps, Reason r)
		{
			processState = ps;
			reason =r ;
		}
	}	
		
	///
	///  A container class for all the threads/processes created by ElvaNex
	///
	public class ThreadManager
	{
		public ArrayList threadList;
		/// 
		///  An event is thrown when the ProcessState or its substates change
		/// 
		public event ThreadManagerEventHandler threadManagerEvent;
		protected Hashtable eventTable = new Hashtable();
		/// <summary>
		/// Created once at type load; getHandle always returns this same instance.
		/// </summary>
		protected static ThreadManager threadManager = new ThreadManager();

		/// 
		///  Protected(only one instance rule) constructor 
		/// 
		protected ThreadManager()
		{
			threadList = new ArrayList();
		}
		
		///
		/// Returns the only T_Express Thread Manager available
		/// 
		public static ThreadManager getHandle()
		{
			return threadManager;
		}

		///
		/// Deregisters a process from the manager 
		/// 
		public void DeregisterThread(ProcessState ps)
		{
			if (threadList.Contains(ps))
			{
				if (eventTable.ContainsKey(ps))
				{
					// The exact delegate stored at registration is needed to unsubscribe, since
					// removing a fresh delegate would not match.
					ps.stateHandler -= (StateChangedEventHandler)eventTable[ps];
					eventTable.Remove(ps);
				}
				// Only running or started processes are asked to abort; finished ones are simply
				// dropped.
				if (ps.currentState==States.Running || ps.currentState == States.Started)
					ps.RequestAbort();
				threadList.Remove(ps);
			}
		}
		/// 
		/// Registers a process with the manager
		/// 
		public void RegisterThread(ProcessState ps)
		{
			// Registering the same process twice throws from eventTable.Add, after it was already
			// added to threadList.
			threadList.Add(ps);
			StateChangedEventHandler a = new StateChangedEventHandler(ThreadStateChange);
			ps.stateHandler += new StateChangedEventHandler(a);
			eventTable.Add(ps,a);
			if (threadManagerEvent!=null)
				threadManagerEvent(this,new ThreadManagerEventArgs(ps,ThreadManagerEventArgs.Reason.New));
		}
		/// 
		/// Called by one of the registered  ProcessStates when it changes its state[i.e Running->Stopped]
		/// 
		public void ThreadStateChange(ProcessState ps, StateChangedEventArgs args)
		{
			// Every state change of any registered process is forwarded as an Update event to
			// listeners.
			if (threadManagerEvent!=null)
				threadManagerEvent(this,new ThreadManagerEventArgs(ps,ThreadManagerEventArgs.Reason.Update));
		}

		public void Flush()
		{
		}
	}
}
