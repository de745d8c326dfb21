/*
 * Checks the clustering and graph code: hierarchical clustering and its cut into clusters, the cut
 * of an SDD hierarchy, the Tools menu of the main window, spanning trees, and graph partitioning
 * through GraphPartitioner and DGraph. The hierarchy helper turns any IHierarchicalCluster into
 * the HierarchyDefinition that MainSeqExpressForm.cutTree reads. One test drives the real window,
 * reaching its private fields by reflection and answering its dialog from an Application.Idle
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.elvanex;
using com.elvanex.app;
using com.elvanex.command;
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
		// As the window keeps a hierarchy it has made.
		static HierarchyDefinition hierarchy(IHierarchicalCluster h)
		{
			HierarchyDefinition hd = new HierarchyDefinition();
			hd.Order = h.getOrder();
			hd.Connection = h.getMerge();
			hd.Distance = Array.ConvertAll(h.getDistance(), d => (float)d);
			hd.Details = "h";
			return hd;
		}

		[Fact]
		public void HierarchyMergesTheClosestColumnsFirst()
		{
			// The columns are the items, since the data is transposed: columns 1 and 3 lie about
			// 0.22 apart and columns 2 and 4 about 0.64 apart, so they merge in that order, with
			// negative numbers naming single columns and positive ones earlier merges.
			Matrix da = new PopulatedMatrix(new double[,] { { 0, 10, 0.2, 10.5 }, { 0, 10, 0.1, 10.4 } }, 2, 4);
			HierarchyAnalysis ha = new HierarchyAnalysis(new EucledianDistanceMeasure(new MatrixTranspose().transform(da)), da);
			ha.doAnalysis();
			Assert.Equal(3, ha.merged.Length);
			Assert.Equal(new[] { -3, -1 }, ha.merged[0].OrderBy(x => x).ToArray());
			Assert.Equal(new[] { -4, -2 }, ha.merged[1].OrderBy(x => x).ToArray());
			Assert.Equal(new[] { 1, 2 }, ha.merged[2].OrderBy(x => x).ToArray());
			Assert.True(ha.heights[2] > ha.heights[1]);
			Assert.Equal(new[] { 1, 2, 3, 4 }, ha.order.OrderBy(x => x).ToArray());
			HierarchyDefinition hd = hierarchy(ha);
			Selection[] two = MainSeqExpressForm.cutTree(hd, 2);
			Assert.Equal(2, two.Length);
			Assert.True(two.All(s => s.NoSelected == 2 && s[0] != s[1] && s[0] == s[2]));
			Assert.Equal(4, MainSeqExpressForm.cutTree(hd, 4).Length);
		}

		[Fact]
		public void SddHierarchyCutsIntoItsTopGroups()
		{
			CoRegulationProcess crp = new CoRegulationProcess(new PopulatedMatrix(new double[1, 1], 1, 1));
			// X gives each of six genes one entry per column, and D one value per column. The
			// expected cut follows the first column, whose value 3 is the larger: genes 0 to 2
			// hold 1, genes 3 and 4 hold -1 and gene 5 holds 0, giving three groups although 2 was
			// asked for.
			crp.X = new int[][] { new[] { 1, 1 }, new[] { 1, 1 }, new[] { 1, -1 }, new[] { -1, 1 }, new[] { -1, 1 }, new[] { 0, 1 } };
			crp.D = new double[] { 3, 2 };
			Selection[] cut = MainSeqExpressForm.cutTree(hierarchy(crp), 2);
			Assert.Equal(new[] { "000001", "000110", "111000" }, cut.Select(s => string.Concat(Enumerable.Range(0, 6).Select(i => s[i] ? 1 : 0))).OrderBy(b => b));
		}

		[Fact]
		public void ToolsGenerateClustersCutsTheChosenHierarchy()
		{
			using (MainSeqExpressForm form = new MainSeqExpressForm())
			{
				form.Show();
				PopulatedMatrix m = new PopulatedMatrix(new double[,] { { 0, 10, 0.2, 10.5 } }, 1, 4);
				m.Headers = new[] { "a", "b", "c", "d" };
				form.Data = m;
				HierarchyAnalysis ha = new HierarchyAnalysis(new EucledianDistanceMeasure(new MatrixTranspose().transform(form.Data)), form.Data);
				ha.doAnalysis();
				BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
				((HierarchyCache)typeof(MainSeqExpressForm).GetField("hierarchyCache", f).GetValue(form)).Add(hierarchy(ha));
				ListView hierarchies = (ListView)typeof(MainSeqExpressForm).GetField("hierarchyList", f).GetValue(form);
				((TabControl)hierarchies.Parent.Parent).SelectedTab = (TabPage)hierarchies.Parent;
				hierarchies.Items[0].Selected = true;
				// This handler answers the Number of clusters dialog that the menu item opens by
				// pressing its accept button; the open forms are copied first, so that a form
				// closing during the loop doesn't disturb the enumeration.
				EventHandler ok = delegate { foreach (Form d in Application.OpenForms.Cast<Form>().ToArray()) if (d.Text == "Number of clusters") d.AcceptButton.PerformClick(); };
				Application.Idle += ok;
				form.Menu.MenuItems.Cast<MenuItem>().First(i => i.Text == "Tools").MenuItems.Cast<MenuItem>().First(i => i.Text == "Hierarchies").MenuItems[3].PerformClick();
				Application.Idle -= ok;
				Selection set = CommandObjectManager.getHandle().getSelectionTable().Values.Cast<Selection>().Last(s => s.DisplayName == "h 2 clusters");
				Assert.Equal(2, ((SelectionSet)set).InnerSelections.Length);
			}
		}

		[Fact]
		public void SpanningTreeLinksEachGeneToItsNearest()
		{
			// Points 0 and 1 lie 1 apart and points 2 and 3 lie 2 apart, and the closest link
			// between the pairs is 1 to 2, at about 6.4. Each of the tree's three links is listed
			// at both ends, six entries in all.
			Matrix genes = new PopulatedMatrix(new double[,] { { 0, 0 }, { 0, 1 }, { 5, 5 }, { 5, 7 } }, 4, 2);
			SpanningTreeGraphCreator mst = new SpanningTreeGraphCreator(new EucledianDistanceMeasure());
			mst.setData(genes);
			int[][] c = mst.getConnectionTable();
			Assert.Equal(6, c.Sum(l => l.Length));
			Assert.Equal(new[] { 1 }, c[0]);
			Assert.Equal(new[] { 2 }, c[3]);
			Assert.Equal(2.0, mst.getDistance(2, 3));
		}

		[Theory]
		[InlineData(100000)]
		[InlineData(300000)]
		public void GraphPartitionCutsTheLinksBetweenFarGroups(int apart)
		{
			// 20 genes in groups of 7, 7 and 6, far apart as genome locations in base pairs are; the
			// links' weights overflow an int once they are scaled, and the longest links do so alone.
			double[,] v = new double[20, 2];
			for (int g = 0; g < 20; g++)
			{
				// Integer division puts genes 0 to 6, 7 to 13 and 14 to 19 in groups shifted by
				// apart along x, and the modulo terms scatter them within 3000 by 1800; gene 8,
				// for example, sits at apart + 3000, 1200.
				v[g, 0] = g / 7 * apart + g * 37 % 11 * 300;
				v[g, 1] = g * 53 % 7 * 300;
			}
			SpanningTreeGraphCreator mst = new SpanningTreeGraphCreator(new EucledianDistanceMeasure());
			mst.setData(new PopulatedMatrix(v, 20, 2));
			GraphDefinition gd = new GraphDefinition();
			gd.Connection = mst.getConnectionTable();
			gd.Distance = gd.Connection.SelectMany((l, i) => l.Select(j => (float)mst.getDistance(i, j))).ToArray();
			GraphPartitioner gp = new GraphPartitioner(gd, new SelectionHelper(Enumerable.Range(0, 20).Select(g => "g" + g).ToArray()));
			gp.NoPartitions = 3;
			gp.doAnalysis();
			Assert.Equal(new[] { "00000000000000111111", "00000001111111000000", "11111110000000000000" },
				gp.Selections[0].Select(s => string.Concat(Enumerable.Range(0, 20).Select(i => s[i] ? 1 : 0))).OrderBy(b => b));
		}

		[Fact]
		public void GraphPartitionCutsEachBigComponentOnItsOwn()
		{
			// Two chains of 60 genes, not linked to each other: each is cut in two.
			GraphDefinition gd = new GraphDefinition();
			// C# division truncates toward zero, so -1 / 60 is 0 and gene 0 would link to -1
			// without the n >= 0 check; gene 59's neighbour 60 falls in block 1 and is dropped,
			// which keeps the two chains apart.
			gd.Connection = Enumerable.Range(0, 120).Select(g => new[] { g - 1, g + 1 }.Where(n => n / 60 == g / 60 && n >= 0).ToArray()).ToArray();
			gd.Distance = gd.Connection.SelectMany(l => l.Select(n => 1f)).ToArray();
			GraphPartitioner gp = new GraphPartitioner(gd, new SelectionHelper(Enumerable.Range(0, 120).Select(g => "g" + g).ToArray()));
			gp.NoPartitions = 2;
			gp.doAnalysis();
			Assert.Equal(2, gp.Selections.Length);
			foreach (Selection[] parts in gp.Selections)
			{
				Assert.Equal(2, parts.Length);
				Assert.Equal(60, parts.Sum(p => p.NoSelected));
				int first = Enumerable.Range(0, 120).First(g => parts[0][g]) / 60;
				Assert.All(parts, p => Assert.True(Enumerable.Range(0, 120).All(g => !p[g] || g / 60 == first)));
			}
		}

		[Fact]
		public void DGraphSplitsTwoCliquesJoinedByOneEdge()
		{
			// xadj[i] to xadj[i + 1] bounds node i's entries in adjncy and weights. Nodes 0 to 3
			// and 4 to 7 form cliques of weight 10, joined by a 3 to 4 edge of weight 1, and with
			// node 4's extra entries xadj ends as 0, 3, 6, 9, 13, 18, 21, 24, 27.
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
			// Here xadj ends at 2 but adjncy holds a single entry, so FromArray is expected to
			// return false.
			Assert.False(new DGraph().FromArray(3, 1, new int[] { 0, 1, 2 }, new int[] { 1 }, new int[] { 1 }));
		}
	}
}
