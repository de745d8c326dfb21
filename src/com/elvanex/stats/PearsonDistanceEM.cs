using System;
using com.elvanex.model;

namespace com.elvanex.stats
{
	/// <summary>
	/// Profile models scored by (1 - pearson correlation)^2. A model is the mean of its rows
	/// centred and scaled to length 1.
	/// </summary>
	public class PearsonDistanceEM : LinearEM
	{
		public PearsonDistanceEM()
		{
			DisplayName = "Pearson Distance EM";
			Id = "PearsonDistanceEMProcess";
		}

		/// <summary>
		/// x centred and scaled to length 1; a flat x stays all zero.
		/// </summary>
		protected static double[] unit(double[] x)
		{
			double m = 0, s = 0;
			foreach (double v in x) m += v;
			m /= x.Length;
			double[] u = new double[x.Length];
			for (int i = 0; i < x.Length; i++) {
				u[i] = x[i] - m;
				s += u[i] * u[i];
			}
			if (s > 0)
				for (int i = 0; i < u.Length; i++) u[i] /= Math.Sqrt(s);
			return u;
		}

		protected double[] row(int r)
		{
			double[] x = new double[data[r].Length];
			for (int i = 0; i < x.Length; i++) x[i] = data[r][i];
			return unit(x);
		}

		public override double getResidual(int rowNo, EMModel elm)
		{
			double[] a = row(rowNo), b = ((LinearEMModel)elm).Data;
			double r = 0;
			for (int i = 0; i < a.Length; i++) r += a[i] * b[i];
			return (1 - r) * (1 - r);
		}

		public override EMModel[] getModelFromComponents(Selection[] com)
		{
			return recalculateModel(componentWeights(com, data.Length));
		}

		/// <summary>
		/// Weight 1 for each row in a component, else 0, indexed [row][component].
		/// </summary>
		public static double[][] componentWeights(Selection[] com, int rows)
		{
			double[][] w = new double[rows][];
			for (int j = 0; j < rows; j++) {
				w[j] = new double[com.Length];
				for (int i = 0; i < com.Length; i++)
					if (com[i][j]) w[j][i] = 1;
			}
			return w;
		}

		public override EMModel[] recalculateModel(double[][] weights)
		{
			double[][] s = new double[weights[0].Length][];
			for (int i = 0; i < s.Length; i++) s[i] = new double[data[0].Length];
			for (int j = 0; j < data.Length; j++) {
				double[] u = row(j);
				for (int i = 0; i < s.Length; i++)
					for (int k = 0; k < u.Length; k++) s[i][k] += u[k] * weights[j][i];
			}
			LinearEMModel[] m = new LinearEMModel[s.Length];
			for (int i = 0; i < m.Length; i++) m[i] = new LinearEMModel(unit(s[i]));
			return m;
		}
	}
}
