/*
 * Runs a hard-clustering process on a thread registered with ThreadManager and blocks on it. The
 * state handler turns the final results into one selection set, posts a completion status and
 * deregisters the process. The handler removes itself on Stopped, Aborted or Failed, so no later
 * change reaches it.
 */
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;

namespace com.elvanex.command
{
	/// <summary>
	/// Runs a clustering process whose results are hard clusters; on Stopped they become one
	/// SelectionSet in the selection table.
	/// </summary>
	public abstract class DistanceClusterCommand : CommandBase
	{
		protected Matrix Data;
		protected StateChangedEventHandler handler;

		public DistanceClusterCommand(Matrix mm, bool b1, bool b2, int i1, int i2)
		{
			Data = mm;
		}

		public abstract ProcessState getProcess();

		public void stateChange(ProcessState ps, StateChangedEventArgs args)
		{
			if (ps.currentState == States.Stopped)
			{
				ps.stateHandler -= handler;
				Selection[] sels = ((IDistanceCluster)ps).getResults();
				if (sels != null && sels.Length != 0)
				{
					// The set's width is the length of the first selection, so every selection is
					// taken to be that long.
					SelectionSet set = new SelectionSet(sels, sels[0].Length);
					set.DisplayName = ps.DisplayName;
					set.Details = ps.Details;
					CommandObjectManager.getHandle().getSelectionTable().addSelection(set);
				}
				CommandObjectManager.getHandle().setStatus(ps.Id, ps.DisplayName + " complete");
				ThreadManager.getHandle().DeregisterThread(ps);
			}
			else if (ps.currentState == States.Aborted || ps.currentState == States.Failed)
			{
				ps.stateHandler -= handler;
				ThreadManager.getHandle().DeregisterThread(ps);
			}
		}

		public override void execute()
		{
			ProcessState ps = getProcess();
			ThreadManager.getHandle().RegisterThread(ps);
			// The delegate is stored so that stateChange can remove this same instance.
			handler = new StateChangedEventHandler(stateChange);
			ps.stateHandler += handler;
			ps.RequestStart();
			block(ps.AssociatedThread);
		}
	}
}
