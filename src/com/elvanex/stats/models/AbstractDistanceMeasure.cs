using System;

namespace com.elvanex.stats.models
{
	/// <summary>
	/// A distance between row row1 of a first matrix and row row2 of a second one; built with one
	/// matrix, both are that matrix.
	/// </summary>
	public abstract class AbstractDistanceMeasure
	{
		protected Matrix FirstMatrix;
		protected Matrix SecondMatrix;
		protected double[,] FirstArray;
		protected double[,] SecondArray;

		public AbstractDistanceMeasure()
		{
		}

		public AbstractDistanceMeasure(Matrix m)
		{
			Data = m;
		}

		public Matrix Data
		{
			get { return FirstMatrix; }
			set
			{
				FirstMatrix = value;
				SecondMatrix = value;
				FirstArray = value is PopulatedMatrix ? ((PopulatedMatrix)value).InternalData : null;
				SecondArray = FirstArray;
			}
		}

		public abstract double getDistance(int row1, int row2);

		/// <summary>
		/// The average distance over all pairs of rows of the two clusters.
		/// </summary>
		public virtual double getDistance(int[] cluster1, int[] cluster2)
		{
			double sum = 0;
			for (int i = 0; i < cluster1.Length; i++)
				for (int j = 0; j < cluster2.Length; j++)
					sum += getDistance(cluster1[i], cluster2[j]);
			return sum / (cluster1.Length * cluster2.Length);
		}
	}
}
