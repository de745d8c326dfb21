/*
 * Links the rows of a matrix into a minimal spanning tree with Prim's algorithm and keeps it as an
 * adjacency table of row indexes. setData hands the matrix to the distance measure and clears the
 * table. getConnectionTable rebuilds the table on the next request.
 */
using System;

namespace com.elvanex.stats
{
	/// <summary>
	/// Links the rows of a matrix by their minimal spanning tree under a distance measure.
	/// </summary>
	public class SpanningTreeGraphCreator : AbstractGraph, IGraphCreator
	{
		protected com.elvanex.stats.models.AbstractDistanceMeasure distanceModel;
		/// <summary>
		/// For each row, the rows it shares a tree edge with; null until built.
		/// </summary>
		protected int[][] connTable;

		public SpanningTreeGraphCreator(com.elvanex.stats.models.AbstractDistanceMeasure dmodel)
		{
			distanceModel = dmodel;
			setDisplayString("Minimal spanning tree (" + dmodel + ")");
		}

		public void setData(Matrix dd)
		{
			distanceModel.Data = dd;
			connTable = null;
		}

		public int[][] getConnectionTable()
		{
			if (connTable == null)
				doAnalysis();
			return connTable;
		}

		public double getDistance(int i, int j)
		{
			return distanceModel.getDistance(i, j);
		}

		/// <summary>
		/// Prim's algorithm: each row joins the tree through its nearest row already in it.
		/// </summary>
		public void doAnalysis()
		{
			int n = distanceModel.Data.NumberOfRows;
			System.Collections.ArrayList[] links = new System.Collections.ArrayList[n];
			double[] best = new double[n];
			int[] from = new int[n];
			bool[] inTree = new bool[n];
			for (int i = 0; i < n; i++)
			{
				links[i] = new System.Collections.ArrayList();
				best[i] = double.MaxValue;
				from[i] = -1;
			}
			for (int k = 0; k < n; k++)
			{
				// This picks the nearest row outside the tree. On the first pass every distance is
				// MaxValue, so row 0 becomes the root.
				int u = -1;
				for (int i = 0; i < n; i++)
					if (!inTree[i] && (u == -1 || best[i] < best[u]))
						u = i;
				inTree[u] = true;
				// Only the root has no parent, so n rows give n - 1 edges, each listed under both
				// of its rows.
				if (from[u] >= 0)
				{
					links[u].Add(from[u]);
					links[from[u]].Add(u);
				}
				// If best[3] is 5 and row 3 lies 2 from u, then row 3 now hangs from u.
				for (int i = 0; i < n; i++)
				{
					if (inTree[i])
						continue;
					double d = distanceModel.getDistance(u, i);
					if (d < best[i])
					{
						best[i] = d;
						from[i] = u;
					}
				}
			}
			connTable = new int[n][];
			for (int i = 0; i < n; i++)
				connTable[i] = (int[])links[i].ToArray(typeof(int));
		}
	}
}
