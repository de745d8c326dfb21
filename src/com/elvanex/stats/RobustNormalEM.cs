using System;
using com.elvanex.model;

namespace com.elvanex.stats
{
	/// <summary>
	/// Normal models with their own spread above and below the mean of each dimension.
	/// </summary>
	public class RobustNormalEM : AbstractEM
	{
		// the smallest spread a model takes
		protected const double MINSTDEV = 0.01;

		public RobustNormalEM()
		{
			DisplayName = "Robust Normal Model EM";
			Id = "RobustNormalModelEMProcess";
			AssociatedThread.Name = "RobustNormalEMThread";
		}

		/// <summary>
		/// The negative log likelihood under the side of the model the value falls on, less that
		/// of the smallest spread, so never negative.
		/// </summary>
		public override double getResidual(int rowNo, EMModel m, int dim, int modelDim)
		{
			RobustNormalEMModel n = (RobustNormalEMModel)m;
			double d = data[rowNo][dim] - n.means[modelDim];
			double s = d > 0 ? n.upperstdev[modelDim] : n.lowerstdev[modelDim];
			return d * d / (2 * s * s) + Math.Log(s / MINSTDEV);
		}

		public override EMModel[] getModelFromComponents(Selection[] com)
		{
			return recalculateModel(PearsonDistanceEM.componentWeights(com, data.Length));
		}

		public override EMModel[] recalculateModel(double[][] weights)
		{
			int dims = data[0].Length;
			RobustNormalEMModel[] m = new RobustNormalEMModel[weights[0].Length];
			for (int i = 0; i < m.Length; i++) {
				m[i] = new RobustNormalEMModel();
				m[i].means = new double[dims];
				m[i].upperstdev = new double[dims];
				m[i].lowerstdev = new double[dims];
				for (int k = 0; k < dims; k++) {
					double w = 0, mean = 0;
					double[] sq = new double[2], sw = new double[2];
					for (int j = 0; j < data.Length; j++) {
						w += weights[j][i];
						mean += weights[j][i] * data[j][k];
					}
					mean /= w;
					for (int j = 0; j < data.Length; j++) {
						double d = data[j][k] - mean;
						int side = d > 0 ? 0 : 1;
						sq[side] += weights[j][i] * d * d;
						sw[side] += weights[j][i];
					}
					m[i].means[k] = mean;
					m[i].upperstdev[k] = sw[0] > 0 ? Math.Max(MINSTDEV, Math.Sqrt(sq[0] / sw[0])) : MINSTDEV;
					m[i].lowerstdev[k] = sw[1] > 0 ? Math.Max(MINSTDEV, Math.Sqrt(sq[1] / sw[1])) : MINSTDEV;
				}
			}
			return m;
		}
	}
}
