using System;

namespace com.elvanex.stats
{

	/// <summary>
	/// ZeroMeanAndSdMatrix transform the original
	/// matrix. It subtract each row by its mean,
	/// and divides it by its standard deviation.
	/// </summary>

	[Serializable]
	public class ZeroMeanAndSdMatrix : MatrixTransformation
	{
		//! Transformation on a matrix
		/*!
		  This transformation makes every row in the matrix have a zero mean and standard deviation of 1
		  Each entry in the matrix gets transformed by subtracting the row mean and dividing by the row's s.d.
		  \param m a matrix to be transformed
		  \return the transformed matrix
		*/
        public Matrix transform(Matrix m)
		{
			// The result is a new matrix; m itself is not modified, and headers and row names are
			// shared with it rather than copied.
			Matrix m2 = new PopulatedMatrix(m.NumberOfRows, m.NumberOfColumns);
			for (int row = 0; row < m.Length; row++)
			{
				for (int col = 0; col < m[row].Length; col++)
				{
					// Each entry becomes (x - row mean) / row s.d.; for a row 2, 4, 6 with mean 4
					// and s.d. 2 this gives -1, 0, 1.
					m2[row][col] = (m[row][col] - m.Statistics.getRowMeans()[row]);
					// A row whose standard deviation is zero divides by zero here and yields NaN
					// or infinity, as double arithmetic does.
					m2[row][col] = m2[row][col] / m.Statistics.getRowStdDevs()[row];
				}
			}
			m2.Headers = m.Headers;
			m2.RowNames = m.RowNames;
			return m2;
		}
	}

}
