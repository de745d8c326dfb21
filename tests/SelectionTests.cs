/*
 * Checks selections from several sources: merging and removing in a selection table, keyword
 * search over gene descriptions, reading a gene list file, value filters, similarity thresholds
 * and the gene list's edit popup. expression() describes the shared 6 x 4 sample file as a text
 * connection, which is used both directly and when the main window loads it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using com.elvanex;
using com.elvanex.app;
using com.elvanex.command;
using com.elvanex.connection;
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;
using com.elvanex.util;
using com.elvanex.widget;
using Xunit;

namespace GeneExpression.Tests
{
	public class SelectionTests
	{
		/// <summary>
		/// bits and sel convert between a selection and a string of 0s and 1s, one character per
		/// gene.
		/// </summary>
		static string bits(Selection s)
		{
			string r = "";
			for (int i = 0; i < s.Length; i++) r += s[i] ? "1" : "0";
			return r;
		}

		static Selection sel(string b)
		{
			Selection s = new Selection(b.Length);
			for (int i = 0; i < b.Length; i++) s[i] = b[i] == '1';
			return s;
		}

		[Fact]
		public void MergeAddsUnionSetAndRemoveTakesItsParts()
		{
			// A fresh table rather than the shared one; the three adds are named selection1 to
			// selection3 in order.
			SelectionTable t = new SelectionTable();
			Selection a = sel("1100"), b = sel("0110");
			t.addSelection(a);
			t.addSelection(b);
			t.addSelection(new SelectionSet(new Selection[] { (Selection)a.Clone(), (Selection)b.Clone() }, 4));
			SelectionSet m = (SelectionSet)t["selection3"];
			// The set reads as the union of its parts: 1100 | 0110 = 1110.
			Assert.Equal("1110", bits(m));
			Assert.Equal("selection1", m.InnerSelections[0].DisplayName);
			t.removeSelections(new string[] { m.Name });
			// Sorted so that the comparison ignores the table's order; only the two original
			// selections remain.
			Assert.Equal(new string[] { "selection1", "selection2" }, new System.Collections.Generic.SortedSet<string>(t.AllSelections));
		}

		static TextDataConnection expression()
		{
			TextDataConnection c = new TextDataConnection();
			// Data and annotations come from the same file.
			c.dataFileName = c.annotationFileName = "data/selections/expression_6x4.tsv";
			c.ColumnNames = new string[] { "ProbeID", "Description", "Symbol", "go", "liver_1", "liver_2", "brain_1", "brain_2" };
			c.hasId = c.hasDescription = c.hasData = c.hasMapping = true;
			c.DescriptionColumn = 1;
			c.AnnotationColumns = new int[] { 2, 3 };
			// Columns 0 to 3 hold the id, the description and two annotations; columns 4 to 7 are
			// the four experiments.
			c.DataColumns = new int[] { 4, 5, 6, 7 };
			return c;
		}

		[Fact]
		public void KeywordFindsGenesByDescriptionOrNone()
		{
			SageConnection sc = new SageConnection();
			sc.CurrentConnection = expression();
			Assert.Equal(new string[] { "1001_at" }, sc.getSelectionByDescription("ALCOHOL", "ProbeID"));
			Assert.Empty(sc.getSelectionByDescription("kinase", "ProbeID"));
		}

		[Fact]
		public void LoadedGeneListStopsAtBlankLineAndMatchesCase()
		{
			string[] ids = { "1001_at", "1002_at", "1003_at", "1004_at", "1005_at", "1006_at" };
			Selection s = CurrentGeneListControl.readSelection("data/selections/genelist.txt", ids);
			// Genes 0, 2, 3 and 4 of ids are in the list; 1002_at and 1006_at are not.
			Assert.Equal("101110", bits(s));
		}

		[Fact]
		public void FilterKeepsGenesPassingInTheNamedExperiment()
		{
			PopulatedMatrix m = new PopulatedMatrix(new double[,] { { 800, 15, 22 }, { 35, 120, 5120 } }, 2, 3);
			m.RowNames = new string[] { "liver_1", "brain_1" };
			m.Headers = new string[] { "g0", "g1", "g2" };
			FilterByValue f = new FilterByValue(FilterByValue.Operator.GreaterThan, 100);
			f.Action = "brain_1";
			// In brain_1 the values are 35, 120 and 5120, so with > 100 the genes g1 and g2 pass.
			Assert.Equal("011", bits(SelectionByFilter.getSelection(m, f)));
			f.Item = 10000;
			// No gene reaches 10000 there, and the result is null rather than an empty selection.
			Assert.Null(SelectionByFilter.getSelection(m, f));
		}

		[Theory]
		[InlineData(ChiDistance.MODE.EUC, 1.5, "111")]
		[InlineData(ChiDistance.MODE.CHI, 0.1, "110")]
		[InlineData(ChiDistance.MODE.COS, 0.85, "111")]
		public void SimilarityMarksGenesWithinThreshold(ChiDistance.MODE mode, double threshold, string expected)
		{
			// Taking each column as a gene gives g0 = (1,1), g1 = (2,2) and g2 = (3,1), with g1
			// selected. The Euclidean distances to g1 are both √2 ≈ 1.41, under 1.5. The cosine of
			// g2 with g1 is 8/√80 ≈ 0.89, above 0.85.
			PopulatedMatrix m = new PopulatedMatrix(new double[,] { { 1, 2, 3 }, { 1, 2, 1 } }, 2, 3);
			ChiDistance chi = new ChiDistance(mode);
			chi.Data = m;
			chi.Selected = sel("010");
			chi.Threshold = threshold;
			chi.RequestStart();
			// Waits for the worker thread so that the state and result are final.
			chi.AssociatedThread.Join();
			Assert.Equal(States.Stopped, chi.currentState);
			Assert.Equal(expected, bits(chi.ResultSelection));
		}

		[Fact]
		public void EditSelectionPopupOpensTheEditorOnTheChosenSelection()
		{
			using (MainSeqExpressForm form = new MainSeqExpressForm())
			{
				form.Show();
				form.loadConnection(expression());
				Selection s = sel("110000");
				CommandObjectManager.getHandle().getSelectionTable().addSelection(s);
				ListView genes = (ListView)form.Controls.Find("geneList", true)[0];
				genes.Items.Cast<ListViewItem>().First(i => i.Tag == s).Selected = true;
				// The editor command is found by its position in the popup, so inserting menu
				// items would shift it. The editor opens as the first MDI child and shows this
				// exact selection instance.
				genes.ContextMenu.MenuItems[6].PerformClick();
				Assert.Same(s, ((CurrentGeneListControl)form.MdiChildren[0].Controls[0]).CurrentSelection);
			}
		}
	}
}
