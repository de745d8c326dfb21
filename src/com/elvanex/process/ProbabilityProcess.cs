/*
 * Holds the two matrices and the aspect count until its thread runs doAnalysis. doAnalysis builds
 * a ProbabilityScorer, runs it and copies its ResultPwz before setting Stopped.
 */
using System;
using System.Threading;
using com.elvanex.stats;

namespace com.elvanex.process
{
	/// <summary>
	/// Runs the aspect model of ProbabilityScorer on its own thread; ResultPwz is P(word|aspect).
	/// </summary>
	public class ProbabilityProcess : ProcessState
	{
		protected Matrix data;
		protected Matrix heldout;
		protected int aspects;
		public double[,] ResultPwz;

		public ProbabilityProcess(Matrix pwz, Matrix dwz, int n)
		{
			data = pwz;
			heldout = dwz;
			aspects = n;
			DisplayName = "Aspect model";
			Id = "ASPECT";
			AssociatedThread = new Thread(new ThreadStart(doAnalysis));
			AssociatedThread.Name = "AspectThread";
		}

		public void doAnalysis()
		{
			try
			{
				ProbabilityScorer ps = new ProbabilityScorer(data, heldout, aspects);
				ps.doAnalysis();
				// ResultPwz stays null until this line, so it should be read only after the
				// Stopped state.
				ResultPwz = ps.ResultPwz;
				ChangeState(States.Stopped);
			}
			catch (Exception ex)
			{
				if (currentState == States.Aborted) return;
				addMessage("Internal error " + ex);
				ChangeState(States.Failed);
			}
		}
	}
}
