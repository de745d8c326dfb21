using System;
using System.Collections;
using com.elvanex.connection;
using com.elvanex.model;
using com.elvanex.stats;
using com.elvanex.util;
using Xunit;

namespace GeneExpression.Tests
{
	// Needs sagedb with tests/data/db/sample.sql on this machine's PostgreSQL, as .ci/run sets up.
	public class DatabaseTests
	{
		[Fact]
		public void OpenGroupLoadsItsLibraries()
		{
			SageConnection sc = new SageConnection();
			ExperimentGroup[] groups = sc.getGroups();
			Assert.NotNull(groups);
			Assert.Equal(new[] { "brain", "liver" }, Array.ConvertAll(groups, g => g.Id));
			// Library ids are compared as strings.
			Assert.Equal(new[] { "1", "2" }, groups[1].LibraryIds);
			Library[] libs = sc.getLibraryInfo(groups[1].LibraryIds);
			Assert.Equal("liver_b", libs[1].name);
			Assert.Equal("tag", libs[1].dbname);
			Matrix m = sc.getData(groups[1].LibraryIds);
			Assert.Equal(6, m.Headers.Length);
			// The column is found by header because the order of the tag columns is not asserted.
			Assert.Equal(26.0, m["2"][Array.IndexOf(m.Headers, "TAG6")]);
		}

		[Fact]
		public void DbrulesCleanIdsBeforeLookup()
		{
			DBRULES rules = new DBRULES();
			rules.RemovePrefix = "x";
			rules.AddPrefix = "TAG";
			DatabasePool.setDbrules("tag", rules);
			try {
				Assert.Equal("TAG", DatabasePool.getDbrules("tag").AddPrefix);
				// With these rules, x1 finds the description "albumin", while x7 finds nothing and
				// gives null.
				Assert.Equal(new[] { "albumin", null }, new DbConnection().getDescriptionsFromIds(new[] { "x1", "x7" }, "tag"));
			} finally {
				// DatabasePool is static, so the rules are put back for later tests.
				DatabasePool.setDbrules("tag", new DBRULES());
			}
		}

		[Fact]
		public void ViewerReadsGroups()
		{
			Hashtable groups = new SageDBViewerConnection().getGroups();
			Assert.Equal(new ArrayList { "3", "4" }, groups["brain"]);
		}

		[Fact]
		public void ServerDownGivesNull()
		{
			// The .invalid domain never resolves, so the connection cannot be made.
			DatabasePool.setMachineName("nohost.invalid");
			try {
				Assert.Null(new DbConnection().getGroups());
			} finally {
				// The machine name is restored so that the other database tests reach the local
				// server.
				DatabasePool.setMachineName(Environment.MachineName);
			}
		}
	}
}
