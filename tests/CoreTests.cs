/*
 * Checks core building blocks one at a time: matrix transposition and row standardising, a
 * clustering process driven through the thread manager to its final state, the main window's
 * starting menus and tabs, and loading a small ontology file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.elvanex.app;
using System.Threading;
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;
using org.welvano.ontology.connection;
using org.welvano.ontology.model;
using Xunit;

namespace GeneExpression.Tests
{
	public class CoreTests
	{
		static PopulatedMatrix small()
		{
			PopulatedMatrix m = new PopulatedMatrix(new double[,] { { 2, 4, 6 }, { 1, 1, 4 } }, 2, 3);
			m.RowNames = new string[] { "a", "b" };
			m.Headers = new string[] { "x", "y", "z" };
			return m;
		}

		[Fact]
		public void TransposeWritesThroughRowsAndSwapsNames()
		{
			PopulatedMatrix m = small();
			Matrix t = new MatrixTranspose().transform(m);
			Assert.Equal(3, t.NumberOfRows);
			// Row 2 of the transpose is column z, so its entry 0 is m[0][2] = 6. Rows can also be
			// looked up by name.
			Assert.Equal(6.0, t[2][0]);
			Assert.Equal(4.0, t["z"][1]);
			Assert.Equal(m.Headers, t.RowNames);
			// Transposing the transpose hands back the very same instance, not a new matrix.
			Assert.Same(m, new MatrixTranspose().transform(t));
		}

		[Fact]
		public void ZeroMeanAndSdGivesStandardisedRows()
		{
			Matrix z = new ZeroMeanAndSdMatrix().transform(small());
			// Row a is 2, 4, 6, with mean 4 and sample standard deviation sqrt((4+0+4)/2) = 2,
			// which gives -1, 0, 1.
			Assert.Equal(new double[] { -1, 0, 1 }, new double[] { z[0][0], z[0][1], z[0][2] });
			// Row b is 1, 1, 4, so its mean is 6/3 = 2.
			Assert.Equal(2.0, small().Statistics.getRowMeans()[1]);
		}

		[Fact]
		public void ProcessRunsToStoppedThroughThreadManager()
		{
			PopulatedMatrix m = new PopulatedMatrix(new double[,] { { 0, 0 }, { 0.1, 0 }, { 5, 5 }, { 5.1, 5 } }, 4, 2);
			LinearEM em = new LinearEM();
			em.Data = m;
			Selection a = new Selection(4), b = new Selection(4);
			a[0] = a[1] = true;
			b[2] = b[3] = true;
			em.Model = em.getModelFromComponents(new Selection[] { a, b });
			ManualResetEvent done = new ManualResetEvent(false);
			// Signalling on Failed as well lets the wait end at once instead of timing out, and
			// the state assert then reports the failure.
			em.stateHandler += delegate(ProcessState ps, StateChangedEventArgs args) {
				if (args.ToState == States.Stopped || args.ToState == States.Failed) done.Set();
			};
			// Registered before RequestStart so that the manager knows the process while it runs.
			ThreadManager.getHandle().RegisterThread(em);
			em.RequestStart();
			Assert.True(done.WaitOne(20000));
			Assert.Equal(States.Stopped, em.currentState);
			// The display name for the Stopped state is Completed.
			Assert.Equal("Completed", ProcessState.getProcessStateName(em.currentState));
			ThreadManager.getHandle().DeregisterThread(em);
			Assert.False(ThreadManager.getHandle().threadList.Contains(em));
		}

		[Fact]
		public void MainWindowStartsWithMenusAndTabs()
		{
			using (MainSeqExpressForm form = new MainSeqExpressForm())
			{
				Assert.Equal(new string[] { "File", "Edit", "View", "Tools", "Data", "&Window", "Help" },
					form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray());
				// The true argument makes Find search all nested controls, not only direct
				// children.
				TabControl tabs = (TabControl)form.Controls.Find("tabControl1", true)[0];
				Assert.Equal(6, tabs.TabPages.Count);
			}
		}

		[Fact]
		public void OboReaderLinksParentsDespiteComments()
		{
			ConceptMetaInformation meta = OBOReader.loadFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "go_tiny.obo"), null)[0];
			Assert.Equal("GO:0008150", meta.RootConcept.Acc);
			Concept synaptic = meta.getConceptByAcc("GO:0007268");
			// Both accessions must be among the parents, so a concept with more than one parent
			// keeps them all.
			Concept[] parents = meta.findParentConcepts(synaptic);
			Assert.Contains(parents, c => c.Acc == "GO:0009987");
			Assert.Contains(parents, c => c.Acc == "GO:0007399");
		}
	}
}
