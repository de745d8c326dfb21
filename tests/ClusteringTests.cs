/*
 * Builds a small expression matrix with two opposite trends, seeds one cluster on each trend, and
 * checks that each listed probabilistic clustering command splits the genes along those trends.
 * cluster() runs a command synchronously and then takes the newest entry of the shared model
 * cache, so it relies on execute having added its result there. The other cases check what comes
 * out: applying a template to new data, a round trip through FileFormat, the highest-weight
 * assignment rule, a shift-invariant residual and the helper's ordering.
 */
using System;
using System.IO;
using com.elvanex.command;
using com.elvanex.model;
using com.elvanex.stats;
using com.elvanex.widget.prob;
using com.seqexpress.util;
using Xunit;

namespace GeneExpression.Tests
{
	public class ClusteringTests
	{
		// experiments x genes, as loaded: genes 0-5 rise, genes 6-11 fall
		static PopulatedMatrix data(int from)
		{
			double[,] d = new double[4, 12];
			string[] genes = new string[12];
			for (int g = 0; g < 12; g++) {
				genes[g] = "g" + (g + from);
				// The factor only scales a gene. For example, gene 7 with from 0 gets 1.1 and
				// reads 4.4, 3.3, 2.2, 1.1 down the experiments, so from changes names and scale
				// but not the shape.
				for (int e = 0; e < 4; e++)
					d[e, g] = (g < 6 ? e + 1 : 4 - e) * (1 + 0.1 * ((g + from) % 6));
			}
			PopulatedMatrix m = new PopulatedMatrix(d, 4, 12);
			m.Headers = genes;
			m.RowNames = new string[] { "e1", "e2", "e3", "e4" };
			return m;
		}

		static bool[] bits(Selection s)
		{
			bool[] b = new bool[s.Length];
			for (int i = 0; i < b.Length; i++) b[i] = s[i];
			return b;
		}

		static readonly bool[] rising = { true, true, true, true, true, true, false, false, false, false, false, false };

		static EMModelCollection cluster(Type command)
		{
			Selection a = new Selection(12), b = new Selection(12);
			a[0] = a[1] = true;
			b[6] = b[7] = true;
			PopulatedMatrix m = data(0);
			// Every engine type needs a constructor taking these six arguments in this order, or
			// CreateInstance throws. Seed a (genes 0 and 1) becomes cluster 0 and seed b (genes 6
			// and 7) becomes cluster 1.
			ProbClusterCommand c = (ProbClusterCommand)Activator.CreateInstance(command,
				m, new Selection[] { a, b }, new SelectionHelper(m.Headers), false, 0.0, false);
			// Run synchronously so that execute returns only after the models are stored, before
			// the cache is read.
			c.setAsynchronous(false);
			c.execute();
			EMModelCollection[] all = CommandObjectManager.getHandle().getProbModelCache().getArray();
			return all[all.Length - 1];
		}

		[Theory]
		[InlineData(typeof(GradientEMCommand))]
		[InlineData(typeof(CosineSplineEMCommand))]
		[InlineData(typeof(PearsonEMCommand))]
		[InlineData(typeof(EucledianLinearEMCommand))]
		[InlineData(typeof(LinearEMCommand))]
		[InlineData(typeof(NormalEMCommand))]
		[InlineData(typeof(GradientSplineEMCommand))]
		public void EachEngineSeparatesTheTwoGroups(Type command)
		{
			Selection[] s = cluster(command).template.getClusters();
			Assert.Equal(rising, bits(s[0]));
			Assert.Equal(Array.ConvertAll(rising, x => !x), bits(s[1]));
		}

		[Fact]
		public void CreateResultWeighsNewDataWithTheTemplateModels()
		{
			EMModelCollection col = cluster(typeof(EucledianLinearEMCommand));
			// data(3) is transposed and names its genes g3 to g14, so the first row name shows
			// that the result carries the new data's names.
			EMModelResult r = col.createResult(new MatrixTranspose().transform(data(3)));
			Assert.Equal("g3", r.SelectionHelper.RowNames[0]);
			Assert.Equal(rising, bits(r.getClusters()[0]));
		}

		[Fact]
		public void ModelsSurviveTheWorkFileFormat()
		{
			EMModelCollection col = cluster(typeof(LinearEMCommand));
			MemoryStream s = new MemoryStream();
			FileFormat.Serialize(s, new string[] { "m" }, new object[] { col });
			// Rewind so that DeSerialize reads from the start of what was just written.
			s.Position = 0;
			EMModelCollection back = (EMModelCollection)FileFormat.DeSerialize(s, new string[] { "m" })[0];
			Assert.Equal(col.template.Weights, back.template.Weights);
		}

		[Fact]
		public void ClustersTakeEachRowToItsHighestWeightFirstOnTies()
		{
			EMModelResult r = new EMModelResult();
			// Rows are genes and columns are models. Gene 0 goes to model 1 (0.8), gene 1 ties at
			// 0.5 and goes to model 0, and gene 2 goes to model 0 (0.9).
			r.Weights = new float[,] { { 0.2f, 0.8f }, { 0.5f, 0.5f }, { 0.9f, 0.1f } };
			Selection[] s = r.getClusters();
			Assert.Equal(new bool[] { false, true, true }, bits(s[0]));
			Assert.Equal(new bool[] { true, false, false }, bits(s[1]));
		}

		[Fact]
		public void GradientSplineIgnoresAShiftEitherWay()
		{
			GradientSplineEM em = new GradientSplineEM();
			// Each row is the model plus a constant: 3, 4, 6 is 1, 2, 4 shifted by +2, and -1, 0,
			// 2 is shifted by -2.
			em.Data = new PopulatedMatrix(new double[,] { { 3, 4, 6 }, { -1, 0, 2 } }, 2, 3);
			LinearEMModel model = new LinearEMModel(new double[] { 1, 2, 4 });
			Assert.Equal(0, em.getResidual(0, model), 6);
			Assert.Equal(0, em.getResidual(1, model), 6);
		}

		[Fact]
		public void HelperOrdersModelsBySizeAndGenesByModelThenWeight()
		{
			// Each gene takes its best model: model 1 wins genes 1, 2 and 4, model 0 wins genes 0
			// and 3, and model 2 wins none, giving the order 1, 0, 2. Within model 1 the weights
			// 0.9, 0.8, 0.7 order genes 2, 1, 4, and model 0 then gives 0, 3.
			float[,] w = { { 0.9f, 0.1f, 0f }, { 0.2f, 0.8f, 0f }, { 0.1f, 0.9f, 0f }, { 0.6f, 0.4f, 0f }, { 0.3f, 0.7f, 0f } };
			int[] models = ProbabilityModelHelper.modelAutomaticOrder(w);
			Assert.Equal(new int[] { 1, 0, 2 }, models);
			Assert.Equal(new int[] { 2, 1, 4, 0, 3 }, ProbabilityModelHelper.createGeneIndexer(models, ORDERMODE.AUTOMATIC, w));
		}
	}
}
