using System;

namespace com.elvanex.process
{
	/// <summary>
	/// The states a ProcessState goes through, named by ProcessState.getProcessStateName.
	/// </summary>
	public enum States
	{
		Started,
		Running,
		Stopped,
		Aborted,
		Failed
	}

	public delegate void StateChangedEventHandler(ProcessState sender, StateChangedEventArgs args);

	public delegate void CalculationProgressEventHandler(object sender, EventArgs e);

	public class StateChangedEventArgs : EventArgs
	{
		public States FromState;
		public States ToState;

		public StateChangedEventArgs(States from, States to)
		{
			FromState = from;
			ToState = to;
		}
	}

	/// <summary>
	/// A process that reports how far it has got, between getMinProgression and getMaxProgression.
	/// </summary>
	public interface Progressable
	{
		event CalculationProgressEventHandler progressHandler;
		double getProgress();
		double getMaxProgression();
		double getMinProgression();
	}

	public interface IDistanceCluster
	{
		com.elvanex.model.Selection[] getResults();
	}

	public interface IGraphCluster
	{
		com.elvanex.model.Selection[][] getResults();
	}

	public interface IHierarchicalCluster
	{
		double[] getDistance();
		int[] getOrder();
		int[][] getMerge();
	}
}
