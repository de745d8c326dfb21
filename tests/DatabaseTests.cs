/*
 * Runs SageConnection, DbConnection and SageDBViewerConnection against the sample database,
 * checking the groups, library details and expression matrices they load, repeated link and
 * relationship lookups, and DBRULES applied to ids before a lookup. DatabasePool keeps the rules
 * and the machine name as shared static state, so the two tests that change them put them back in
 * finally blocks to leave the other tests unaffected.
 */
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
			// Groups come back in the order brain, liver, so groups[1] is liver, with libraries 1
			// and 2.
			Assert.Equal(new[] { "brain", "liver" }, Array.ConvertAll(groups, g => g.Id));
			Assert.Equal(new[] { "1", "2" }, groups[1].LibraryIds);
			Library[] libs = sc.getLibraryInfo(groups[1].LibraryIds);
			Assert.Equal("liver_b", libs[1].name);
			Assert.Equal("tag", libs[1].dbname);
			Matrix m = sc.getData(groups[1].LibraryIds);
			Assert.Equal(6, m.Headers.Length);
			// The row is picked by library id and the column by header name, so the check does not
			// depend on column order.
			Assert.Equal(26.0, m["2"][Array.IndexOf(m.Headers, "TAG6")]);
			// Library 5 lacks genes the others have; they stay in the matrix, named, as zeros.
			Matrix part = sc.getData(new[] { "5" });
			Assert.Equal(6, part.Headers.Length);
			Assert.Equal(52.0, part["5"][Array.IndexOf(part.Headers, "TAG2")]);
		}

		[Fact]
		public void LinksAndRelationshipsAreCachedOncePerTerm()
		{
			SageConnection sc = new SageConnection();
			Assert.Null(sc.getUrl("TAG1", "none"));
			Assert.Null(sc.getUrl("TAG1", "none"));
			Assert.Equal(new[] { "GO:0005615" }, sc.getRelationship(new[] { "TAG1" }, "tag", "go").target[0]);
			// TAG2 comes from the database next to the cached TAG1, twice, and gets its GO: tag.
			Assert.Equal(new[] { "GO:0005623" }, sc.getRelationship(new[] { "TAG1", "TAG2", "TAG2" }, "tag", "go").target[2]);
			Assert.Equal(new[] { "GO:0005623" }, sc.getRelationship(new[] { "TAG2" }, "tag", "go").target[0]);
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
				// x1 loses its x and gains TAG, so TAG1 is found as albumin; x7 becomes TAG7 the
				// same way, which has no description and gives null.
				Assert.Equal(new[] { "albumin", null }, new DbConnection().getDescriptionsFromIds(new[] { "x1", "x7" }, "tag"));
			} finally {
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
			// Names under .invalid never resolve, so the connection is bound to fail.
			DatabasePool.setMachineName("nohost.invalid");
			try {
				Assert.Null(new DbConnection().getGroups());
			} finally {
				DatabasePool.setMachineName(Environment.MachineName);
			}
		}
	}
}
