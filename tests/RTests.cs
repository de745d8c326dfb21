/*
 * Talks to an R session through RProjectCom and checks how results and errors come back.
 */
using System;
using com.elvanex.connection;
using Xunit;

namespace GeneExpression.Tests
{
	public class RTests
	{
		[Fact]
		public void RIsReachedAndResultsComeBackTyped()
		{
			RProjectCom r = new RProjectCom();
			Assert.True(r.isAvailable);
			r = new RProjectCom();
			// R fills a matrix by column, giving rows 1 3 5 and 2 4 6, so [1,0] is 2 and [0,2] is
			// 5.
			double[,] m = (double[,])r.executeCommand("matrix(1:6, nrow = 2)");
			Assert.Equal(2.0, m[1, 0]);
			Assert.Equal(5.0, m[0, 2]);
			Assert.Equal(new string[] { "a", "b" }, (string[])r.executeCommand("c('a', 'b')"));
			Assert.Equal(true, r.executeCommand("1 < 2"));
			r.Close();
		}

		[Fact]
		public void AnRErrorIsReportedWithItsText()
		{
			RProjectCom r = new RProjectCom();
			Assert.Throws<ArgumentException>(() => r.executeCommand("stop('boom')"));
			// The R error text ends up in Message.
			Assert.Equal("boom", r.Message);
			r.Close();
		}
	}
}
