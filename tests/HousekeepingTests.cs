/*
 * Covers smaller features around the analyses: the update check against version files reached by
 * URL, the HTML report writer, the automatic export dialog driven end to end through the main
 * window, the process monitor and the splash screen. Several cases open the main window and call
 * its private handlers by reflection. The export case has to answer a modal dialog from queued UI
 * callbacks while the handler waits.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using com.elvanex;
using com.elvanex.app;
using com.elvanex.command;
using com.elvanex.dialogs;
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;
using com.elvanex.util;
using com.seqexpress.util;
using Xunit;

namespace GeneExpression.Tests
{
	public class HousekeepingTests
	{
		static UpdateProcess check(string url)
		{
			// Defaults are initialised first and the URL is set afterwards, so the chosen URL is
			// the one the check uses.
			SeqExpressDefaults.init();
			SeqExpressDefaults.UpdateUrl = url;
			UpdateProcess up = new UpdateProcess();
			// doAnalysis runs on the calling thread, so the state and result are final when it
			// returns.
			up.doAnalysis();
			return up;
		}

		static string local(string name)
		{
			return new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "housekeeping", name)).AbsoluteUri;
		}

		[Fact]
		public void UpdateIsFoundOnlyForANewerClient()
		{
			Assert.True(check(local("newer.txt")).UpdateAvailable);
			UpdateProcess older = check(local("older.txt"));
			Assert.Equal(States.Stopped, older.currentState);
			Assert.False(older.UpdateAvailable);
			// Nothing answers at that URL, so the check ends Failed instead of Stopped.
			Assert.Equal(States.Failed, check("http://127.0.0.1:1/version.txt").currentState);
		}

		[Fact]
		public void ReportListsEachClusterWithItsGenesThenTheData()
		{
			Selection a = new Selection(3), b = new Selection(3);
			a.Name = "Model 0";
			b.Name = "Model 1";
			a[0] = a[2] = b[1] = true;
			PopulatedMatrix m = new PopulatedMatrix(new double[,] { { 1, 2, 3 }, { 4, 5, 6 } }, 2, 3);
			// Angle brackets in the title and in an experiment name check that the text is
			// HTML-escaped.
			m.RowNames = new string[] { "e<1>", "e2" };
			// The random folder is not created here, so write has to create it.
			string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "index.html");
			ReportWriter.write(file, new string[] { "Cosine <distance>" }, new Selection[][] { new Selection[] { a, b } }, new string[] { "g1", "g2", "g3" }, m);
			// Carriage returns are dropped so that the expected text can use bare \n line ends.
			string html = File.ReadAllText(file).Replace("\r", "");
			// The data table has genes as rows: g1's cells are m[0][0] = 1 and m[1][0] = 4.
			Assert.Contains("<h1>Cosine &lt;distance&gt;</h1>\n<h2>Model 0</h2><ul>\n<li>g1</li>\n<li>g3</li>\n</ul>\n<h2>Model 1</h2><ul>\n<li>g2</li>\n</ul>\n<h1>Expression data</h1><table>\n<tr><th></th><th>e&lt;1&gt;</th><th>e2</th></tr>\n<tr><th>g1</th><td>1</td><td>4</td></tr>", html);
		}

		// 12 genes x 5 experiments: Euclidean on ranks from 4 seeds keeps clusters of 3 genes or more; SDD on ranks with 2 factors gives 4.
		[Fact]
		public void ExportDropsSmallClustersAndAddsSetsAndData()
		{
			double[,] x = new double[5, 12];
			string[] genes = new string[12];
			for (int g = 0; g < 12; g++)
			{
				genes[g] = "g" + g;
				// The scale 1 + 3*(g % 4) is 1, 4, 7 or 10. Genes 0-3 rise, 4-7 fall and 8-11 peak
				// in the middle experiment; for example, gene 5 is 4 * (5 - e), giving 20, 16, 12,
				// 8, 4 before the jitter.
				for (int e = 0; e < 5; e++)
					x[e, g] = (1 + 3 * (g % 4)) * (g < 4 ? e + 1 : g < 8 ? 5 - e : 3 - Math.Abs(e - 2)) + 0.1 * ((g * 7 + e * 3) % 5);
			}
			PopulatedMatrix m = new PopulatedMatrix(x, 5, 12);
			m.Headers = genes;
			m.RowNames = new string[] { "e1", "e2", "e3", "e4", "e5" };
			string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "index.html");
			using (MainSeqExpressForm form = new MainSeqExpressForm())
			{
				form.Show();
				form.Data = m;
				SelectionSet set = new SelectionSet(new Selection[] { new Selection(12, true) }, 12);
				set.DisplayName = "Mine";
				// Reset first so that Mine is the only set in the shared table and the report has
				// exactly one set section.
				CommandObjectManager.getHandle().getSelectionTable().Reset();
				CommandObjectManager.getHandle().getSelectionTable().addSelection(set);
				MethodInvoker fill = null;
				fill = delegate {
					Form d = Application.OpenForms.OfType<AutomaticReportDialog>().FirstOrDefault();
					// The dialog opens only inside exportMenu_Click, so the delegate keeps
					// re-queuing itself until the dialog's modal loop runs it and finds the
					// dialog.
					if (d == null) { form.BeginInvoke(fill); return; }
					Func<string, Control> c = name => d.Controls.Find(name, true)[0];
					((CheckBox)c("eucPcaBox")).Checked = ((CheckBox)c("guessEucBox")).Checked = ((CheckBox)c("sddGuessBox")).Checked = false;
					((CheckBox)c("useDataBox")).Checked = ((CheckBox)c("useAllClustersBox")).Checked = true;
					((NumericUpDown)c("eucNoNumeric")).Value = 4;
					((NumericUpDown)c("eucSizeNumeric")).Value = 3;
					((NumericUpDown)c("sddNumberNumeric")).Value = 2;
					c("fileText").Text = file;
					// Setting DialogResult closes the modal dialog and lets the handler continue
					// with these settings.
					d.DialogResult = DialogResult.OK;
				};
				form.BeginInvoke(fill);
				typeof(MainSeqExpressForm).GetMethod("exportMenu_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
				// Pumps messages for up to 600 × 100 ms = 60 s until the report file appears.
				for (int t = 0; t < 600 && !File.Exists(file); t++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
			}
			// Splitting on <h1> leaves the text before the first heading in parts[0]. parts[1] and
			// parts[2] are then the two clustering sections, parts[3] is the selection set and
			// parts[4] is the data.
			string[] parts = File.ReadAllText(file).Split(new[] { "<h1>" }, StringSplitOptions.None);
			Assert.Equal(4, Regex.Matches(parts[1], "<ul>").Count);
			foreach (string cluster in (parts[1] + parts[2]).Split(new[] { "<ul>" }, StringSplitOptions.None).Skip(1))
				Assert.True(Regex.Matches(cluster, "<li>").Count >= 3);
			Assert.StartsWith("Mine</h1>", parts[3]);
			Assert.StartsWith("Expression data</h1>", parts[4]);
		}

		[Fact]
		public void MonitorListsAFinishedProcess()
		{
			using (MainSeqExpressForm form = new MainSeqExpressForm())
			{
				UpdateProcess up = new UpdateProcess();
				ThreadManager.getHandle().RegisterThread(up);
				SeqExpressDefaults.UpdateUrl = local("older.txt");
				// Runs synchronously and ends Stopped, then is deregistered before the monitor
				// opens. The expected line therefore shows a process that has already finished and
				// left the manager.
				up.doAnalysis();
				ThreadManager.getHandle().DeregisterThread(up);
				typeof(MainSeqExpressForm).GetMethod("monitorMenu_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
				Form3 monitor = (Form3)typeof(MainSeqExpressForm).GetField("monitor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				Assert.Contains("Update checker\tCompleted", monitor.ConsoleBox.Text);
			}
		}

		[Fact]
		public void SplashShowsItsPicture()
		{
			using (SplashScreen splash = new SplashScreen())
				Assert.NotNull(((PictureBox)splash.Controls["pictureBox1"]).Image);
		}
	}
}
