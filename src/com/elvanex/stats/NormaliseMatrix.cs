/*
 * Builds a new PopulatedMatrix from the min and max statistics of m, leaving m itself unwritten,
 * and copies its row and column names onto the result.
 */
using System;

namespace com.elvanex.stats
{
	/// <summary>
	/// Scales each experiment (row), or with byGene each gene (column), to lie between 0 and 1.
	/// </summary>
	[Serializable]
	public class NormaliseMatrix : MatrixTransformation
	{
		protected bool byGene;

		public NormaliseMatrix(bool byGene)
		{
			this.byGene = byGene;
		}

		public Matrix transform(Matrix m)
		{
			MatrixStats ms = m.Statistics;
			double[] mins = byGene ? ms.getColMins() : ms.getRowMins();
			double[] maxs = byGene ? ms.getColMaxs() : ms.getRowMaxs();
			Matrix m2 = new PopulatedMatrix(m.NumberOfRows, m.NumberOfColumns);
			for (int row = 0; row < m.Length; row++)
				for (int col = 0; col < m[row].Length; col++)
				{
					// byGene picks the column's min and max, otherwise the row's, matching the
					// arrays chosen above.
					int i = byGene ? col : row;
					// For example, with min 2 and max 6, the value 5 becomes (5 - 2) / 4 = 0.75.
					m2[row][col] = (m[row][col] - mins[i]) / (maxs[i] - mins[i]);
				}
			m2.Headers = m.Headers;
			m2.RowNames = m.RowNames;
			return m2;
		}
	}
}
