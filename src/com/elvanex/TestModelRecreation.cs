/*
 * A menu-driven form that fits a probability model when it is constructed, caches it, and lets the
 * user view it or fit it to chosen experiments. The constructor fetches two name sets through a
 * SageConnection, transposes the first, fits a EucledianDistanceLinearEM from 20 random
 * components, wraps the outcome in an EMModelResult and stores it in probCache inside an
 * EMModelCollection; the second fetch becomes Data. Fit Data picks a cached collection, lets
 * chooseExperiments copy chosen rows out of Data, transposes them and adds a new result to that
 * collection. View Model Graph opens a graph window and a table window for the template and for
 * each stored result.
 */
using System;

using System.Drawing;
using System.Windows.Forms;



using com.elvanex.stats;
using com.elvanex.model;
using com.elvanex.widget.prob;
using com.elvanex.widget;
using com.elvanex.connection;

namespace com.elvanex {
	public class TestModelRecreation : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the EMModelCollection built by the constructor; each handler offers its contents
		/// through getArray() in a LoadDialog.
		/// </summary>
		private com.elvanex.model.ProbModelCache probCache;
		/// <summary>
		/// Matrix whose rows chooseExperiments matches by name; set by the constructor from the
		/// second connection fetch.
		/// </summary>
		private Matrix Data = null;
		/// <summary>
		/// Entries offered as choices in chooseExperiments; set by the constructor.
		/// </summary>
		private Library[] libraryInfo = null;

		/// <summary>
		/// Shows a LoadDialog over libraryInfo and returns a new matrix holding only those rows of
		/// Data whose names were picked, with Data's column headers. Returns null if the dialog is
		/// not closed with OK or if fewer than two entries are chosen.
		/// </summary>
		public static Matrix chooseExperiments (Matrix Data, Library[] libraryInfo, IWin32Window owner) {		
			Matrix        gems    = null;
			object[]      libs    = null;
			gems = Data;
			libs = libraryInfo;
			// One flag per row of Data, marking the rows to copy.
			Selection selection   = new Selection(gems.NumberOfRows);
			com.elvanex.dialogs.LoadDialog experimentChooser = new com.elvanex.dialogs.LoadDialog(null,libs);
			experimentChooser.Text = "Choose experiments to to use";

			experimentChooser.ShowDialog(owner);
				
			if (experimentChooser.DialogResult==DialogResult.OK) {
				if (experimentChooser.Selected.Length<2) {
					MessageBox.Show("Need to select at least two experiments", 
						"SeqExpress",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return null;
				}
				string[] sub = experimentChooser.Selected;
				string[] rowNames = new string[sub.Length];
				
				// Sized by the number of picked names, so each picked name is expected to match
				// exactly one row name of Data.
				double[,] data = new double[ sub.Length, gems.NumberOfColumns];
				
				// Marks row i when its name equals any picked name; with rows A, B, C and picks
				// {C, A}, rows 0 and 2 are marked.
				for (int i=0;i<selection.Length; i++) { 
					for (int j=0;j<sub.Length;j++) {
						if (sub[j].Equals(gems.RowNames[i])) {
							selection[i] = true;
							break;
						}
					}
				}
					
				// counter is the next free output row; with rows 0 and 2 marked, row 0 goes to
				// output row 0 and row 2 to output row 1.
				int counter = 0;
				for (int i=0;i<gems.NumberOfRows;i++) {
					if (selection[i]) {
						for (int j=0;j<gems.NumberOfColumns;j++) {
							data[counter,j] = gems[i][j];
						}
						counter++;
					}
				}
				Matrix result = new PopulatedMatrix(data,data.GetLength(0), data.GetLength(1));
				// Row names follow the dialog's pick order, while the copied rows follow Data's
				// order.
				result.RowNames = sub;
				result.Headers = gems.Headers;
				return result;
			} else {
				return null;
			}
		}

	
		System.Collections.Hashtable resultModelTable = 
			new System.Collections.Hashtable();

		/// <summary>
		/// Lets the user pick one cached collection and then one entry of its Model, then fetches
		/// the collection's results.
		/// </summary>
		public void ViewModelMobility (object sender, EventArgs args) {

			com.elvanex.dialogs.LoadDialog loadDialog = 
				new com.elvanex.dialogs.LoadDialog(probCache.getArray(),null);
			loadDialog.MaxSelected = 1;
			
			if (loadDialog.ShowDialog()==DialogResult.OK)  {
				if (loadDialog.SelectedObjects.Length > 0) {
					com.elvanex.widget.prob.EMModelCollection collection
						= (EMModelCollection)loadDialog.SelectedObjects[0];

					com.elvanex.dialogs.LoadDialog subResultDialog = 
						new com.elvanex.dialogs.LoadDialog(collection.Model,null);
					subResultDialog.MaxSelected = 1;
					
					if ( subResultDialog.ShowDialog()==DialogResult.OK 
						&& subResultDialog.SelectedObjects.Length>0 ) { 
						EMModelResult[] all = 
							collection.getResults();
						
						foreach (EMModelResult result in all ) {
						}
					}
				}
			}
		}

		
		/// <summary>
		/// Picks one cached collection and opens, for its template and then for each result from
		/// getResults(), a window with a ProbabilityVisualisationPanel and a window with a
		/// ModelTablePanel.
		/// </summary>
		public void ViewProbGraphEventHandler (object sender, EventArgs args) {

			com.elvanex.dialogs.LoadDialog loadDialog = 
				new com.elvanex.dialogs.LoadDialog(probCache.getArray(),null);
			loadDialog.MaxSelected = 1;
			
			if (loadDialog.ShowDialog()==DialogResult.OK)  {
				if (loadDialog.SelectedObjects.Length > 0) {
					com.elvanex.widget.prob.EMModelCollection collection
						= (EMModelCollection)loadDialog.SelectedObjects[0];
					
					
					EMModelResult firstGraph = collection.template;
					EMModelResult[] results = collection.getResults();

					ProbabilityModelControl probControl = 
						new ProbabilityModelControl((EMModel[])firstGraph.Models,
						firstGraph.Weights, firstGraph.SelectionHelper);
					// Sized by the template's row names; this same gene selection object is passed
					// to every panel opened below.
					SelectionModel geneSelection = new SelectionModel();
					geneSelection.Selection = 
						new Selection(firstGraph.SelectionHelper.RowNames.Length);
					SelectionModel probSelection = new SelectionModel();
					probSelection.Selection = 
						new Selection(firstGraph.Models.Length);
					
					OrderedSelectionModel geneOrder = new OrderedSelectionModel();
					OrderedSelectionModel probOrder = new OrderedSelectionModel();

					// Model order is computed once from the template's weights, and this same
					// object is given to every panel below, including those for each result.
					probOrder.SelectionOrder = ProbabilityModelHelper
						.modelAutomaticOrder(firstGraph.Weights);
					
					// Gene order depends on both the model order and the weights, so each result
					// gets its own gene order below.
					geneOrder.SelectionOrder 
						= ProbabilityModelHelper.createGeneIndexer(
						probOrder.SelectionOrder, 
						ORDERMODE.AUTOMATIC, 
						firstGraph.Weights);
					

					Form templateGraph = new Form();
					templateGraph.AutoScroll = true;
					templateGraph.Size = new Size(400,400);

					ProbabilityVisualisationPanel templateVis = new ProbabilityVisualisationPanel();
					templateVis.setProbabilityControl(probControl);
					templateVis.setGeneSelectionModel(geneSelection);
					templateVis.setGeneOrderModel(geneOrder);
					templateVis.setProbOrderModel(probOrder);
					templateVis.setProbSelectionModel(probSelection);
					templateGraph.Controls.Add(templateVis);
					templateGraph.Show();

					Form templateTable = new Form();
					templateTable.AutoScroll = true;
					templateTable.Size = new Size(400,400);
					ModelTablePanel tableVis = new ModelTablePanel();
					tableVis.setProbabilityControl(probControl);
					tableVis.setProbOrderModel(probOrder);
					tableVis.setProbSelectionModel(probSelection);
					tableVis.setGeneSelectionModel(geneSelection);
					tableVis.setGeneOrderModel(geneOrder);
					
					templateTable.Controls.Add(tableVis);
					templateTable.Show();

					foreach (EMModelResult result in results) {
						templateGraph = new Form();
						templateGraph.AutoScroll = true;
						templateGraph.Size = new Size(400,400);
						
						// Each result gets a new control and gene order built from its own models
						// and weights, while both selection models and probOrder stay shared with
						// the template windows.
						probControl = new ProbabilityModelControl(
							(EMModel[])result.Models,
							result.Weights, result.SelectionHelper);
						geneOrder = new OrderedSelectionModel();
						geneOrder.SelectionOrder 
							= ProbabilityModelHelper.createGeneIndexer(
							probOrder.SelectionOrder, 
							ORDERMODE.AUTOMATIC, 
							result.Weights);
						templateVis = new ProbabilityVisualisationPanel();
						templateVis.setProbabilityControl(probControl);
						templateVis.setGeneSelectionModel(geneSelection);
						templateVis.setGeneOrderModel(geneOrder);
						templateVis.setProbOrderModel(probOrder);
						templateVis.setProbSelectionModel(probSelection);
						templateGraph.Controls.Add(templateVis);
						templateGraph.Show();


						templateTable = new Form();
						templateTable.AutoScroll = true;
						templateTable.Size = new Size(400,400);
						tableVis = new ModelTablePanel();
						tableVis.setProbabilityControl(probControl);
						tableVis.setProbOrderModel(probOrder);
						tableVis.setProbSelectionModel(probSelection);
						tableVis.setGeneSelectionModel(geneSelection);
						tableVis.setGeneOrderModel(geneOrder);
					
						templateTable.Controls.Add(tableVis);
						templateTable.Show();
					}
				}
			}
		}


		
		/// <summary>
		/// Picks one cached collection, asks for experiments through chooseExperiments, transposes
		/// the returned matrix, and creates and adds a result for it to that collection.
		/// </summary>
		public void FitModelEventHandler (object sender, EventArgs args) {
			


			com.elvanex.dialogs.LoadDialog modelLoadDialog	= new com.elvanex.dialogs.LoadDialog(probCache.getArray(), null);
			modelLoadDialog.MaxSelected = 1;			
			if (modelLoadDialog.ShowDialog()==DialogResult.OK) {
				if (modelLoadDialog.SelectedObjects.Length > 0) {
					com.elvanex.dialogs.LoadDialog experimentDialog = new com.elvanex.dialogs.LoadDialog(libraryInfo, null);
					
					// Transposed in the same way the constructor transposes its data before
					// fitting.
					Matrix transposedMatrix = (Matrix)new MatrixTranspose().transform(chooseExperiments(Data, libraryInfo, this));
					
					EMModelCollection collection
						= (EMModelCollection)modelLoadDialog.SelectedObjects[0]; 
					
					EMModelResult emResult = collection.createResult(transposedMatrix);
					collection.addEMResult (emResult);
				}
			}
		}

		//
		// Constructor
		//

		public TestModelRecreation()
		{
			// Only Fit Data and View Model Graph get handlers; "-" adds a separator.
			this.Menu = new MainMenu();

			MenuItem modelMenuItem = this.Menu.MenuItems.Add("Model");
			modelMenuItem.MenuItems.Add("Edit Model");
			modelMenuItem.MenuItems.Add("Fit Data", new EventHandler(FitModelEventHandler));
			modelMenuItem.MenuItems.Add("Combine Models");
			modelMenuItem.MenuItems.Add("-");
			modelMenuItem.MenuItems.Add("View Model Graph", new EventHandler(ViewProbGraphEventHandler));
			modelMenuItem.MenuItems.Add("View Model Table");

			this.AutoScroll = true;
			this.Size = new Size(400,400);
			probCache = new ProbModelCache();

			



			/* Here's some hacked recreation of model and/or results.
			*/
			SageConnection connection = new SageConnection();

			string[] names		= new string[] {"4697","4698","4699","4700","4701",
				"4702","4703","4704","4705","4706",
				"4707","4708","4709","4710","4711",
				"4712","4713","4714","4715","4716",
				"4717","4718","4719","4720","4721",
				"4722","4723","4724","4725","4726",
				"4727","4728","4729","4730","4731",
				"4732","4733","4734","4735","4736"};

			string[] namesi		= new string[] {"4737","4738","4739","4740","4741",
												"4742","4743","4744","4745","4746",
												"4747","4748","4749","4750","4751",
												"4752","4753","4754","4755","4756",
												"4757","4758","4759","4760","4761",
												"4762","4763","4764","4765","4766",
												"4767","4768","4769","4770","4771",
												"4772","4773","4774","4775","4776"};

			// These replace the longer arrays above, so only five names from each array are
			// fetched.
			names = new string[] {"4687","4688","4689","4690","4691"};
			namesi = new string[] {"4692","4693","4694","4695","4696"};

			Matrix gems = connection.getData(names);
			libraryInfo = connection.getLibraryInfo(namesi);
			
            // Transposed before fitting; the transposed row names seed the SelectionHelper below.
            gems = new MatrixTranspose().transform(gems);
			AbstractEM model = new EucledianDistanceLinearEM();
			model.Data	  = gems;
			

			// Builds the model from 20 randomly generated components and sets ResidualBeta before
			// doAnalysis runs.
			Selection[] e = model.generateComponentsRandomly(20);
			model.Model		  = model.getModelFromComponents(e);
			model.ResidualBeta  = 16.0;
			model.doAnalysis();
			
			
			
			
			// Model is recreated.
			// Voila translate into a EM model result.
			
			SelectionHelper selectionHelper =
				new SelectionHelper(gems.RowNames);
			
			// Packs the fitted model's type, submodels, residual beta and converted probabilities
			// into one result.
			EMModelResult emResult = new EMModelResult();
			emResult.EMType = model.GetType();
			emResult.Models = (EMSubModel[])model.Model;
		
			emResult.SelectionHelper = selectionHelper;
			emResult.ResidualBeta    = model.ResidualBeta;
			emResult.Weights         = EMModelResult.convertWeights(model.GenerateProbs());
			
			// The second name set is fetched as data too; its headers form the collection's
			// selection helper and the matrix becomes Data for chooseExperiments.
			Matrix gems4687 = connection.getData(namesi);
			
			// hack
			SelectionHelper libSelHelper = new SelectionHelper(gems4687.Headers);
			Data = gems4687;
			EMModelCollection collection
				= new EMModelCollection(emResult,libSelHelper);
			probCache.Add(collection);
		}

		
		/// <summary>
		/// Creates the form and runs it as the application's message loop.
		/// </summary>
		public static void aMain(string[] args)
		{
            Form f = new TestModelRecreation();
            Application.Run(f);
			
		}




		/// <summary>
		/// Recursively enumerates every assignment of distinct rows of residuals to columns 0 up to
		/// the column count, adding a copy of each complete assignment to allPossibles; residual
		/// values are not read. With 3 rows and 2 columns it adds 6 arrays: [0,1], [0,2], [1,0],
		/// [1,2], [2,0], [2,1]; with fewer rows than columns it adds none. current needs one entry
		/// per column and assigned one per row.
		/// </summary>
		protected static void getBest(double[,] residuals, bool[] assigned, int[] current, int no, System.Collections.ArrayList allPossibles) {
			
			if (no >= residuals.GetLength(1)) {
				// Stored as a copy because current is overwritten as the recursion continues.
				int[] copy = new int[current.Length];
				System.Array.Copy(current, copy, copy.Length);
				allPossibles.Add(copy);
			} else {
				
				for (int i=0;i<residuals.GetLength(0); i++) {
					if (!assigned[i]) {
						assigned[i] = true;
						current[no] = i;
						getBest(residuals, assigned, current, no+1, allPossibles);
						// Frees row i again so other branches can use it.
						assigned[i] = false;
					}
				}
			}
		}

	}

}
