using System;
using System.Linq;

namespace com.elvanex.stats
{
	/// <summary>
	/// Semi-discrete decomposition MainData ~ X diag(D) Y', with the entries of X and Y in
	/// {-1, 0, 1}, indexed X[row][factor] and Y[column][factor]. Each factor is fitted to the
	/// residual by noIterations alternating improvements of x and y.
	/// </summary>
	public class Sdd
	{
		public double[,] MainData;
		public int noFactors = 10;
		public int noIterations = 10;
		public int NoFactorsCalculated;
		public int NoIterationsInThisCycle;
		public int[][] X;
		public int[][] Y;
		public double[] D;
		public event EventHandler ProgressEvent;
		protected volatile bool stopped;

		public void stopIt()
		{
			stopped = true;
		}

		public void doSdd()
		{
			int m = MainData.GetLength(0), n = MainData.GetLength(1);
			double[,] r = (double[,])MainData.Clone();
			X = new int[m][];
			for (int i = 0; i < m; i++) X[i] = new int[noFactors];
			Y = new int[n][];
			for (int j = 0; j < n; j++) Y[j] = new int[noFactors];
			D = new double[noFactors];
			for (NoFactorsCalculated = 0; NoFactorsCalculated < noFactors && !stopped; NoFactorsCalculated++)
			{
				int k = NoFactorsCalculated;
				// Start from the column of the residual with the largest norm.
				int[] x = null, y = new int[n];
				double[] norm = new double[n];
				for (int i = 0; i < m; i++)
					for (int j = 0; j < n; j++) norm[j] += r[i, j] * r[i, j];
				y[Array.IndexOf(norm, norm.Max())] = 1;
				for (NoIterationsInThisCycle = 0; NoIterationsInThisCycle < noIterations && !stopped; NoIterationsInThisCycle++)
				{
					x = best(r, y, true);
					y = best(r, x, false);
					if (ProgressEvent != null) ProgressEvent(this, EventArgs.Empty);
				}
				if (x == null) break;
				double s = 0;
				int nx = 0, ny = 0;
				for (int i = 0; i < m; i++) nx += x[i] * x[i];
				for (int j = 0; j < n; j++) ny += y[j] * y[j];
				for (int i = 0; i < m; i++)
					for (int j = 0; j < n; j++)
						s += x[i] * r[i, j] * y[j];
				D[k] = nx * ny == 0 ? 0 : s / (nx * ny);
				for (int i = 0; i < m; i++)
				{
					X[i][k] = x[i];
					for (int j = 0; j < n; j++)
						r[i, j] -= D[k] * x[i] * y[j];
				}
				for (int j = 0; j < n; j++) Y[j][k] = y[j];
			}
		}

		/// <summary>
		/// The vector v in {-1,0,1} that maximises (v.s)^2/|v|^2 for s = R w (rows) or R'w:
		/// the signs of the J largest |s| for the best J.
		/// </summary>
		protected int[] best(double[,] r, int[] w, bool rows)
		{
			int len = r.GetLength(rows ? 0 : 1);
			double[] s = new double[len], key = new double[len];
			int[] order = new int[len];
			for (int i = 0; i < len; i++)
			{
				for (int j = 0; j < w.Length; j++)
					s[i] += (rows ? r[i, j] : r[j, i]) * w[j];
				key[i] = -Math.Abs(s[i]);
				order[i] = i;
			}
			Array.Sort(key, order);
			double sum = 0, top = -1;
			int count = 0;
			for (int j = 0; j < len; j++)
			{
				sum -= key[j];
				if (sum * sum / (j + 1) > top)
				{
					top = sum * sum / (j + 1);
					count = j + 1;
				}
			}
			int[] v = new int[len];
			for (int j = 0; j < count; j++)
				v[order[j]] = Math.Sign(s[order[j]]);
			return v;
		}
	}
}
