using System;

namespace com.elvanex.stats
{
	/// <summary>
	/// Replaces each entry by its rank (1 = smallest, ties share the lowest rank) within its
	/// experiment (row), or with global within the whole matrix.
	/// </summary>
	[Serializable]
	public class RankMatrix : MatrixTransformation
	{
		protected bool global;

		public RankMatrix(bool global)
		{
			this.global = global;
		}

		public Matrix transform(Matrix m)
		{
			int rows = m.NumberOfRows, cols = m.NumberOfColumns;
			Matrix m2 = new PopulatedMatrix(rows, cols);
			int groups = global ? 1 : rows, size = global ? rows * cols : cols;
			for (int g = 0; g < groups; g++)
			{
				double[] keys = new double[size];
				int[] idx = new int[size];
				for (int k = 0; k < size; k++)
				{
					idx[k] = g * size + k;
					keys[k] = m[idx[k] / cols][idx[k] % cols];
				}
				Array.Sort(keys, idx);
				int rank = 1;
				for (int k = 0; k < size; k++)
				{
					if (k > 0 && keys[k] != keys[k - 1])
						rank = k + 1;
					m2[idx[k] / cols][idx[k] % cols] = rank;
				}
			}
			m2.Headers = m.Headers;
			m2.RowNames = m.RowNames;
			return m2;
		}
	}
}
