/*
 * Loads small GFF and PSL files from data/genome and checks the templates, targets and feature
 * blocks the parsers build from them. A location load is then followed through its three stages,
 * and the GeneToFeatureArray from the mapping stage feeds the location EM, the location graph and
 * the chromosome view. Each analysis is started with doAnalysis on the test thread and judged by
 * its currentState or its results.
 */
using System;
using System.IO;
using System.Linq;
using com.elvanex;
using com.elvanex.chromosome.connection;
using com.elvanex.chromosome.model;
using com.elvanex.chromosome.widget;
using com.elvanex.command;
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;
using com.seqexpress.genome.connection;
using com.seqexpress.genome.model;
using com.seqexpress.genome.widget;
using Xunit;

namespace GeneExpression.Tests
{
	public class GenomeTests
	{
		static string data(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "genome", name);
		}

		/// <summary>
		/// Runs preParse and then doAnalysis on the file, and fails the test unless the parser
		/// reports that processing finished.
		/// </summary>
		static FeatureParser parse(FeatureParser p, string file)
		{
			p.FileName = data(file);
			p.preParse();
			p.doAnalysis();
			Assert.True(p.FullProcessingComplete);
			return p;
		}

		static TemplateSequence named(TemplateSequence[] ts, string name)
		{
			return Array.Find(ts, t => t.name == name);
		}

		[Fact]
		public void GffGroupsBecomeFeatureBlocksOnTheirTemplates()
		{
			FeatureParser p = parse(new GFFParser(), "features.gff3");
			Assert.Equal(2, p.Templates.Length);
			// blocks[0][0] is the first block of the target's first track.
			FeatureBlock adh1 = named(p.Targets, "ADH1").blocks[0][0];
			Assert.Equal("gene", adh1.Track.FeatureName);
			Assert.Equal(new int[] { 1000, 2000 }, new int[] { adh1.TemplateStart, adh1.TemplateEnd });
			Assert.Equal(2, adh1.Blocks.Length);
			Assert.False(named(p.Targets, "GFAP").blocks[0][0].TemplateForwardDirection);
			// Same checks identity: the block must point at the parser's own chr1 object, not at
			// an equal one.
			Assert.Same(named(p.Templates, "chr1"), adh1.Template);
			// With only exons chosen, the exons of each gene still come in, grouped by their Parent.
			GFFParser exons = new GFFParser();
			exons.setFeatures(new string[] { "exon" });
			// Sorting the exon counts makes the check independent of target order: one gene has
			// one exon and the other has two.
			Assert.Equal(new int[] { 1, 2 }, parse(exons, "features.gff3").Targets.Select(t => t.blocks[0][0].Blocks.Length).OrderBy(n => n));
		}

		[Fact]
		public void PslTrackBecomesAFeatureTrack()
		{
			FeatureParser p = parse(new PSLParser(), "alignments.psl");
			TemplateSequence chr1 = named(p.Templates, "chr1");
			Assert.Equal(p.FeatureNames[0], chr1.blockTracks[0].FeatureName);
			Assert.Equal(2, named(p.Targets, "1002_at").blocks[0][0].Blocks.Length);
			Assert.Equal(new int[] { 1010, 1650 }, new int[] { chr1.Start, chr1.End });
			// A leading bin column, as table exports have, shifts every field by one.
			string bin = Path.GetTempFileName();
			// Only lines that start with a digit, the data rows, get the 585 bin field; header and
			// blank lines are left as they are.
			File.WriteAllLines(bin, File.ReadAllLines(data("alignments.psl")).Select(l => l.Length > 0 && char.IsDigit(l[0]) ? "585\t" + l : l));
			AlignmentBlock b = (AlignmentBlock)named(parse(new PSLParser(), bin).Targets, "1002_at").blocks[0][0];
			Assert.Equal(new int[] { 48, 2 }, new int[] { b.matches, b.misMatches });
		}

		[Fact]
		public void LocationLoadRunsItsStagesAndMapsGenes()
		{
			ProcessState first = LocationModelWidgetHelper.getFirstParser(data("alignments.psl"));
			((LocationParsingThread)first).doAnalysis();
			FeatureParser p = ((LocationParsingThread)first).featureParser;
			FullLocationLoadProcess second = (FullLocationLoadProcess)LocationModelWidgetHelper.getSecondParser(p, null, p.FeatureNames);
			second.doAnalysis();
			Assert.Equal(States.Stopped, second.currentState);
			GenerateLocationMappingProcess third = (GenerateLocationMappingProcess)LocationModelWidgetHelper.getThirdStageParser(
				new string[] { "1003_at", "1001_at", "none" }, "ProbeID", "ProbeID", p.FeatureNames[0], p.Templates);
			third.doAnalysis();
			// GeneToFeatureArray is indexed by gene and then by template; each row of the int[,]
			// is one hit, with column 0 naming the track and column 1 the block, as the next line
			// uses them.
			int[,] hit = third.GeneToFeatureArray[0][Array.FindIndex(p.Templates, t => t.name == "chr2")];
			Assert.Equal("1003_at", p.Templates[Array.FindIndex(p.Templates, t => t.name == "chr2")].blocks[hit[0, 0]][hit[0, 1]].TargetName);
			// none matches no alignment, so its entry stays null.
			Assert.Null(third.GeneToFeatureArray[2]);
		}

		[Fact]
		public void NeitherGffNorPslAbortsTheFirstStage()
		{
			LocationParsingThread lpt = (LocationParsingThread)LocationModelWidgetHelper.getFirstParser(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "go_tiny.obo"));
			lpt.doAnalysis();
			// A file that is neither GFF nor PSL ends the stage as Aborted rather than with an
			// exception.
			Assert.Equal(States.Aborted, lpt.currentState);
		}

		[Fact]
		public void LocationEMGroupsNeighbouringGenes()
		{
			FeatureParser p = parse(new GFFParser(), "near.gff");
			// The list interleaves the two groups, with g1 to g3 at even indices and g4 to g6 at
			// odd ones, while a and b below start with both groups mixed; the assertion expects
			// the EM to regroup them by location.
			string[] genes = { "g1", "g4", "g2", "g5", "g3", "g6" };
			GenerateLocationMappingProcess map = new GenerateLocationMappingProcess(genes, "id", "id", "gene", p.Templates);
			map.doAnalysis();
			LocationDistanceEM em = new LocationDistanceEM(map.GeneToFeatureArray, p.Templates, 0);
			// All-zero expression data leaves only the gene locations to tell the genes apart.
			em.Data = new PopulatedMatrix(new double[6, 1], 6, 1);
			Selection a = new Selection(6), b = new Selection(6);
			a[0] = a[1] = a[2] = true;
			b[3] = b[4] = b[5] = true;
			em.Model = em.getModelFromComponents(new Selection[] { a, b });
			em.doAnalysis();
			Assert.Equal(States.Stopped, em.currentState);
			int[] best = new int[6];
			for (int i = 0; i < 6; i++)
				best[i] = em.Weights[i][0] > em.Weights[i][1] ? 0 : 1;
			Assert.Equal(new int[] { best[0], best[1], best[0], best[1], best[0], best[1] }, best);
			Assert.NotEqual(best[0], best[1]);
		}

		[Fact]
		public void LocationGraphLinksOverlappingGenesButNoGeneToItself()
		{
			FeatureParser p = parse(new GFFParser(), "near.gff");
			// In table order g1 is 0, g7 is 1 and g4 is 2, so the expected table links g7 to both
			// others and links g1 and g4 only through it.
			GenerateLocationMappingProcess map = new GenerateLocationMappingProcess(new string[] { "g1", "g7", "g4" }, "id", "id", "gene", p.Templates);
			map.doAnalysis();
			GenomeLocationGraphCreator graph = new GenomeLocationGraphCreator(new com.elvanex.stats.models.GenomeDistanceMeasure(p.Templates, map.GeneToFeatureArray), map.GeneToFeatureArray, p.Templates, 0);
			graph.setData(new PopulatedMatrix(new double[3, 1], 3, 1));
			// Neighbours along the chromosome are linked; g7 starts inside g1 and ends past it.
			Assert.Equal(new[] { "1", "0 2", "1" }, graph.getConnectionTable().Select(l => string.Join(" ", l.OrderBy(g => g))));
		}

		[Fact]
		public void GenomeFeaturesPlaceTheSelectedGenesOnTheirChromosomes()
		{
			FeatureParser p = parse(new PSLParser(), "alignments.psl");
			string[] genes = { "1001_at", "1002_at", "1003_at" };
			GenerateLocationMappingProcess map = new GenerateLocationMappingProcess(genes, "id", "id", p.FeatureNames[0], p.Templates);
			map.doAnalysis();
			// The model is stored in the shared CommandObjectManager under the name features view,
			// which getTag below looks up.
			CommandObjectManager.getHandle().getSpeciesLocationModel().addSpeciesLocation("features view", new LocationSelectionModel(new SelectionHelper(genes), p.Templates, map.GeneToFeatureArray));
			GeneTag[] tags = new ChromosomeConnection().getTag("features view", new string[] { "1003_at", "1001_at" }, null);
			Assert.Equal(new string[] { "1003_at chr2 520", "1001_at chr1 1010" }, tags.Select(t => t.name + " " + t.chrname + " " + t.position).ToArray());
			ChromosomeGroup group = new ChromosomeGroup();
			group.Chromosomes = p.Templates.Select(t => { Chromosome c = new Chromosome(); c.name = t.name; c.Length = t.End; return c; }).ToArray();
			group.GeneTags = tags;
			// Single fails unless the group built exactly one ScrollPanel; its first control is
			// the chromosome viewer.
			ChromosomeViewer macro = (ChromosomeViewer)group.Controls.OfType<ScrollPanel>().Single().Controls[0];
			Assert.Equal(macro.Chromosome.name, ((GeneTag)Assert.Single(macro.tags)).chrname);
		}
	}
}
