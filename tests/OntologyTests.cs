/*
 * Runs the ontology features end to end on small test files. OBO files are parsed into concept
 * models, gene ids are mapped to term accessions through an annotation text connection, and the
 * results feed term scores, enrichment detection, the term-picking dialog and a gene graph built
 * from ontology distance. Two tests first set the annotated connection on the shared
 * CommandObjectManager handle, and only then create the score process, which is given just column
 * names.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using com.elvanex;
using com.elvanex.command;
using com.elvanex.connection;
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;
using com.elvanex.widget;
using org.welvano.ontology.connection;
using org.welvano.ontology.model;
using org.welvano.ontology.widget;
using Xunit;

namespace GeneExpression.Tests
{
	public class OntologyTests
	{
		static string data(string name)
		{
			// Test files are looked up in a "data" folder beside the test assembly, so they must
			// be copied to the output directory.
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
		}

		static ConceptModel tiny()
		{
			// The cache name is null, so File.Exists reports false and the file is always parsed.
			// Index 0 is the first namespace the reader enumerated.
			return new ConceptModel(OBOReader.loadFromFile(data("go_tiny.obo"), null)[0]);
		}

		// 20 genes: g1-g5 annotated with synaptic transmission, the rest with transport, g20 also with a term the ontology lacks.
		static TextDataConnection annotated()
		{
			TextDataConnection c = new TextDataConnection();
			// One file serves as both data and annotations: ids come from "ProbeID", descriptions
			// from column 1, term accessions from column 2 ("go") and values from column 3.
			c.dataFileName = c.annotationFileName = data("ontology/annotated.tsv");
			c.ColumnNames = new string[] { "ProbeID", "Description", "go", "x" };
			c.DescriptionColumn = 1;
			c.AnnotationColumns = new int[] { 2 };
			c.DataColumns = new int[] { 3 };
			c.init();
			return c;
		}

		[Fact]
		public void OboLoadsIntoConceptModel()
		{
			ConceptModel cm = tiny();
			Assert.Equal("GO:0008150", cm.Concept.Acc);
			Assert.Equal(6, cm.MetaInformation.AllConcepts.Length);
			ConceptMetaInformation orphan = OBOReader.loadFromFile(data("ontology/orphan.obo"), null)[0];
			Assert.Equal("X:1", orphan.RootConcept.Acc);
			Assert.NotNull(orphan.getConceptByAcc("X:3"));
		}

		[Fact]
		public void SelectionAnnotationsScoreTheOntology()
		{
			CommandObjectManager.getHandle().setConnection(annotated());
			// "zz" has no row in the file, and g6 carries a different term, so only g1 and g2 end
			// up under the synaptic term, in selection order.
			ConceptScoreProcess csp = new ConceptScoreProcess("t", new string[] { "g1", "g2", "g6", "zz" }, "ProbeID", "go");
			csp.doAnalysis();
			Assert.Equal(States.Stopped, csp.currentState);
			Assert.Equal(new string[] { "g1", "g2" }, (string[])csp.InverseDirectMap["GO:0007268"]);
			Assert.False(csp.DirectMap.ContainsKey("zz"));
			ConceptModel cm = tiny();
			ExpressionOntologyScoreModel sm = new ExpressionOntologyScoreModel(csp.InverseDirectMap, cm);
			// The root scores 0 even though its child scores 2, so these scores count directly
			// mapped genes and are not summed up the tree.
			Assert.Equal(2, sm.getScore(cm.MetaInformation.getConceptByAcc("GO:0007268")));
			Assert.Equal(0, sm.getScore(cm.Concept));
		}

		[Fact]
		public void TermDetectionFindsTheTermOfAnEnrichedCluster()
		{
			string[] ids = new string[20];
			Selection cluster = new Selection(20);
			// The cluster marks exactly the five genes g1–g5 that carry GO:0007268, out of 20.
			for (int i = 0; i < 20; i++) { ids[i] = "g" + (i + 1); cluster[i] = i < 5; }
			TermDetection td = new TermDetection();
			td.Selection = cluster;
			td.Concept = tiny().Concept;
			td.ids = ids;
			td.sourceDatabase = "ProbeID";
			td.dbconnection = annotated();
			td.doAnalysis();
			Assert.Equal(States.Stopped, td.currentState);
			TermPredictionResult r = (TermPredictionResult)td.AnalysisResults[td.Concept.MetaInformation.getConceptByAcc("GO:0007268")];
			Assert.Equal(5, r.ConceptInSelectionSize);
			// For scale, a random 5-gene cluster matches those five genes with odds of 1 in
			// C(20,5) = 15504.
			Assert.True(r.Probability < 0.001);
			Assert.False(td.AnalysisResults.ContainsKey(td.Concept.MetaInformation.getConceptByAcc("GO:0009987")));
		}

		[Fact]
		public void SearchByOntologyDialogReturnsTheChosenTerm()
		{
			Hashtable genes = new Hashtable();
			genes["GO:0009987"] = new string[] { "g6", "g7" };
			ConceptModel cm = tiny();
			using (SelectGoTermDialog dlg = new SelectGoTermDialog(cm.Concept, genes))
			{
				// This depends on the dialog's control order, so a layout change breaks the
				// lookup.
				TreeView tree = (TreeView)dlg.Controls[2].Controls[0];
				tree.Nodes[0].Expand();
				TreeNode cellular = null;
				foreach (TreeNode n in tree.Nodes[0].Nodes)
					if (n.Text.StartsWith("cellular process")) cellular = n;
				// The label adds the number of genes listed for the term in the table passed in,
				// here g6 and g7.
				Assert.Equal("cellular process (2)", cellular.Text);
				tree.SelectedNode = cellular;
				Assert.Equal("GO:0009987", dlg.CurrentNode);
			}
		}

		[Fact]
		public void OntologyGraphLinksGenesOfOneTerm()
		{
			CommandObjectManager.getHandle().setConnection(annotated());
			string[] genes = { "g1", "g2", "g6", "g7" };
			ConceptScoreProcess csp = new ConceptScoreProcess("Ontology Graph", genes, "ProbeID", "go");
			csp.doAnalysis();
			SpanningTreeGraphCreator mst = new SpanningTreeGraphCreator(new com.elvanex.stats.models.OntologyDistanceMeasure(new Concept[] { tiny().Concept }, new Hashtable[] { csp.DirectMap }));
			// The zero 1×4 matrix only carries the gene headers, so the links come from ontology
			// distance and not from values.
			PopulatedMatrix m = new PopulatedMatrix(new double[1, 4], 1, 4);
			m.Headers = genes;
			MspProcess msp = new MspProcess(m);
			msp.setGraphCreator(mst);
			msp.doAnalysis();
			int[][] c = mst.getConnectionTable();
			// Index 0 (g1) links to 1 (g2), both on the synaptic term, and index 2 (g6) links to 3
			// (g7), both on transport.
			Assert.Contains(1, c[0]);
			Assert.Contains(3, c[2]);
			// Genes that map to no term are at no distance from each other.
			ConceptScoreProcess none = new ConceptScoreProcess("Ontology Graph", new string[] { "x1", "x2" }, "ProbeID", "go");
			none.doAnalysis();
			com.elvanex.stats.models.OntologyDistanceMeasure d = new com.elvanex.stats.models.OntologyDistanceMeasure(new Concept[] { tiny().Concept }, new Hashtable[] { none.DirectMap });
			d.Data = new PopulatedMatrix(new double[2, 1], 2, 1);
			d.Data.RowNames = new string[] { "x1", "x2" };
			Assert.Equal(0, d.getDistance(0, 1));
		}
	}
}
