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

		public override string ToString()
		{
			return DisplayString;
		}
	}
}
