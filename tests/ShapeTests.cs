/*
 * Checks how SageConnection reshapes a small in-memory matrix each time getData is called. Rows
 * are experiments a and b, and columns are genes x, y, z…. The tests cover value filters on all
 * experiments or one, a filter threshold taken from row statistics, value clamps, name filters and
 * matrix transformations.
 */
using System;
using System.Collections;
using com.elvanex;
using com.elvanex.connection;
using com.elvanex.stats;
using Xunit;

namespace GeneExpression.Tests
{
	public class ShapeTests
	{
		static readonly string[] libs = { "a", "b" };

		static SageConnection conn(double[,] v)
		{
			PopulatedMatrix m = new PopulatedMatrix(v, v.GetLength(0), v.GetLength(1));
			m.RowNames = new string[] { "a", "b" };
			m.Headers = new string[v.GetLength(1)];
			for (int i = 0; i < m.Headers.Length; i++)
				m.Headers[i] = "" + (char)('x' + i);
			SageConnection sc = new SageConnection();
			sc.CurrentConnection = new MemoryConnection(m);
			return sc;
		}

		static double at(Matrix d, int row, string gene)
		{
			// Filtering removes columns and shifts indices, so values are found by gene name.
			return d[row][Array.IndexOf(d.Headers, gene)];
		}

		[Fact]
		public void FilterDropsGenesFailingInAnyExperiment()
		{
			SageConnection sc = conn(new double[,] { { 1, 6, 8 }, { 7, 9, 2 } });
			FilterByValue f = new FilterByValue(FilterByValue.Operator.GreaterThan, 5);
			f.Action = "All Experiments";
			sc.addFilter(f.Action, f);
			// Gene x (1, 7) fails in a, z (8, 2) fails in b, and only y (6, 9) is above 5 in both.
			Assert.Equal(new string[] { "y" }, sc.getData(libs).Headers);
			// Turning Filter off keeps the filter registered but returns all three genes.
			sc.Filter = false;
			Assert.Equal(3, sc.getData(libs).Headers.Length);
		}

		[Fact]
		public void FilterLabelMeanMinus2StdDevUsesRowStatistics()
		{
			SageConnection sc = conn(new double[,] { { 0.5, 10, 10, 10, 10, 10 }, { 1, 1, 1, 1, 1, 1 } });
			FilterByValue f = new FilterByValue(FilterByValue.Operator.GreaterThan, 0);
			f.Action = "a";
			// Row a has mean 8.42 and a standard deviation of about 3.5 to 3.9, so the threshold
			// is roughly 0.7 to 1.3. Only x's 0.5 falls below it.
			f.Label = "Mean-2*StdDev";
			sc.addFilter(f.Action, f);
			Assert.Equal(-1, Array.IndexOf(sc.getData(libs).Headers, "x"));
		}

		[Fact]
		public void ConstraintsClampAllThenOneExperiment()
		{
			SageConnection sc = conn(new double[,] { { 1, 6, 8 }, { 7, 9, 2 } });
			sc.addConstraint("All Experiments", new ConstrainByValue(ConstrainByValue.Operator.Max, 5));
			sc.addConstraint("b", new ConstrainByValue(ConstrainByValue.Operator.Min, 3));
			// Max 5 on all experiments gives a: 1, 5, 5 and b: 5, 5, 2, then Min 3 on b raises z
			// to 3.
			Matrix d = sc.getData(libs);
			Assert.Equal(1.0, at(d, 0, "x"));
			Assert.Equal(5.0, at(d, 0, "z"));
			Assert.Equal(3.0, at(d, 1, "z"));
			Assert.Equal(5.0, at(d, 1, "y"));
		}

		[Fact]
		public void FilterNamesLeaveOutGenesUntilReplaced()
		{
			SageConnection sc = conn(new double[,] { { 1, 6, 8 }, { 7, 9, 2 } });
			sc.addFilterNames(new string[] { "x", "z" });
			Assert.Equal(new string[] { "y" }, sc.getData(libs).Headers);
			// An empty list replaces the earlier names, so nothing is left out.
			sc.addFilterNames(new string[0]);
			Assert.Equal(3, sc.getData(libs).NumberOfColumns);
		}

		[Theory]
		[InlineData("zero", 0, "x", -6.0)]
		[InlineData("log", 0, "z", 2.772588722239781)]
		[InlineData("scale", 0, "y", 0.2)]
		[InlineData("scaleGene", 1, "y", 0.0)]
		[InlineData("rank", 1, "y", 1.0)]
		[InlineData("globalRank", 0, "z", 6.0)]
		[InlineData("perGene", 0, "x", 1 / 3.0)]
		[InlineData("perExperiment", 0, "x", 1 / 21.0)]
		[InlineData("both", 0, "x", 29 / 63.0)]
		public void TransformsApplyOnReload(string kind, int row, string gene, double expected)
		{
			// Traced values: zero mean 1 − 7 = −6, ln 16 ≈ 2.7726, row scaling (4 − 1)/(16 − 1) =
			// 0.2, scaling column y gives (2 − 2)/(4 − 2) = 0, and 16 is the largest of all six
			// values, so its global rank is 6.
			SageConnection sc = conn(new double[,] { { 1, 4, 16 }, { 2, 2, 4 } });
			MatrixTransformation t = null;
			switch (kind)
			{
				case "zero": t = new ZeroMeanMatrix(); break;
				case "log": t = new LogMatrix(); break;
				case "scale": t = new NormaliseMatrix(false); break;
				case "scaleGene": t = new NormaliseMatrix(true); break;
				case "rank": t = new RankMatrix(false); break;
				case "globalRank": t = new RankMatrix(true); break;
				case "perGene": t = new ProportionalMatrix(false, true); break;
				case "perExperiment": t = new ProportionalMatrix(true, true); break;
				// The per-gene proportion is 1/3 (column x sum 3) and the per-experiment
				// proportion is 1/21 (row a sum 21). The "both" result equals 1 · 29 / (21 · 3),
				// where 29 is the total.
				case "both": t = new ProportionalMatrix(false, false); break;
			}
			sc.Transformations = new ArrayList(new object[] { t });
			Assert.Equal(expected, at(sc.getData(libs), row, gene), 9);
		}
	}
}
