using System.Collections.Generic;
using com.seqexpress.stats.metis;
using Xunit;

namespace GeneExpression.Tests
{
	public class GraphTests
	{
		[Fact]
		public void DGraphSplitsTwoCliquesJoinedByOneEdge()
		{
			List<int> xadj = new List<int> { 0 }, adjncy = new List<int>(), weights = new List<int>();
			for (int i = 0; i < 8; i++)
			{
				int start = i < 4 ? 0 : 4;
				for (int j = start; j < start + 4; j++)
					if (j != i) { adjncy.Add(j); weights.Add(10); }
				if (i == 3) { adjncy.Add(4); weights.Add(1); }
				if (i == 4) { adjncy.Add(3); weights.Add(1); adjncy.Add(-1); weights.Add(1); }
				xadj.Add(adjncy.Count);
			}
			DGraph g = new DGraph();
			Assert.True(g.FromArray(xadj.Count, adjncy.Count, xadj.ToArray(), adjncy.ToArray(), weights.ToArray()));
			Assert.True(g.PartitionGraph(4));
			int[] c = g.Clusters;
			for (int i = 1; i < 8; i++)
				Assert.Equal(c[i < 4 ? 0 : 4], c[i]);
			Assert.NotEqual(c[0], c[4]);
			Assert.False(new DGraph().FromArray(3, 1, new int[] { 0, 1, 2 }, new int[] { 1 }, new int[] { 1 }));
		}
	}
}
