using System;
using com.elvanex.model;
using com.elvanex.stats.models;

namespace com.elvanex.stats
{
	/// <summary>
	/// The C-index (S - Smin) / (Smax - Smin) of a clustering of the rows of data: S sums the
	/// Euclidean distances of the n pairs within a cluster, Smin and Smax the n smallest and largest
	/// of all pairs. 0 is a perfect clustering.
	/// </summary>
	public class CIndex
	{
		public static double calculate(Matrix data, Selection[] clusters)
		{
			EucledianDistanceMeasure dm = new EucledianDistanceMeasure(data);
			int n = data.NumberOfRows, p = 0, within = 0;
			double[] all = new double[n * (n - 1) / 2];
			double s = 0, smin = 0, smax = 0;
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
				{
					all[p++] = dm.getDistance(i, j);
					foreach (Selection c in clusters)
						if (c[i] && c[j])
						{
							s += all[p - 1];
							within++;
							break;
						}
				}
			Array.Sort(all);
			for (int k = 0; k < within; k++)
			{
				smin += all[k];
				smax += all[all.Length - 1 - k];
			}
			return (s - smin) / (smax - smin);
		}
	}
}
