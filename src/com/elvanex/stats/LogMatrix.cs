/*
 * Builds a new matrix holding the natural log of each entry of the given one.
 */
using System;

namespace com.elvanex.stats
{
	/// <summary>
	/// Replaces each entry by its natural logarithm.
	/// </summary>
	[Serializable]
	public class LogMatrix : MatrixTransformation
	{
		public Matrix transform(Matrix m)
		{
			Matrix m2 = new PopulatedMatrix(m.NumberOfRows, m.NumberOfColumns);
			// A zero entry gives negative infinity and a negative entry gives NaN.
			for (int row = 0; row < m.Length; row++)
				for (int col = 0; col < m[row].Length; col++)
					m2[row][col] = Math.Log(m[row][col]);
			// The name arrays are shared by reference, not copied.
			m2.Headers = m.Headers;
			m2.RowNames = m.RowNames;
			return m2;
		}
	}
}
