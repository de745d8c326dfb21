using System;

namespace com.elvanex.stats
{
	/// <summary>
	/// Divides each entry by its gene (column) total, or with perExperiment by its experiment (row)
	/// total. Unless oneDimension is set both are adjusted: x * total / (row total * column total).
	/// </summary>
	[Serializable]
	public class ProportionalMatrix : MatrixTransformation
	{
		protected bool perExperiment;
		protected bool oneDimension;

		public ProportionalMatrix(bool perExperiment, bool oneDimension)
		{
			this.perExperiment = perExperiment;
			this.oneDimension = oneDimension;
		}

		public Matrix transform(Matrix m)
		{
			int rows = m.NumberOfRows, cols = m.NumberOfColumns;
			double[] rowSums = new double[rows], colSums = new double[cols];
			double total = 0;
			for (int row = 0; row < rows; row++)
				for (int col = 0; col < cols; col++)
				{
					rowSums[row] += m[row][col];
					colSums[col] += m[row][col];
					total += m[row][col];
				}
			Matrix m2 = new PopulatedMatrix(rows, cols);
			for (int row = 0; row < rows; row++)
				for (int col = 0; col < cols; col++)
				{
					if (!oneDimension)
						m2[row][col] = m[row][col] * total / (rowSums[row] * colSums[col]);
					else if (perExperiment)
						m2[row][col] = m[row][col] / rowSums[row];
					else
						m2[row][col] = m[row][col] / colSums[col];
				}
			m2.Headers = m.Headers;
			m2.RowNames = m.RowNames;
			return m2;
		}
	}
}
