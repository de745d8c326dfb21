/*
 * Transposes a Matrix into a new sparse or populated matrix of the same kind, swapping row names
 * with headers, and caches the result on both matrices so later calls reuse it.
 */
using System;
using com.elvanex;

namespace com.elvanex.stats {
	/// <summary>
	/// Summary description for MatrixTranspose.
	/// </summary>
	[Serializable]
	public class MatrixTranspose : MatrixTransformation {
		public MatrixTranspose () {
		}
		public Matrix transform (Matrix m) {
			
			if(m.TransposedMatrix != null)
				return m.TransposedMatrix;
				
			Matrix ret;
			
			if(m is SparseMatrix)
				ret = new SparseMatrix (m.NumberOfColumns, m.NumberOfRows);
				
			else
				ret = new PopulatedMatrix (m.NumberOfColumns, m.NumberOfRows);
			for(int i = 0; i < m.Length; i++)
				for(int j = 0; j < m[i].Length; j++)
					ret[j][i] = m[i][j];
			String[] rowNames = m.RowNames; // the original row names
			
			ret.Headers = m.RowNames;
			ret.RowNames = m.Headers;

			// Linked both ways, so transposing the result returns m itself.
			ret.TransposedMatrix = m;
			m.TransposedMatrix = ret;

			return ret;
		}
	}
}
