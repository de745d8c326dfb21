using System;
using System.IO;
using System.Reflection;
using com.elvanex;
using com.elvanex.app;
using com.elvanex.process;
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
	}
}
