/*
 * Tracks the lifecycle of a background process: its state, creation and last-change times, an
 * optional thread and a message log. RequestStart moves Started to Running and starts
 * AssociatedThread. RequestAbort moves Started or Running to Aborted and aborts that thread.
 * ChangeState makes each change under a lock on the instance, ignores a repeat of the current
 * state and records touchDate. It then raises stateHandler with the old and new state, and if
 * starting or stopping the thread throws, the state becomes Failed. addMessage appends to a log
 * that keeps only the newest 1000 entries and raises logHandler.
 */
using System;
using System.Collections;
using System.Threading;


namespace com.elvanex.process
{

	[Serializable()]
	public class ProcessState
	{
		public string DisplayName = "Unknown process";

		public States currentState;
		public string Id = "General";
		[NonSerialized()]
		public Thread AssociatedThread;
		public string Details = "";

		/// <summary>
		/// The log is not serialized, so after deserialization it is null until addMessage runs;
		/// until then getLog returns null and getLastMessage returns null.
		/// </summary>
		[NonSerialized()]
		protected ArrayList messageLog;

		public DateTime creationDate;
		public DateTime touchDate;

		public ProcessState()
		{
			currentState = States.Started;
			creationDate = DateTime.Now;
		}

		public void RequestAbort()
		{
			// Only a process that has not finished can be aborted; later states are left as they
			// are.
			if ((currentState == States.Running) || (currentState == States.Started))
				ChangeState(States.Aborted);
		}
		public void RequestStart()
		{
			if (currentState == States.Started)
				ChangeState(States.Running);
		}


		public event StateChangedEventHandler stateHandler;


		protected void ChangeState(States toState)
		{
			// Handlers are called while this lock is held, so a handler runs before any other
			// thread can change the state.
			lock (this)
			{
				if (toState == currentState)
				{
					return;
				}

				touchDate = DateTime.Now;

				States oldState;
				// Only Running, Stopped, Aborted and Failed are handled; any other target changes
				// only touchDate.
				if (toState == States.Running)
				{
					try
					{
						if (AssociatedThread != null)
							AssociatedThread.Start();
						// Sleep(0) gives up the rest of the time slice so that the new thread can
						// be scheduled.
						Thread.Sleep(0);
						oldState = currentState;
						currentState = States.Running;
						if (stateHandler != null)
							stateHandler(this, new StateChangedEventArgs(oldState, currentState));
					}
					catch (Exception)
					{
						oldState = currentState;
						currentState = States.Failed;
						if (stateHandler != null)
							stateHandler(this, new StateChangedEventArgs(oldState, currentState));
					}
				}
				else if (toState == States.Stopped)
				{
					try
					{
						oldState = currentState;
						currentState = States.Stopped;
						if (stateHandler != null)
							stateHandler(this, new StateChangedEventArgs(oldState, currentState));
					}
					catch (Exception e)
					{
						oldState = currentState;
						currentState = States.Failed;
						if (stateHandler != null)
							stateHandler(this, new StateChangedEventArgs(oldState, currentState));
						Console.WriteLine(e);

					}
				}
				else if (toState == States.Aborted)
				{
					try
					{
						if (AssociatedThread != null)
							AssociatedThread.Abort();
						Thread.Sleep(0);
						oldState = currentState;
						currentState = States.Aborted;
						if (stateHandler != null)
							stateHandler(this, new StateChangedEventArgs(oldState, currentState));
					}
					catch (Exception)
					{
						oldState = currentState;
						currentState = States.Failed;
						if (stateHandler != null)
							stateHandler(this, new StateChangedEventArgs(oldState, currentState));
					}
				}
				else if (toState == States.Failed)
				{
					try
					{
						// The abort is skipped when the failing code runs on the associated thread
						// itself, as in doAnalysis's catch block, so that the thread can finish
						// setting the state.
						if (AssociatedThread != null && AssociatedThread != Thread.CurrentThread)
							AssociatedThread.Abort();
						Thread.Sleep(0);
					}
					catch (Exception)
					{
					}
					// The state becomes Failed even if aborting the thread threw.
					oldState = currentState;
					currentState = States.Failed;
					if (stateHandler != null)
						stateHandler(this, new StateChangedEventArgs(oldState, currentState));

				}
			}
		}

		public event EventHandler logHandler;

		public virtual void removeEvents()
		{
			stateHandler = null;
			logHandler = null;
		}

		/**
		* Gets the last log message.
		*/
		public String getLastMessage()
		{
			if ((messageLog == null) || (messageLog.Count == 0))
				return null;
			return (String) messageLog[messageLog.Count - 1];
		}
		/**
		* Gets the log.
		*/
		public ArrayList getLog()
		{
			return messageLog;
		}
		/**
		* Adds a message to the log.
		* log messages are all <tt>String</tt>s.
		*/
		public void addMessage(String ss)
		{
			if (messageLog == null)
				messageLog = new ArrayList();
			messageLog.Add(ss);
			if (messageLog.Count > 1000)
			{
				// For example, at 1001 entries start is 1, so entries 1 to 1000 are kept and the
				// oldest one is dropped.
				int start = messageLog.Count - 1000;
				ArrayList tml = new ArrayList();
				tml.AddRange(messageLog.GetRange(start, 1000));
				messageLog = tml;

			} //keep log corresponding to 1000 lines...

			if (logHandler != null)
				{
					logHandler(this, EventArgs.Empty);
				}
			
		}

		public static string getProcessStateName(States ps)
		{
			if (ps == States.Aborted)
				return "Aborted";
			else if (ps == States.Failed)
				return "Failed";
			else if (ps == States.Running)
				return "Running";
			else if (ps == States.Started)
				return "Started";
			else if (ps == States.Stopped)
				return "Completed";
			// The Stopped state is shown as "Completed".
			return "Unknown";
		}
	}
}
