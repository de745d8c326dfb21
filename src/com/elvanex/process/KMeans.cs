/*
 * Runs on its own thread: doAnalysis fills Clusters with a cluster number for each row of Data.
 * getResults needs Clusters to be filled and turns it into one Selection per non-empty cluster.
 */
using System;
using System.Collections;
using System.Threading;
using com.elvanex.model;
using com.elvanex.stats;

namespace com.elvanex.process
{
	/// <summary>
	/// K-means clustering of the rows of Data by Euclidean distance, seeded with K rows spread
	/// evenly over the data; it stops when no row changes cluster.
	/// </summary>
	public class KMeans : ProcessState, IDistanceCluster
	{
		public Matrix Data;
		public int K = 2;
		public int[] Clusters;

		public KMeans()
		{
			DisplayName = "KMeans";
			Id = "KMEANS";
			AssociatedThread = new Thread(new ThreadStart(doAnalysis));
			AssociatedThread.Name = "KMeansThread";
		}

		public Selection[] getResults()
		{
			Selection[] sels = new Selection[K];
			ArrayList list = new ArrayList();
			for (int i = 0; i < Clusters.Length; i++)
			{
				if (sels[Clusters[i]] == null)
				{
					sels[Clusters[i]] = new Selection(Clusters.Length);
					list.Add(sels[Clusters[i]]);
				}
				sels[Clusters[i]][i] = true;
			}
			// Selections come in the order their clusters first appear among the rows, not by
			// cluster number, and empty clusters are left out.
			return (Selection[])list.ToArray(typeof(Selection));
		}

		public void doAnalysis()
		{
			try
			{
				int n = Data.NumberOfRows, d = Data.NumberOfColumns;
				double[][] c = new double[K][];
				for (int k = 0; k < K; k++)
				{
					c[k] = new double[d];
					// The seed row for centre k is k*n/K in integer arithmetic: with n = 10 and K
					// = 3 the seeds are rows 0, 3 and 6. If K exceeds n, seeds repeat; for n = 2
					// and K = 3 they are 0, 0 and 1.
					for (int j = 0; j < d; j++) c[k][j] = Data[k * n / K][j];
				}
				Clusters = new int[n];
				// -1 matches no cluster, so with any rows the first pass sets changed and the
				// centres are recomputed at least once.
				for (int i = 0; i < n; i++) Clusters[i] = -1;
				bool changed = true;
				while (changed)
				{
					changed = false;
					for (int i = 0; i < n; i++)
					{
						int best = 0;
						double min = double.MaxValue;
						// The squared distance is enough to find the nearest centre; the strict <
						// sends ties to the lower cluster number.
						for (int k = 0; k < K; k++)
						{
							double dist = 0;
							for (int j = 0; j < d; j++) dist += (Data[i][j] - c[k][j]) * (Data[i][j] - c[k][j]);
							if (dist < min)
							{
								min = dist;
								best = k;
							}
						}
						if (Clusters[i] != best) changed = true;
						Clusters[i] = best;
					}
					// An empty cluster keeps its centre.
					for (int k = 0; k < K; k++)
					{
						int count = 0;
						double[] sum = new double[d];
						for (int i = 0; i < n; i++)
							if (Clusters[i] == k)
							{
								count++;
								for (int j = 0; j < d; j++) sum[j] += Data[i][j];
							}
						for (int j = 0; j < d && count > 0; j++) c[k][j] = sum[j] / count;
					}
				}
				Details = K + " clusters";
				ChangeState(States.Stopped);
			}
			catch (Exception ex)
			{
				// When the state is already Aborted, an exception ends the run without a message
				// or a Failed state.
				if (currentState == States.Aborted) return;
				addMessage("Internal error " + ex);
				ChangeState(States.Failed);
			}
		}
	}
}
