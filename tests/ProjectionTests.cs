using System;
using com.elvanex.command;
using com.elvanex.stats;
using Xunit;

namespace GeneExpression.Tests
{
	public class ProjectionTests
	{
		// 4 experiments x 6 genes, the values of expression_6x4.tsv.
		static PopulatedMatrix table()
		{
			PopulatedMatrix m = new PopulatedMatrix(new double[,] {
				{ 812.4, 15230, 22.1, 18, 9800.2, 0 }, { 790.1, 14877.5, 30.4, 12.6, 10112.8, 4.5 },
				{ 35.2, 120.3, 5120.9, 2301.7, 9540, 0 }, { 41, 98.7, 4988.2, 2410.3, 9911.4, 7.25 } }, 4, 6);
			m.RowNames = new string[] { "liver_1", "liver_2", "brain_1", "brain_2" };
			m.Headers = new string[] { "1001_at", "1002_at", "1003_at", "1004_at", "1005_at", "1006_at" };
			return m;
		}

		[Fact]
		public void SvdRowsAreOrthonormalAndSpanTheData()
		{
			Matrix m = table();
			CommandObjectManager.getHandle().setMatrix("svd source", m);
			SVDCommand c = new SVDCommand("svd source", "svd target");
			c.setAsynchronous(false);
			c.execute();
			Matrix u = CommandObjectManager.getHandle().getMatrix("svd target");
			Assert.Equal(new string[] { "SVD 1", "SVD 2", "SVD 3", "SVD 4" }, u.RowNames);
			Assert.Equal(m.Headers, u.Headers);
			for (int a = 0; a < 4; a++)
			{
				for (int b = 0; b < 4; b++)
				{
					double dot = 0;
					for (int g = 0; g < 6; g++) dot += u[a][g] * u[b][g];
					Assert.Equal(a == b ? 1 : 0, dot, 9);
				}
				// Each experiment equals its projection on the rows of U.
				double[] back = new double[6];
				for (int k = 0; k < 4; k++)
				{
					double dot = 0;
					for (int g = 0; g < 6; g++) dot += m[a][g] * u[k][g];
					for (int g = 0; g < 6; g++) back[g] += dot * u[k][g];
				}
				for (int g = 0; g < 6; g++) Assert.Equal(m[a][g], back[g], 6);
			}
		}

		[Fact]
		public void AspectRowsAreDistributionsOverTheGenes()
		{
			CommandObjectManager.getHandle().setMatrix("aspect source", table());
			AspectCommand c = new AspectCommand("aspect source", "aspect target");
			c.setAsynchronous(false);
			c.execute();
			Matrix p = CommandObjectManager.getHandle().getMatrix("aspect target");
			Assert.Equal(new string[] { "Aspect 1", "Aspect 2", "Aspect 3", "Aspect 4" }, p.RowNames);
			Assert.Equal(6, p.NumberOfColumns);
			for (int a = 0; a < 4; a++)
			{
				double sum = 0;
				for (int g = 0; g < 6; g++) sum += p[a][g];
				Assert.Equal(1, sum, 9);
			}
		}
	}
}
