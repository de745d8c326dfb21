using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using com.elvanex;
using com.elvanex.app;
using com.elvanex.dialogs;
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.util;
using com.seqexpress.util;
using Xunit;

namespace GeneExpression.Tests
{
	public class HousekeepingTests
	{
		static UpdateProcess check(string url)
		{
			SeqExpressDefaults.init();
			SeqExpressDefaults.UpdateUrl = url;
			UpdateProcess up = new UpdateProcess();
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
			Assert.Equal(States.Failed, check("http://127.0.0.1:1/version.txt").currentState);
		}

		[Fact]
		public void ReportListsEachClusterWithItsGenes()
		{
			Selection a = new Selection(3), b = new Selection(3);
			a.Name = "Model 0";
			b.Name = "Model 1";
			a[0] = a[2] = b[1] = true;
			string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "index.html");
			ReportWriter.write(file, new string[] { "Cosine <distance>" }, new Selection[][] { new Selection[] { a, b } }, new string[] { "g1", "g2", "g3" });
			string html = File.ReadAllText(file).Replace("\r", "");
			Assert.Contains("<h1>Cosine &lt;distance&gt;</h1>\n<h2>Model 0</h2><ul>\n<li>g1</li>\n<li>g3</li>\n</ul>\n<h2>Model 1</h2><ul>\n<li>g2</li>\n</ul>", html);
		}

		[Fact]
		public void MonitorListsAFinishedProcess()
		{
			using (MainSeqExpressForm form = new MainSeqExpressForm())
			{
				UpdateProcess up = new UpdateProcess();
				ThreadManager.getHandle().RegisterThread(up);
				SeqExpressDefaults.UpdateUrl = local("older.txt");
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
