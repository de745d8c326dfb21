/*
 * Drives private menu handlers of the main window by reflection to check filtering and clean-up.
 * choose() puts a fresh selection into the shared selection table and selects its row in the gene
 * list, which the filter handlers then act on. answered() closes whatever modal dialog a handler
 * raises and reports its title. The second case builds graph, filter and species state by hand,
 * then checks that closing the data and loading a different connection discard that state.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using com.elvanex;
using com.elvanex.app;
using com.elvanex.command;
using com.elvanex.connection;
using com.elvanex.model;
using com.seqexpress.genome.model;
using com.seqexpress.genome.widget;
using com.elvanex.stats;
using Xunit;

namespace GeneExpression.Tests
{
	public class FilterCloseTests
	{
		static void click(MainSeqExpressForm form, string handler)
		{
			// If the handler name is wrong, GetMethod returns null and the Invoke call throws a
			// NullReferenceException. The handlers receive a null sender.
			typeof(MainSeqExpressForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
		}

		// Runs a handler, closing the dialog it shows; returns that dialog's title.
		internal static string answered(MainSeqExpressForm form, string handler)
		{
			string shown = null;
			// This is the Windows Forms timer, whose ticks run on the UI thread. While the handler
			// blocks in a modal dialog, that dialog's message loop keeps the ticks coming.
			Timer t = new Timer();
			t.Interval = 100;
			t.Tick += delegate {
				foreach (Form f in Application.OpenForms)
					if (f.Modal)
					{
						shown = f.Text;
						f.Close();
						// Only the first modal form is closed on each tick. If no dialog ever
						// appears, the title stays null.
						return;
					}
			};
			t.Start();
			click(form, handler);
			t.Stop();
			return shown;
		}

		internal static MemoryConnection genes(int n)
		{
			// All values are zero; only the gene count and the names g0, g1 and so on matter here.
			PopulatedMatrix m = new PopulatedMatrix(new double[2, n], 2, n);
			m.RowNames = new string[] { "a", "b" };
			m.Headers = new string[n];
			for (int i = 0; i < n; i++)
				m.Headers[i] = "g" + i;
			return new MemoryConnection(m);
		}

		// Selects the gene-list row of a new selection of the given genes.
		static void choose(MainSeqExpressForm form, params int[] genes)
		{
			SelectionTable st = CommandObjectManager.getHandle().getSelectionTable();
			// Sized to the gene count, which is the number of columns. With no gene numbers given,
			// the selection is empty.
			Selection s = new Selection(form.Data.NumberOfColumns);
			foreach (int g in genes) s[g] = true;
			st.addSelection(s);
			ListView list = (ListView)SaveTests.field(form, "geneList");
			// Tag is compared by reference, so exactly the row for this new selection ends up
			// selected and every other row is cleared.
			foreach (ListViewItem i in list.Items)
				i.Selected = i.Tag == s;
		}

		[Fact]
		public void FilterThatLeavesNoGeneKeepsDataAndFilters()
		{
			using (MainSeqExpressForm form = new MainSeqExpressForm())
			{
				form.Show();
				form.loadConnection(genes(3));
				choose(form);
				// An empty selection leaves nothing to keep, so the handler shows a message titled
				// SeqExpress and the data keeps all 3 genes.
				Assert.Equal("SeqExpress", answered(form, "filterSelectionMenu_Click"));
				Assert.Equal(3, form.Data.NumberOfColumns);
				// Read before excluding, because Headers changes along with the data.
				string gone = form.Data.Headers[0];
				choose(form, 0);
				click(form, "excludefilterSelectionMenu_Click");
				Assert.Equal(2, form.Data.NumberOfColumns);
				Assert.DoesNotContain(gone, form.Data.Headers);
			}
		}

		[Fact]
		public void CloseAndNewImportDropWhatBelongedToTheOldData()
		{
			using (MainSeqExpressForm form = new MainSeqExpressForm())
			{
				form.Show();
				MemoryConnection c = genes(4);
				form.loadConnection(c);
				GraphDefinition g = new GraphDefinition();
				// A chain 0→1→2→3 over the four genes, with one distance per edge.
				g.Connection = new int[][] { new[] { 1 }, new[] { 2 }, new[] { 3 }, new int[0] };
				g.Distance = new float[] { 1, 1, 1 };
				((ArrayList)SaveTests.field(form, "graphs")).Add(g);
				ListView graphList = (ListView)SaveTests.field(form, "graphList");
				graphList.Items.Add(new ListViewItem("g")).Tag = g;
				FilterByValue f = new FilterByValue(FilterByValue.Operator.LessThan, 5);
				f.Action = "All Experiments";
				((Hashtable)SaveTests.field(form, "filters"))["f"] = f;
				choose(form, 0);
				click(form, "excludefilterSelectionMenu_Click");
				Assert.Equal(3, form.Data.NumberOfColumns);
				// Reading Handle creates the list's window first; the comparison is then true, so
				// the item is selected.
				graphList.Items[0].Selected = graphList.Handle != IntPtr.Zero;
				Assert.Single(graphList.SelectedItems);
				Assert.Equal("SeqExpress", answered(form, "generateClustersContextMenu_Click"));
				click(form, "closeMenu_Click");
				Assert.Empty((Hashtable)SaveTests.field(form, "filters"));
				// Reloading the same connection gives 4 genes again after the earlier exclusion.
				form.loadConnection(c);
				Assert.Equal(4, form.Data.NumberOfColumns);
				choose(form, 1);
				CommandObjectManager.getHandle().getSpeciesLocationModel().addSpeciesLocation("s", new LocationSelectionModel(new SelectionHelper(form.Data.Headers), new TemplateSequence[0], new int[4][][,]));
				// Loading a different connection has to drop the selections, species locations and
				// graphs tied to the old genes.
				form.loadConnection(genes(2));
				Assert.Empty(CommandObjectManager.getHandle().getSelectionTable().Values);
				Assert.Empty(((ListView)SaveTests.field(form, "speciesList")).Items);
				Assert.Empty((ArrayList)SaveTests.field(form, "graphs"));
			}
		}
	}
}
