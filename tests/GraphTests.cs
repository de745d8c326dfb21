using System.Collections.Generic;
using System.Linq;
using com.elvanex.app;
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;
using com.elvanex.stats.models;
using com.seqexpress.stats.metis;
using Xunit;

namespace GeneExpression.Tests
{
	public class GraphTests
	{
		[Fact]
		public void HierarchyMergesTheClosestColumnsFirst()
		{
			Matrix da = new PopulatedMatrix(new double[,] { { 0, 10, 0.2, 10.5 }, { 0, 10, 0.1, 10.4 } }, 2, 4);
			HierarchyAnalysis ha = new HierarchyAnalysis(new EucledianDistanceMeasure(new MatrixTranspose().transform(da)), da);
			ha.doAnalysis();
			Assert.Equal(3, ha.merged.Length);
			Assert.Equal(new[] { -3, -1 }, ha.merged[0].OrderBy(x => x).ToArray());
			Assert.Equal(new[] { -4, -2 }, ha.merged[1].OrderBy(x => x).ToArray());
			Assert.Equal(new[] { 1, 2 }, ha.merged[2].OrderBy(x => x).ToArray());
			Assert.True(ha.heights[2] > ha.heights[1]);
			Assert.Equal(new[] { 1, 2, 3, 4 }, ha.order.OrderBy(x => x).ToArray());
			HierarchyDefinition hd = new HierarchyDefinition();
			hd.Order = ha.order;
			hd.Connection = ha.merged;
			Selection[] two = MainSeqExpressForm.cutTree(hd, 2);
			Assert.Equal(2, two.Length);
			Assert.True(two.All(s => s.NoSelected == 2 && s[0] != s[1] && s[0] == s[2]));
			Assert.Equal(4, MainSeqExpressForm.cutTree(hd, 4).Length);
		}

		[Fact]
		public void SpanningTreeLinksEachGeneToItsNearest()
		{
			Matrix genes = new PopulatedMatrix(new double[,] { { 0, 0 }, { 0, 1 }, { 5, 5 }, { 5, 7 } }, 4, 2);
			SpanningTreeGraphCreator mst = new SpanningTreeGraphCreator(new EucledianDistanceMeasure());
			mst.setData(genes);
			int[][] c = mst.getConnectionTable();
			Assert.Equal(6, c.Sum(l => l.Length));
			Assert.Equal(new[] { 1 }, c[0]);
			Assert.Equal(new[] { 2 }, c[3]);
			Assert.Equal(2.0, mst.getDistance(2, 3));
		}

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
