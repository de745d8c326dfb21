using System;
using System.Collections;

namespace com.elvanex.stats
{
	
	/// 
	/// An n-by-m sparse matrix
	/// 
	/// 

	public class SparseMatrix : Matrix
	{
		private Hashtable matrix; 
		private Hashtable vectors = new Hashtable();

		public SparseMatrix ( int r, int c): base (r, c) {}

		/// 
		/// Access the matrix component at the row,col-coordinate
		/// 
		public override double getValue ( int row, int col )
		{
			// An unset cell reads as zero; storage is created lazily on the first nonzero write.
			checkDimensions ( row, col );

			if (matrix == null)
				return 0;

			Hashtable rows = (Hashtable) matrix[row];
			if (rows == null)
				return 0;

			Object match = rows[col];
			if (match == null)
				return 0;

			else return (double) match;
		}

		/// 
		/// Accessor method for accessing an entire column in the matrix represented as a vector
		/// 
		public override Vector getColumn ( int d )
		{
			return null;
		}

		/// 
		/// Accessor method for accessing an entire row in the matrix represented as a vector
		/// 
		public override Vector getRow ( int d )
		{
			// Row vectors are cached, so repeated calls for the same row return the same object.
			if (!vectors.ContainsKey(d))
				vectors.Add(d, new SparseVector(this, d, NumberOfColumns));

			return (Vector) vectors[d];
		}

		/// 
		/// Sets the matrix component at the row,col-coordinate
		/// 
		
		public override void setValue ( double v, int row, int col )
		{

			// Writing zero returns before the dimension check and removes any existing stored value.
			if (v == 0)
			{
				if (matrix != null && matrix[row] != null)
					((Hashtable) matrix[row]).Remove(col);
				return;
			}
				
			checkDimensions ( row, col );

			if (matrix == null)
				matrix = new Hashtable();

			Hashtable rows = (Hashtable) matrix[row];

			if (rows == null)
			{
				rows = new Hashtable();
				matrix.Add(row, rows);
			}

			// An existing entry is removed first because Hashtable.Add throws on a duplicate key.
			if (rows.Contains(col))
				rows.Remove(col);

			rows.Add( col, v);
		}
	}
}
