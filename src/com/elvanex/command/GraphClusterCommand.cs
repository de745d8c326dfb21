/*
 * Runs a graph clustering process on a registered thread. Once the process leaves Running, the
 * handler detaches and deregisters it. If the process stopped normally, each returned partitioning
 * is added as a selection set.
 */
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;

namespace com.elvanex.command
{
	/// <summary>
	/// Runs a graph clustering process; each partitioning it returns goes to the selection table as a set.
	/// </summary>
	public abstract class GraphClusterCommand : CommandBase
	{
		protected StateChangedEventHandler handler;

		public GraphClusterCommand(Matrix mm, bool a, bool b, int c, int d)
		{
		}

		public abstract ProcessState getProcess();

		public void stateChange(ProcessState ps, StateChangedEventArgs args)
		{
			// A change into Running keeps the handler; any other target state ends the run.
			if (args.ToState == States.Running)
				return;
			ps.stateHandler -= handler;
			ThreadManager.getHandle().DeregisterThread(ps);
			Selection[][] results = ((IGraphCluster)ps).getResults();
			// Results are read for every end state but added only on Stopped; each set's width is
			// the length of its first selection.
			if (args.ToState == States.Stopped && results != null)
				foreach (Selection[] sets in results)
					CommandObjectManager.getHandle().getSelectionTable().addSelection(new SelectionSet(sets, sets[0].Length));
		}

		public override void execute()
		{
			ProcessState ps = getProcess();
			ThreadManager.getHandle().RegisterThread(ps);
			handler = new StateChangedEventHandler(stateChange);
			ps.stateHandler += handler;
			ps.RequestStart();
			block(ps.AssociatedThread);
		}
	}
}
