/*
 * Computes matrix products with MathNet: both operands are copied cell by cell into dense
 * matrices, and the product comes back as a PopulatedMatrix that wraps MathNet's result array.
 */
using System;
using DenseMatrix = MathNet.Numerics.LinearAlgebra.Double.DenseMatrix;

namespace com.elvanex.stats
{
	/// <summary>
	/// Matrix arithmetic through MathNet.Numerics.
	/// </summary>
	public class MatrixMaths
	{
		public static Matrix multiply(Matrix a, Matrix b)
		{
			double[,] r = (toDense(a) * toDense(b)).ToArray();
			return new PopulatedMatrix(r, r.GetLength(0), r.GetLength(1));
		}

		public static DenseMatrix toDense(Matrix m)
		{
			// Each cell is read through m[i], which builds a row Vector on every call.
			return DenseMatrix.Create(m.NumberOfRows, m.NumberOfColumns, (i, j) => m[i][j]);
		}
	}
}
