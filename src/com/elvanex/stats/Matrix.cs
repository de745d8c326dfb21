using System;

namespace com.elvanex.stats
{
	/// <summary>
	/// A matrix of values with named rows and columns. A row is reached as the project's Vector, so
	/// writes through m[row][col] land in the matrix.
	/// </summary>
	[Serializable]
	public abstract class Matrix
	{
		protected int rows;
		protected int cols;
		protected string[] headers;
		protected string[] rowNames;
		[NonSerialized]
		protected Matrix transposedMatrix;
		[NonSerialized]
		protected MatrixStats statistics;

		public Matrix(int r, int c)
		{
			rows = r;
			cols = c;
		}

		public abstract double getValue(int row, int col);

		public abstract void setValue(double v, int row, int col);

		public abstract Vector getRow(int row);

		public abstract Vector getColumn(int col);

		public int NumberOfRows
		{
			get { return rows; }
		}

		public int NumberOfColumns
		{
			get { return cols; }
		}

		public int Length
		{
			get { return rows; }
		}

		public Vector this[int row]
		{
			get { return getRow(row); }
		}

		public Vector this[string rowName]
		{
			get { return getRow(getRowId(rowName)); }
		}

		/// <summary>
		/// Column names.
		/// </summary>
		public string[] Headers
		{
			get { return headers; }
			set { headers = value; }
		}

		public string[] RowNames
		{
			get { return rowNames; }
			set { rowNames = value; }
		}

		public Matrix TransposedMatrix
		{
			get { return transposedMatrix; }
			set { transposedMatrix = value; }
		}

		/// <summary>
		/// Computed on first use.
		/// </summary>
		public MatrixStats Statistics
		{
			get
			{
				if (statistics == null)
					statistics = new MatrixStats(this);
				return statistics;
			}
		}

		/// <summary>
		/// The index of the named row, or -1.
		/// </summary>
		public int getRowId(string name)
		{
			if (rowNames == null)
				return -1;
			return Array.IndexOf(rowNames, name);
		}

		protected void checkDimensions(int row, int col)
		{
			if (row < 0 || row >= rows || col < 0 || col >= cols)
				throw new System.ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// A matrix held in one two-dimensional array.
	/// </summary>
	[Serializable]
	public class PopulatedMatrix : Matrix
	{
		protected double[,] data;

		public PopulatedMatrix(int r, int c) : this(new double[r, c], r, c)
		{
		}

		public PopulatedMatrix(double[,] d, int r, int c) : base(r, c)
		{
			data = d;
		}

		public double[,] InternalData
		{
			get { return data; }
		}

		public override double getValue(int row, int col)
		{
			checkDimensions(row, col);
			return data[row, col];
		}

		public override void setValue(double v, int row, int col)
		{
			checkDimensions(row, col);
			data[row, col] = v;
		}

		public override Vector getRow(int row)
		{
			return new PopulatedVector(cols, data, row);
		}

		public override Vector getColumn(int col)
		{
			double[] c = new double[rows];
			for (int i = 0; i < rows; i++)
				c[i] = data[i, col];
			return new PopulatedVector(rows, c);
		}
	}

	/// <summary>
	/// One row of a matrix, read and written through the matrix itself.
	/// </summary>
	[Serializable]
	public class SparseVector : Vector
	{
		Matrix m;
		int row;

		public SparseVector(Matrix m, int row, int length) : base(length)
		{
			this.m = m;
			this.row = row;
		}

		public override double getValue(int i)
		{
			return m.getValue(row, i);
		}

		public override void setValue(double v, int i)
		{
			m.setValue(v, row, i);
		}
	}

	public interface MatrixTransformation
	{
		Matrix transform(Matrix m);
	}
}
