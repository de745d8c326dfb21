using System;

namespace com.elvanex.stats
{
	/// <summary>
	/// Line models scored by the difference of the slopes between neighbouring dimensions only.
	/// </summary>
	public class GradientEM : LineEM
	{
		public GradientEM()
		{
			DisplayName = "Gradient Model EM";
			Id = "GradientModelEMProcess";
			AssociatedThread.Name = "GradientEMThread";
		}

		public override double getResidual(int rowNo, EMModel emmodel)
		{
			double[] g = ((LineEMModel)emmodel).gradients;
			double res = 0.0;
			for (int i = 0; i < g.Length; i++)
				res += Math.Pow(Math.Abs(data[rowNo][i + 1] - data[rowNo][i] - g[i]), ResidualBeta);
			return res;
		}
	}
}
