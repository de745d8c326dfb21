using System;

namespace com.elvanex.widget.prob
{
	public enum ORDERMODE
	{
		AUTOMATIC
	}

	/// <summary>
	/// Display orders for a weight matrix indexed [gene, model].
	/// </summary>
	public class ProbabilityModelHelper
	{
		/// <summary>
		/// The models by their summed weight, largest first; ties keep the model number order.
		/// </summary>
		public static int[] modelAutomaticOrder(float[,] weights)
		{
			int n = weights.GetLength(1);
			float[] size = new float[n];
			int[] order = new int[n];
			for (int j = 0; j < n; j++) {
				order[j] = j;
				for (int i = 0; i < weights.GetLength(0); i++) size[j] += weights[i, j];
			}
			Array.Sort(order, delegate(int a, int b) {
				int c = size[b].CompareTo(size[a]);
				return c != 0 ? c : a.CompareTo(b);
			});
			return order;
		}

		/// <summary>
		/// The genes grouped by their most likely model, the groups in modelOrder, and within a
		/// group by that weight, highest first; ties keep the gene number order.
		/// </summary>
		public static int[] createGeneIndexer(int[] modelOrder, ORDERMODE mode, float[,] weights)
		{
			int n = weights.GetLength(0);
			int[] rank = new int[modelOrder.Length];
			for (int k = 0; k < modelOrder.Length; k++) rank[modelOrder[k]] = k;
			int[] best = new int[n];
			int[] order = new int[n];
			for (int i = 0; i < n; i++) {
				order[i] = i;
				for (int j = 1; j < rank.Length; j++)
					if (weights[i, j] > weights[i, best[i]]) best[i] = j;
			}
			Array.Sort(order, delegate(int a, int b) {
				int c = rank[best[a]].CompareTo(rank[best[b]]);
				if (c == 0) c = weights[b, best[b]].CompareTo(weights[a, best[a]]);
				return c != 0 ? c : a.CompareTo(b);
			});
			return order;
		}
	}
}
