/*
 * Takes a source matrix whose rows come in pairs, copies the even rows into one table and the odd
 * rows into another, each indexed as [column, pair], and runs a ProbabilityProcess on the two
 * tables in a thread registered with ThreadManager. If any source value is negative, every copied
 * value is shifted up by the negative minimum first. When the process reaches Stopped, its
 * ResultPwz is transposed, labelled "Aspect 1..n", given the source headers and stored under
 * target. On Aborted or Failed, target is set to null instead. In both cases the handler is
 * detached and the thread deregistered.
 */
using com.elvanex;
using com.elvanex.process;
using com.elvanex.stats;

namespace com.elvanex.command
{
	public class AspectCommand : CommandBase
	{
		public string target = null;
		public string source = null;
		/// <summary>
		/// Kept in a field so stateChange can remove the same delegate it was subscribed with.
		/// </summary>
		protected StateChangedEventHandler handler;

		public AspectCommand(string ss, string tt)
		{
			source = ss; target = tt;
		}

		public void stateChange(ProcessState ps, StateChangedEventArgs args)
		{
			if (ps is ProbabilityProcess)
			{
				if (ps.currentState==States.Stopped)
				{
					ps.stateHandler-=handler;
					ProbabilityProcess pp = (ProbabilityProcess)ps;
					Matrix mm = new PopulatedMatrix(pp.ResultPwz,pp.ResultPwz.GetLength(0),pp.ResultPwz.GetLength(1));
					mm = new MatrixTranspose().transform(mm);
					string[] sa = new string[mm.Length];
					for (int i=0;i<sa.Length;i++) sa[i] = "Aspect "+(i+1);
					mm.RowNames = sa;
					Matrix mm1 = CommandObjectManager.getHandle().getMatrix(source);
					mm.Headers = mm1.Headers;
					CommandObjectManager.getHandle().setMatrix(target,mm);
					ThreadManager.getHandle().DeregisterThread(ps);
				}
				else if(ps.currentState==States.Aborted || ps.currentState==States.Failed)
				{
					ps.stateHandler-=handler;
					CommandObjectManager.getHandle().setMatrix(target,null);
					ThreadManager.getHandle().DeregisterThread(ps);
				}
				
			}
		}

		public override void execute()
		{
			Matrix mse = CommandObjectManager.getHandle().getMatrix(source);
			// Rows are read as pairs, so an odd row count drops the last row: 5 rows give numS 2,
			// and row 4 is never read.
			int numS = mse.NumberOfRows/2;
			double[,] pwz = new double[mse.NumberOfColumns,numS];
			double[,] dwz = new double[mse.NumberOfColumns,numS];

			for (int i=0;i<mse.NumberOfColumns;i++)
			{
				for (int j=0;j<numS;j++)
				{
					// Shifting by the minimum makes the smallest value 0: with min -3, a value of
					// 2 becomes 5.
					if (mse.Statistics.getMin()<0)
					{
						pwz[i,j] = mse[j*2][i]- mse.Statistics.getMin();
						dwz[i,j] = mse[j*2+1][i]-mse.Statistics.getMin();
					}
					else
					{
						pwz[i,j] = mse[j*2][i];
						dwz[i,j] = mse[j*2+1][i];
					}
				}
			}
			// The third argument is the full source row count, not the pair count numS.
			ProbabilityProcess pr = new ProbabilityProcess(new PopulatedMatrix(pwz,pwz.GetLength(0),pwz.GetLength(1)),new PopulatedMatrix(dwz,dwz.GetLength(0),dwz.GetLength(1)),mse.NumberOfRows);
			ThreadManager.getHandle().RegisterThread(pr);
			handler = new StateChangedEventHandler(stateChange);
			// Subscribed before RequestStart, so the terminal state change cannot fire before the
			// handler is attached.
			pr.stateHandler+=handler;
			pr.RequestStart();
			block(pr.AssociatedThread);
			
		}

	}
}
