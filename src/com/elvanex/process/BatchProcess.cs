/*
 * Runs a list of ProcessState objects one after another on its own thread. doAnalysis starts each
 * child and subscribes nextProcess to its state changes; nextProcess sets moveOn when the child
 * finishes normally, or aborts the batch when it fails or aborts. The loop polls every five
 * seconds, waits for the child's thread to end, skips children already Stopped and starts the
 * next. The batch ends Stopped once the list is exhausted.
 */
using System;

namespace com.elvanex.process
{
	/// <summary>
	/// Summary description for BatchProcess.
	/// </summary>
	public class BatchProcess : ProcessState
	{
		private ProcessState[] processes;
		/// <summary>
		/// A single delegate instance is reused so that the -= in nextProcess removes exactly the
		/// handler that += added.
		/// </summary>
		private StateChangedEventHandler currentHandler;
		private int pos = 0;
		/// <summary>
		/// Written by nextProcess on the notifying thread and read by the polling loop; it is reset
		/// before each new child starts.
		/// </summary>
		private bool moveOn = false;
		public BatchProcess(ProcessState[] ps, string processname)
		{
			processes = ps;
			DisplayName = processname;
			Id = "BATCHPROCESS";
			AssociatedThread =new System.Threading.Thread(new System.Threading.ThreadStart(doAnalysis));
			AssociatedThread.Name = "BatchProcessThread";
			currentHandler = new StateChangedEventHandler(nextProcess);
		}

		/// <summary>
		/// processes must be non-empty, since its first element is started unconditionally.
		/// </summary>
		public void doAnalysis()
		{
			pos = 0;
			addMessage("Started batch process: " + DisplayName);
			processes[pos].stateHandler += currentHandler;
			processes[pos].RequestStart();
			addMessage("Batch start of: " + processes[pos].DisplayName);
			int count = 0;
			bool next2 = true;
			while(next2)
			{
				while(!moveOn)
				{
					System.Threading.Thread.Sleep(5000);
				}
				
				// With moveOn set, this branch handles every child except the last; after the last
				// child, the final else reports completion.
				if(moveOn && pos+1 != processes.Length)
				{
					while(processes[pos].AssociatedThread.IsAlive)
					{
						System.Threading.Thread.Sleep(5000);
						count++;
						if (currentState == States.Aborted)
							return;
					}
					addMessage("Batch completion of: " + processes[pos].DisplayName);
					// Each finished child is nulled so it can be collected while the batch
					// continues.
					processes[pos] = null;
					GC.Collect();
					System.Threading.Thread.Sleep(0);
					pos++;
					// Skips children already Stopped without starting them. With five children
					// where the third is Stopped, finishing the second moves pos from 1 to 3.
					while(pos != processes.Length)
					{
						if(processes[pos].currentState == States.Stopped)
							pos++;
						else
							break;
					}
					if(pos == processes.Length)
					{	
						processes = null;
						GC.Collect();
						System.Threading.Thread.Sleep(0);
						if (currentState == States.Aborted)
							return;
						addMessage("Completed batch process: " + DisplayName);

						ChangeState(States.Stopped);
						next2 = false;
					}
					else
					{
						moveOn = false;
						if (currentState == States.Aborted)
							return;
						processes[pos].stateHandler += currentHandler;
						processes[pos].RequestStart();
						addMessage("Batch start of: " + processes[pos].DisplayName);
					}
				}
				else if(!moveOn)
				{
					processes = null;
					GC.Collect();
					System.Threading.Thread.Sleep(0);
					if (currentState == States.Aborted)
						return;
					ChangeState(States.Failed);
					next2 = false;
				}
				else
				{
					processes = null;
					GC.Collect();
					System.Threading.Thread.Sleep(0);
					if (currentState == States.Aborted)
						return;
					addMessage("Completed batch process: " + DisplayName);

					ChangeState(States.Stopped);
					next2 = false;
				}
			}
		}

		/// <summary>
		/// Ignores notifications while the batch is Aborted or the child is still Running or
		/// Started. An Aborted or Failed child aborts the whole batch. Any other state unsubscribes
		/// the handler and lets the loop advance.
		/// </summary>
		public void nextProcess(ProcessState ps, StateChangedEventArgs args)
		{
			try
			{
				if(currentState == States.Aborted)
					return;

				if(ps.currentState == States.Running || ps.currentState == States.Started)
					return;
				if(ps.currentState == States.Aborted)
				{
					addMessage("Process " + ps.DisplayName + " aborted");
					RequestAbort();
					return;			
				}
				if(ps.currentState == States.Failed)
				{
					addMessage("Process " + ps.DisplayName + " failed");		
					RequestAbort();
					return;
				}				
				ps.stateHandler -= currentHandler;

				moveOn = true;
			}
			catch(Exception prob)
			{
				// A thread abort that arrives while the batch is already Aborted is ignored. Any
				// other error marks the batch Failed and is rethrown as an ArgumentException.
				if(prob is System.Threading.ThreadAbortException)
				{
					if(currentState == States.Aborted)
						return;
				}
				addMessage("Internal error " + prob);
				ChangeState(States.Failed);
				throw new ArgumentException("Error in batch process: " + prob, "prob");
			}
		}
	}
}
