/*
 * Runs a singular value decomposition of a named matrix on a separate registered process. execute
 * transposes the source, starts the SVD and blocks on its thread. stateChange then stores the
 * transposed U factor under the target name when the process stops, or null if it aborts or fails.
 */
using com.elvanex.process;
using com.elvanex.stats;

namespace com.elvanex.command
{
	public class SVDCommand: CommandBase
	{
		public string target;
		public string source;

		/// <summary>
		/// Kept so stateChange can unsubscribe the same delegate instance it was given.
		/// </summary>
		protected StateChangedEventHandler handler;

		public SVDCommand(string ss, string tt)
		{
			source = ss;
			target = tt;
		}

		public void stateChange(ProcessState sender, StateChangedEventArgs args)
		{
			if(sender.currentState == States.Stopped)
			{
				sender.stateHandler -= handler;

				SVD s = (SVD)sender;
				
				Matrix m = CommandObjectManager.getHandle().getMatrix(source);
				
				Matrix n = new PopulatedMatrix(s.U, s.U.GetLength(0), s.U.GetLength(1));
				n = new MatrixTranspose().transform(n);
				
				// One name per element counted by n.Length, e.g. three give "SVD 1", "SVD 2", "SVD
				// 3".
				string[] names = new string[n.Length];
				for(int i=0; i<names.Length; i++)
					names[i] = "SVD " + (i + 1);

				n.RowNames = names;
				n.Headers = m.Headers;

				CommandObjectManager.getHandle().setMatrix(target, n);

				ThreadManager.getHandle().DeregisterThread(sender);
			}
			else if(sender.currentState == States.Aborted || sender.currentState == States.Failed)
			{
				sender.stateHandler -= handler;

				CommandObjectManager.getHandle().setMatrix(target, null);

				ThreadManager.getHandle().DeregisterThread(sender);
			}
		}

		public override void execute()
		{
			Matrix m = CommandObjectManager.getHandle().getMatrix(source);
			m = new MatrixTranspose().transform(m);

			SVD svd = new SVD();
			svd.Data = m;
			
			ThreadManager.getHandle().RegisterThread(svd);         

			// Subscribed before RequestStart so state changes from the start of the run are seen.
			handler = new StateChangedEventHandler(stateChange);		
			svd.stateHandler += handler;

			svd.RequestStart();

			block(svd.AssociatedThread);
		}
	}
}
