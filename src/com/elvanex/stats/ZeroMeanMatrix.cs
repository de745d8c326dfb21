using System;

namespace com.elvanex.stats
{
	/// <summary>
	/// Subtracts from each row its mean, so every row has a zero mean.
	/// </summary>
	[Serializable]
	public class ZeroMeanMatrix : MatrixTransformation
	{
		public Matrix transform(Matrix m)
		{
			Matrix m2 = new PopulatedMatrix(m.NumberOfRows, m.NumberOfColumns);
			double[] means = m.Statistics.getRowMeans();
			for (int row = 0; row < m.Length; row++)
				for (int col = 0; col < m[row].Length; col++)
					m2[row][col] = m[row][col] - means[row];
			m2.Headers = m.Headers;
			m2.RowNames = m.RowNames;
			return m2;
		}
	}
}
