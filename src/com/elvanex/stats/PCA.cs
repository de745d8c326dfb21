using System;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Factorization;

namespace com.elvanex.stats
{
	/// <summary>
	/// Principal components of the columns of a matrix: the eigen vectors (one per column of
	/// EigenVectors) and eigen values of their covariance, largest first.
	/// </summary>
	public class PCA
	{
		protected Matrix data;
		public double[,] EigenVectors;
		public double[] EigenValues;

		public PCA(Matrix data)
		{
			this.data = data;
		}

		public void doAnalysis()
		{
			Matrix<double> x = MatrixMaths.toDense(data);
			Vector<double> means = x.ColumnSums() / x.RowCount;
			for (int i = 0; i < x.RowCount; i++)
				x.SetRow(i, x.Row(i) - means);
			Evd<double> evd = (x.TransposeThisAndMultiply(x) / (x.RowCount - 1)).Evd(Symmetricity.Symmetric);
			int d = x.ColumnCount;
			EigenValues = new double[d];
			EigenVectors = new double[d, d];
			// Evd gives the values in ascending order.
			for (int k = 0; k < d; k++)
			{
				EigenValues[k] = evd.EigenValues[d - 1 - k].Real;
				for (int j = 0; j < d; j++)
					EigenVectors[j, k] = evd.EigenVectors[j, d - 1 - k];
			}
		}
	}
}
