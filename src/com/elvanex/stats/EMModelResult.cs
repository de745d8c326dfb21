using System;
using com.elvanex.model;
using com.elvanex.widget.prob;

namespace com.elvanex.stats
{
	/// <summary>
	/// The fitted models of one EM run and the weight of every row in every model.
	/// </summary>
	[Serializable]
	public class EMModelResult
	{
		public Type EMType;
		public EMSubModel[] Models;
		public SelectionHelper SelectionHelper;
		public double ResidualBeta;
		public float[,] Weights;
		public string[] ParamNames;
		public string DisplayString;

		public static float[,] convertWeights(double[][] we)
		{
			return ProbabilityModelControl.convertWeights(we);
		}

		/// <summary>
		/// One selection per model with the rows whose highest weight is in that model (ties go to
		/// the first).
		/// </summary>
		public Selection[] getClusters()
		{
			Selection[] s = new Selection[Weights.GetLength(1)];
			for (int j = 0; j < s.Length; j++) {
				s[j] = new Selection(Weights.GetLength(0));
				s[j].Name = "Model " + j;
			}
			for (int i = 0; i < Weights.GetLength(0); i++) {
				int best = 0;
				for (int j = 1; j < s.Length; j++)
					if (Weights[i, j] > Weights[i, best]) best = j;
				s[best][i] = true;
			}
			return s;
		}

		public override string ToString()
		{
			return DisplayString;
		}
	}
}
