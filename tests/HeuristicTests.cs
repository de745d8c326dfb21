using System;
using com.elvanex.command;
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;
using Xunit;

namespace GeneExpression.Tests
{
	public class HeuristicTests
	{
		// 4 experiments x 12 genes: genes 0-5 near 1, genes 6-11 near 5, gene 8 peaks in experiment 2.
		internal static PopulatedMatrix table(bool peak = true)
		{
			double[,] d = new double[4, 12];
			for (int e = 0; e < 4; e++)
				for (int g = 0; g < 12; g++)
					d[e, g] = (g < 6 ? 1 : 5) + 0.1 * ((g * 7 + e * 3) % 5);
			if (peak) d[2, 8] = 20;
			PopulatedMatrix m = new PopulatedMatrix(d, 4, 12);
			m.RowNames = new string[] { "e1", "e2", "e3", "e4" };
			m.Headers = new string[12];
			for (int g = 0; g < 12; g++) m.Headers[g] = "g" + g;
			return m;
		}

		static Selection sel(int from, int to)
		{
			Selection s = new Selection(12);
			for (int i = from; i < to; i++) s[i] = true;
			return s;
		}

		[Fact]
		public void KMeansPutsTheTwoGroupsInOneSet()
		{
			SelectionTable st = CommandObjectManager.getHandle().getSelectionTable();
			int before = st.selectionSetList.Count;
			KMeansCommand c = new KMeansCommand(table(), 2);
			c.setAsynchronous(false);
			c.execute();
			Assert.Equal(before + 1, st.selectionSetList.Count);
			SelectionSet set = null;
			foreach (SelectionSet s in st.selectionSetList.Values)
				if (s.Details.StartsWith("KMeans")) set = s;
			Assert.Equal(2, set.InnerSelections.Length);
			Assert.True(set.InnerSelections[0].Equals(sel(0, 6)));
			Assert.True(set.InnerSelections[1].Equals(sel(6, 12)));
		}

		[Fact]
		public void PeaksGroupGenesAboveTwoSd()
		{
			EM e = new EM();
			e.Data = new MatrixTranspose().transform(table());
			Selection[] peaks = e.getPeakSelections();
			Assert.Single(peaks);
			Assert.Equal(1, peaks[0].NoSelected);
			Assert.True(peaks[0][8]);
		}

		[Fact]
		public void CIndexIsZeroForThePerfectClusteringOnly()
		{
			Matrix genes = new MatrixTranspose().transform(table(false));
			Assert.Equal(0, CIndex.calculate(genes, new Selection[] { sel(0, 6), sel(6, 12) }), 9);
			Assert.True(CIndex.calculate(genes, new Selection[] { sel(0, 3), sel(3, 9) }) > 0.3);
		}

		[Fact]
		public void EMEndsStoppedWithSelections()
		{
			EM e = new EM();
			e.Data = new MatrixTranspose().transform(table());
			e.doAnalysis();
			Assert.Equal(States.Stopped, e.currentState);
			Selection[] r = e.getResults();
			Assert.NotEmpty(r);
			Console.WriteLine("EM: " + r.Length + " " + string.Join(";", Array.ConvertAll(r, s => s.ToString())));
		}
	}
}
