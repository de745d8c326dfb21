/*
 * Checks the views on a 2-experiment by 3-gene matrix whose gene headers are deliberately out of
 * name order. The tests cover histogram binning, scatter point placement, cluster profile
 * statistics, sorting and selection marking in the gene table, strip drawing in the variance panel
 * and the View menu enabling on data. Most checks call view methods directly, and the menu test
 * raises the popup through reflection.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.elvanex.app;
using com.elvanex.model;
using com.elvanex.stats;
using com.elvanex.widget;
using Xunit;

namespace GeneExpression.Tests
{
	public class ViewTests
	{
		// Two experiments (rows) by three genes (columns).
		static PopulatedMatrix data()
		{
			PopulatedMatrix m = new PopulatedMatrix(new double[,] { { 0, 5, 10 }, { 10, 1, 3 } }, 2, 3);
			m.RowNames = new string[] { "e1", "e2" };
			m.Headers = new string[] { "g2", "g0", "g1" };
			return m;
		}

		static Selection sel(params int[] genes)
		{
			Selection s = new Selection(3);
			foreach (int g in genes) s[g] = true;
			return s;
		}

		[Fact]
		public void HistogramPutsTheMaximumInTheLastBin()
		{
			PopulatedMatrix m = new PopulatedMatrix(new double[,] { { 0, 1, 4.9, 5, 10 } }, 1, 5);
			// Two bins over [0, 10] are 5 wide: 0, 1 and 4.9 fall in the first, and 5 and 10 in
			// the second, so the maximum is not pushed past the last bin. With genes 1 and 4
			// selected, only 1 and 10 are counted.
			Assert.Equal(new[] { 3, 2 }, DistributionView.histogram(m, 0, null, 2, 0, 10));
			Selection s = new Selection(5);
			s[1] = s[4] = true;
			Assert.Equal(new[] { 1, 1 }, DistributionView.histogram(m, 0, s, 2, 0, 10));
		}

		[Fact]
		public void ScatterPlacesGenesByTheTwoExperiments()
		{
			ScatterView v = new ScatterView();
			v.Data = data();
			RectangleF r = new RectangleF(10, 10, 100, 100);
			Assert.Equal(new PointF(10, 10), v.point(0, r));
			// Both axes span 0 to 10 here and y grows downward: g1 has e1 = 10, so x = 110, and e2
			// = 3, so y = 10 + (10 − 3)/10 · 100 = 80.
			Assert.Equal(new PointF(110, 80), v.point(2, r));
		}

		[Fact]
		public void ClusterMeansAndBandsFollowTheClusterGenes()
		{
			SelectionSet set = new SelectionSet(new Selection[] { sel(0), sel(1, 2) }, 3);
			// Cluster 1 holds genes g0 and g1: e1 values 5 and 10 give mean 7.5, e2 values 1 and 3
			// give mean 2.
			double[][] s = DataView.profileStats(data(), set.InnerSelections[1]);
			Assert.Equal(new double[] { 7.5, 2 }, s[0]);
			Assert.Equal(new double[] { 5, 1 }, s[1]);
			// With two genes, the band rows s[3] and s[4] come out equal to the minimum and
			// maximum rows.
			Assert.Equal(new double[] { 10, 3 }, s[2]);
			Assert.Equal(new double[] { 5, 1 }, s[3]);
			Assert.Equal(new double[] { 10, 3 }, s[4]);
		}

		[Fact]
		public void GeneTableSortsAndMarksOnlySelectionsOfItsData()
		{
			GeneTable t = new GeneTable();
			t.Data = data();
			ListView list = (ListView)t.Controls[0];
			// Column 1 is e1, and descending values 10, 5, 0 give g1, g0, g2. Column 0 then sorts
			// by name.
			t.sortBy(1);
			Assert.Equal(new[] { "g1", "g0", "g2" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			t.sortBy(0);
			Assert.Equal(new[] { "g0", "g1", "g2" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			t.selectionConsumer(null, new SelectionEventArgs(sel(1)));
			// Data index 1 is g0, which sorts first by name, so the first row is marked.
			Assert.Equal(Color.Red, list.Items[0].BackColor);
			// A selection sized for 4 genes does not match this table's 3 and clears the mark
			// instead of being applied.
			t.selectionConsumer(null, new SelectionEventArgs(new Selection(4, true)));
			Assert.NotEqual(Color.Red, list.Items[0].BackColor);
		}

		[Fact]
		public void ChangePanelDrawsStripsForTwoExperimentGroups()
		{
			MatrixVariancePanel p = new MatrixVariancePanel();
			p.Size = new Size(640, 400);
			p.Model = new PopulatedMatrix(new double[,] { { 1, 5, 9 }, { 3, 6, 12 }, { 2, 8, 10 } }, 3, 3);
			p.XGroup = sel(0, 1);
			p.YGroup = sel(1, 2);
			Bitmap b = new Bitmap(640, 400);
			p.DrawToBitmap(b, new Rectangle(0, 0, 640, 400));
			// Gray is taken as the background, so any other pixel on the scan line shows that a
			// strip was drawn.
			Assert.Contains(Enumerable.Range(1, 638), x => b.GetPixel(x, 50).ToArgb() != Color.Gray.ToArgb());
			// A second group above every value of the first still draws its strips in the panel.
			MatrixVariancePanel high = new MatrixVariancePanel();
			high.Size = new Size(640, 400);
			high.Model = new PopulatedMatrix(new double[,] { { 1, 5, 9 }, { 200, 300, 400 }, { 250, 350, 450 } }, 3, 3);
			high.XGroup = sel(0);
			high.YGroup = sel(1, 2);
			high.DrawToBitmap(b, new Rectangle(0, 0, 640, 400));
			Assert.Contains(Enumerable.Range(1, 638), x => b.GetPixel(x, 250).ToArgb() != Color.Gray.ToArgb());
			// Taken off the form it was put on, the panel lets go of the form's resizing.
			using (Form f = new Form())
			{
				// The test passes if resizing the form after the panel is removed raises nothing.
				f.Controls.Add(p);
				p.Size = new Size(300, 300);
				f.Controls.Remove(p);
				f.Size = new Size(500, 500);
			}
		}

		[Fact]
		public void ViewMenuOpensViewsOnceDataIsLoaded()
		{
			using (MainSeqExpressForm form = new MainSeqExpressForm())
			{
				MenuItem view = form.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "View");
				MenuItem table = view.MenuItems[0];
				System.Reflection.MethodInfo popup = typeof(MenuItem).GetMethod("OnPopup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				// OnPopup is protected and is normally raised only by the UI, so it is invoked by
				// reflection to refresh the menu items' enabled state.
				popup.Invoke(view, new object[] { System.EventArgs.Empty });
				Assert.False(table.Enabled);
				form.Data = data();
				popup.Invoke(view, new object[] { System.EventArgs.Empty });
				Assert.True(table.Enabled);
				table.PerformClick();
				Assert.IsType<GeneTable>(form.MdiChildren[0].Controls[0]);
			}
		}
	}
}
