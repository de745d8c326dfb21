/*
 * Loads expression data from files, a database or a saved work file into a SageConnection and
 * shows it as Data. Data is a matrix with one row per experiment and one column per gene. Data is
 * registered with CommandObjectManager as "Data", and every analysis reads it from there.
 * Selections live in the shared SelectionTable, are listed in the Genes tab, and are re-mapped by
 * gene name whenever filters, constraints or transformations reload the data. Long analyses run as
 * ProcessStates through the ThreadManager; their results come back on the window's thread through
 * runProcess. closeData drops everything tied to a data set before another one is shown.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using com.elvanex.chromosome.connection;
using com.elvanex.chromosome.model;
using com.elvanex.chromosome.widget;
using com.elvanex.process;
using com.elvanex.stats.models;
using com.elvanex.widget;
using com.seqexpress.genome.model;
using com.seqexpress.genome.widget;
using org.welvano.ontology.connection;
using org.welvano.ontology.model;
using org.welvano.ontology.widget;
using com.elvanex.command;
using com.elvanex.dialogs;
using com.elvanex.model;
using com.elvanex.stats;
using com.seqexpress.util;

namespace com.elvanex.app {
	public partial class MainSeqExpressForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the designer's components, which Dispose releases together with the form.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.MainMenu mainApplicationMenu;
		private System.Windows.Forms.MenuItem fileMenu;
		private System.Windows.Forms.MenuItem openMenu;
		private System.Windows.Forms.MenuItem reopenMenu;
		private System.Windows.Forms.MenuItem fileMenuSep2;
		private System.Windows.Forms.MenuItem importMenu;
		private System.Windows.Forms.MenuItem openFileMenu;
		private System.Windows.Forms.MenuItem importDalrizoMenu;
		private System.Windows.Forms.MenuItem openDatabaseMenu;
		private System.Windows.Forms.MenuItem fileMenuSep1;
		private System.Windows.Forms.MenuItem fileMenuSep3;
		private System.Windows.Forms.MenuItem saveMenu;
		private System.Windows.Forms.MenuItem saveAsMenu;
		private System.Windows.Forms.MenuItem fileMenuSep4;
		private System.Windows.Forms.MenuItem exportMenu;
		private System.Windows.Forms.MenuItem fileMenuSep5;
		private System.Windows.Forms.MenuItem monitorMenu;
		private System.Windows.Forms.MenuItem fileMenuSep6;
		private System.Windows.Forms.MenuItem updateMenu;
		private System.Windows.Forms.MenuItem fileMenuSep7;
		private System.Windows.Forms.MenuItem closeMenu;
		private System.Windows.Forms.MenuItem fileMenuSep8;
		private System.Windows.Forms.MenuItem exitMenu;
		private System.Windows.Forms.MenuItem editMenu;
		private System.Windows.Forms.MenuItem copySelectionMenu;
		private System.Windows.Forms.MenuItem copyAllSelection;
		private System.Windows.Forms.MenuItem editMenuSep1;
		private System.Windows.Forms.MenuItem mergeSelectionsMenu;
		private System.Windows.Forms.MenuItem editMenuSep2;
		private System.Windows.Forms.MenuItem keywordMenu;
		private System.Windows.Forms.MenuItem selectByFilterMenu;
		private System.Windows.Forms.MenuItem selectProfileMenu;
		private System.Windows.Forms.MenuItem DistanceMeasureMenu;
		private System.Windows.Forms.MenuItem ontologyMenu;
		private System.Windows.Forms.MenuItem menuItem43;
		private System.Windows.Forms.MenuItem editMappingsMenu;
		private System.Windows.Forms.MenuItem menuItem46;
		private System.Windows.Forms.MenuItem loadSelectionsMenu;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem menuItem30;
		private System.Windows.Forms.MenuItem loadOntologyMenu;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem toolsMenu;
		private System.Windows.Forms.MenuItem geneTableMenu;
		private System.Windows.Forms.MenuItem EditSelectionMenu;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem distributionsMenu;
		private System.Windows.Forms.MenuItem scatterplotsMenu;
		private System.Windows.Forms.MenuItem parallelPlotsMenu;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem geneSpectrumMenu;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem clusterPlotMenu;
		private System.Windows.Forms.MenuItem menuItem41;
		private System.Windows.Forms.MenuItem menuItem36;
		private System.Windows.Forms.MenuItem hierarchyMenu;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem62;
		private System.Windows.Forms.MenuItem viewFunctionTreeMapMenu;
		private System.Windows.Forms.MenuItem viewFunctionListMenu;
		private System.Windows.Forms.MenuItem viewFunctionGraphMenu;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem60;
		private System.Windows.Forms.MenuItem menuItem29;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mainClusterMenu;
		private System.Windows.Forms.MenuItem menuItem48;
		private System.Windows.Forms.MenuItem gradientClusterMenu;
		private System.Windows.Forms.MenuItem cosineClusterMenu;
		private System.Windows.Forms.MenuItem menuItem52;
		private System.Windows.Forms.MenuItem menuItem55;
		private System.Windows.Forms.MenuItem eucClusterMenu;
		private System.Windows.Forms.MenuItem manhattanDistanceMenu;
		private System.Windows.Forms.MenuItem kmeansMenu;
		private System.Windows.Forms.MenuItem menuItem50;
		private System.Windows.Forms.MenuItem significanceMenu;
		private System.Windows.Forms.MenuItem menuItem58;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItem27;
		private System.Windows.Forms.MenuItem menuItem49;
		private System.Windows.Forms.MenuItem emMenu;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem refineMainMenu;
		private System.Windows.Forms.MenuItem refineOntologyMenu;
		private System.Windows.Forms.MenuItem genomeLocationMenu;
		private System.Windows.Forms.MenuItem menuItem32;
		private System.Windows.Forms.MenuItem refineDistributionMenu;
		private System.Windows.Forms.MenuItem validateClusterMenu;
		private System.Windows.Forms.MenuItem cindexMenu;
		private System.Windows.Forms.MenuItem menuItem59;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem discoverModelMenu;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem44;
		private System.Windows.Forms.MenuItem fitModelDataMenu;
		private System.Windows.Forms.MenuItem combineModelMenu;
		private System.Windows.Forms.MenuItem menuItem38;
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.MenuItem menuItem37;
		private System.Windows.Forms.MenuItem menuItem34;
		private System.Windows.Forms.MenuItem menuItem35;
		private System.Windows.Forms.MenuItem menuItem45;
		private System.Windows.Forms.MenuItem eucMstMenu;
		private System.Windows.Forms.MenuItem menuItem51;
		private System.Windows.Forms.MenuItem locationGraphMenu;
		private System.Windows.Forms.MenuItem menuItem54;
		private System.Windows.Forms.MenuItem menuItem56;
		private System.Windows.Forms.MenuItem findHierarchiesMenu;
		private System.Windows.Forms.MenuItem conceptMenu;
		private System.Windows.Forms.MenuItem menuItem33;
		private System.Windows.Forms.MenuItem menuItem47;
		private System.Windows.Forms.MenuItem menuItem57;
		private System.Windows.Forms.MenuItem toolMenuSep1;
		private System.Windows.Forms.MenuItem pcaMenu;
		private System.Windows.Forms.MenuItem svdMenu;
		private System.Windows.Forms.MenuItem probAspectsMenu;
		private System.Windows.Forms.MenuItem menuItem28;
		private System.Windows.Forms.MenuItem menuItem53;
		private System.Windows.Forms.MenuItem modelTransformMenu;
		private System.Windows.Forms.MenuItem dataMenu;
		private System.Windows.Forms.MenuItem filterMenu;
		private System.Windows.Forms.MenuItem filterSelectionMenu;
		private System.Windows.Forms.MenuItem includefilterSelectionMenu;
		private System.Windows.Forms.MenuItem excludefilterSelectionMenu;
		private System.Windows.Forms.MenuItem menuItem39;
		private System.Windows.Forms.MenuItem menuItem40;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem constraintMenu;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem configuremenuItem;
		private System.Windows.Forms.MenuItem windowsMenu;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem helpMenu;
		private System.Windows.Forms.MenuItem contentsMenu;
		private System.Windows.Forms.MenuItem helpMenuSep;
		private System.Windows.Forms.MenuItem aboutMenu;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.TabPage mainpage;
		private System.Windows.Forms.ListView geneList;
		private System.Windows.Forms.ColumnHeader treeColumn;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader colColumnHeader;
		private System.Windows.Forms.ColumnHeader isInGeneListCol;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ContextMenu showSelectionsPopup;
		private System.Windows.Forms.MenuItem removeSelectedMenu;
		private System.Windows.Forms.MenuItem menuItem23;
		private System.Windows.Forms.MenuItem tabMergeSelectedMenu;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem22;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.Windows.Forms.CheckBox useProjectionsButton;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader meanCol;
		private System.Windows.Forms.ColumnHeader stdevCol;
		private System.Windows.Forms.ColumnHeader maxCol;
		private System.Windows.Forms.ColumnHeader minCol;
		private System.Windows.Forms.ContextMenu experimentContextMenu;
		private System.Windows.Forms.MenuItem renameExperimentMenu;
		private System.Windows.Forms.ListView listView2;
		private System.Windows.Forms.ColumnHeader ProjectionColumn;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ContextMenu projectionPopupMenu;
		private System.Windows.Forms.MenuItem deleteProjections;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarCopySelected;
		private System.Windows.Forms.ToolBarButton toolBarMerge;
		private System.Windows.Forms.ToolBarButton toolBarSeparator;
		private System.Windows.Forms.ToolBarButton toolBarDistributions;
		private System.Windows.Forms.ToolBarButton toolBarScatterPlot;
		private System.Windows.Forms.ToolBarButton toolBarHierarchy;
		private System.Windows.Forms.ToolBarButton toolBarParallel;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarProjection;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarKmeans;
		private System.Windows.Forms.ToolBarButton toolBarSimilarity;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarFilter;
		private System.Windows.Forms.ToolBarButton toolBarConstrain;
		private System.Windows.Forms.ToolBarButton toolBarTransform;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Panel mainLeftPanel;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage genePage;
		private System.Windows.Forms.TabPage experimentPage;
		private System.Windows.Forms.TabPage modelPage;
		private System.Windows.Forms.TabPage graphPage;
		private System.Windows.Forms.TabPage ontologyPage;
		private System.Windows.Forms.TabPage locationPage;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ContextMenu modelContextMenu;
		private System.Windows.Forms.MenuItem viewModelContextMenu;
		private System.Windows.Forms.MenuItem menuItem31;
		private System.Windows.Forms.MenuItem removeModelContextMenu;
		private System.Windows.Forms.MenuItem menuIrenameModelContextMenutem31;
		private System.Windows.Forms.MenuItem menuItem42;
		private System.Windows.Forms.MenuItem generateClustersModelContextMenu;
		private System.Windows.Forms.ContextMenu graphTableContextMenu;
		private System.Windows.Forms.MenuItem renameGraphContextMenu;
		private System.Windows.Forms.MenuItem removeGraphContextMenu;
		private System.Windows.Forms.MenuItem menuItem26;
		private System.Windows.Forms.MenuItem generateClustersContextMenu;
		private System.Windows.Forms.ContextMenu hierarchyContextMenu;
		private System.Windows.Forms.MenuItem removeHierarchyContextMenu;
		private System.Windows.Forms.MenuItem renameHierarchyContextMenu;
		private System.Windows.Forms.MenuItem menuItem61;
		private System.Windows.Forms.MenuItem generateClustersHierarchyContextMenu;
		private System.Windows.Forms.ContextMenu locationContextMenu;
		private System.Windows.Forms.MenuItem loadLocationConextMenu;
		private System.Windows.Forms.ContextMenu locationTreeContextMenu;
		private System.Windows.Forms.MenuItem viewLocationTreeContextMenu;
		private System.Windows.Forms.MenuItem menuItem63;
		private System.Windows.Forms.MenuItem removeLocationTreeContextMenu;
		private System.Windows.Forms.MenuItem renameLocationTreeContextMenu;
		private System.Windows.Forms.ContextMenu functionContextMenu;
		private System.Windows.Forms.MenuItem loadOntologyContextMenu;
		private System.Windows.Forms.MenuItem menuItem66;
		private System.Windows.Forms.MenuItem loadMasterOntologyContextMenu;
		private System.Windows.Forms.MenuItem menuItem64;

		/// <summary>
		/// Rows are experiments and columns are genes: Headers names the genes and RowNames the
		/// experiments. It is null while nothing is loaded, and while Use Projections is on it may
		/// be a projection instead of the loaded matrix.
		/// </summary>
		public Matrix Data;
		/// <summary>
		/// The annotation mappings of the first library's database; fillAnnotations lists them in
		/// the Edit menu so one can be picked as ontologyMapping.
		/// </summary>
		public string[] mappings;
		/// <summary>
		/// Library details, one per entry of libs in the same order; libraryInfo[0].dbname chooses
		/// the database for mappings, keyword search and ontology scoring.
		/// </summary>
		public Library[] libraryInfo;

		public MainSeqExpressForm()
		{
			InitializeComponent();
			StatusBarPanel messagePanel = new StatusBarPanel();
			messagePanel.AutoSize = StatusBarPanelAutoSize.Spring;
			statusBar1.Panels.Add(messagePanel);
			// The status bar is handed to the shared CommandObjectManager so commands can post
			// their own status panels, which statusBarClicked matches by the panel's Tag.
			CommandObjectManager.getHandle().setStatusBar(statusBar1);
			ThreadManager.getHandle().threadManagerEvent += new ThreadManagerEventHandler(threadManagerChanged);
			// Each Popup handler re-checks Data when its menu opens, so the items follow loading
			// and closing without other code having to toggle them.
			fileMenu.Popup += delegate { exportMenu.Enabled = Data != null; };
			dataMenu.Popup += delegate { filterSelectionMenu.Enabled = Data != null; };
			fileMenu.Popup += delegate { saveAsMenu.Enabled = Data != null; };
			modelPage.ContextMenu = modelContextMenu;
			// The Models tab and the Graphs tab lists are built in code here rather than by
			// InitializeComponent.
			initModelPage();
			makeGraphLists();
			importMenu.MenuItems.Add("Open GEO SOFT File...", new EventHandler(openGeoMenu_Click));
			importMenu.MenuItems.Add("Open MAGE-ML File...", new EventHandler(openMageMenu_Click));
			ontologyPage.ContextMenu = functionContextMenu;
			locationPage.ContextMenu = locationContextMenu;
			selectProfileMenu.Click += new EventHandler(selectProfileMenu_Click);
			editMenu.Popup += delegate { selectProfileMenu.Enabled = Data != null; };
			initGenomeAndFunctionTabs();
			menuItem2.Popup += delegate { emMenu.Enabled = Data != null; };
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Unsubscribing with a new delegate of the same method and target removes the one
				// added in the constructor, so the process-wide ThreadManager stops calling into a
				// disposed form.
				ThreadManager.getHandle().threadManagerEvent -= new ThreadManagerEventHandler(threadManagerChanged);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		[STAThread]
		static void Main()
		{
			// The defaults are read before the form is built, because started reads
			// SeqExpressDefaults.CheckUpdates once the window loads.
			SeqExpressDefaults.init();
			MainSeqExpressForm form = new MainSeqExpressForm();
			form.Load += new EventHandler(form.started);
			Application.Run(form);
		}

		protected string workFile;
		/// <summary>
		/// saveWork writes its values in this order and openWork reads them back by position, o[0]
		/// to o[9]; adding, removing or moving a name changes which index each value has, so both
		/// methods must change with it.
		/// </summary>
		static readonly string[] workNames = {"SageConnection", "Libraries", "Selections", "Filters", "FilterNames", "Constraints", "Transformations", "Models", "Hierarchies", "Graphs"};

		/// <summary>
		/// Writes the work: the connection, filters, constraints and transformations, the selections
		/// (a set brings its own), the models, hierarchies and graphs.
		/// </summary>
		public void saveWork(string file)
		{
			// Only top-level selections are written (parent is null); a selection inside a set
			// travels inside that set and would otherwise be stored twice.
			System.Collections.ArrayList selections = new System.Collections.ArrayList();
			foreach (Selection s in CommandObjectManager.getHandle().getSelectionTable().Values)
				if (s.parent == null)
					selections.Add(s);
			using (System.IO.Stream f = System.IO.File.Create(file))
				FileFormat.Serialize(f, workNames, new object[] {sageConnection, libs, selections.ToArray(typeof(Selection)), filters, sageConnection.getFilterNames(),
					constraints, sageConnection.Transformations, CommandObjectManager.getHandle().getProbModelCache().getArray(),
					hierarchyCache.getArray(), graphs});
			// Remembering the file lets Save write here again without asking.
			workFile = file;
		}

		/// <summary>
		/// Restores what saveWork wrote; a file that is not a work file leaves the open work as it is.
		/// SageConnection and SelectionTable empty themselves when read back, so filters, constraints,
		/// transformations and selections are put back from their own entries.
		/// </summary>
		public bool openWork(string file)
		{
			object[] o;
			using (System.IO.Stream f = System.IO.File.OpenRead(file))
				o = FileFormat.DeSerialize(f, workNames);
			// A file whose first entry is not a SageConnection is rejected before anything is
			// cleared, so the open work stays as it was.
			if (!(o[0] is connection.SageConnection))
				return false;
			// closeMenu_Click also empties the model cache, which closeData alone would keep, so
			// models from the work file are not mixed with earlier ones.
			closeMenu_Click(this, EventArgs.Empty);
			sageConnection = (connection.SageConnection)o[0];
			// Filters, constraints and transformations go onto the restored connection before
			// loadConnection, because getData applies them when it builds the matrix.
			setFilters((System.Collections.Hashtable)o[3], (string[])o[4]);
			constraints = (System.Collections.Hashtable)o[5];
			foreach (ConstrainByValue c in constraints.Values)
				sageConnection.addConstraint(c.Action, c);
			sageConnection.Transformations = (System.Collections.ArrayList)o[6];
			// The connection passed is the one just restored, so loadConnection sees no change of
			// connection and does not call closeData, which would wipe the filters set above; o[1]
			// restores the same library subset.
			loadConnection(sageConnection.CurrentConnection, (string[])o[1]);
			SelectionTable st = CommandObjectManager.getHandle().getSelectionTable();
			// Selections are added only after loadConnection, because that call creates the
			// table's SelectionHelper for the new gene headers, and each restored selection is
			// given it.
			foreach (Selection s in (Selection[])o[2])
			{
				s.SelectionHelper = st.SelectionHelper;
				st.addSelection(s);
			}
			foreach (widget.prob.EMModelCollection m in (widget.prob.EMModelCollection[])o[7])
				CommandObjectManager.getHandle().getProbModelCache().Add(m);
			// Each Add fires the hierarchy cache's cacheChanged, which refills the hierarchy list;
			// graphs have no such event, so their list is filled by hand below.
			foreach (HierarchyDefinition h in (HierarchyDefinition[])o[8])
				hierarchyCache.Add(h);
			graphs = (System.Collections.ArrayList)o[9];
			fillList(graphList, graphs);
			workFile = file;
			return true;
		}

		private void openMenu_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Work files (*.tex)|*.tex|All files (*.*)|*.*";
			// The && means the error shows only when a file was chosen and openWork rejected it;
			// cancelling the dialog does nothing.
			if (ofd.ShowDialog() == DialogResult.OK && !openWork(ofd.FileName))
				MessageBox.Show(ofd.FileName + " is not a work file", "Open", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		protected connection.SageConnection sageConnection=new connection.SageConnection();
		protected string[] libs;

		/// <summary>
		/// Shows a finished connection (only the libraries in only, when given): its data registered
		/// with CommandObjectManager as "Data", the experiments with their statistics, and the
		/// selections in the Genes tab. A new connection first drops the old data (closeData).
		/// False, with the data kept, when no gene passes the filters.
		/// </summary>
		public bool loadConnection(connection.Connection c, string[] only=null)
		{
			// A different connection means different data, so everything tied to the old one is
			// dropped first; reloading the same connection keeps selections, filters and models.
			if (c!=sageConnection.CurrentConnection)
				closeData();
			sageConnection.CurrentConnection=c;
			// Without a subset every library of the connection is used; the chosen names are kept
			// in libs so reloadData asks for the same libraries again.
			libs=only ?? sageConnection.LibraryName;
			libraryInfo=sageConnection.getLibraryInfo(libs);
			Matrix m=sageConnection.getData(libs);
			// getData returns null when no gene passes the filters; Data, the lists and the status
			// bar are left as they were, and callers such as applyFilters use the false result to
			// put the old filters back.
			if (m==null)
			{
				message("No gene passes the filters");
				return false;
			}
			Data=m;
			// Indexing libraryInfo[0] needs at least one library in libs.
			mappings=sageConnection.getMappings(libraryInfo[0].dbname);
			CommandObjectManager com=CommandObjectManager.getHandle();
			com.setMatrix("Data", Data);
			com.setConnection(c);
			SelectionTable st=com.getSelectionTable();
			// The table's SelectionHelper is rebuilt from the new gene headers so that new
			// selections match the current columns.
			st.SelectionHelper=new SelectionHelper(Data.Headers);
			// Removing before adding keeps exactly one subscription, however many times a data set
			// is loaded into the same table.
			st.selectionChangedHandler-=new SelectionDataChangedEventHandler(selectionsChanged);
			st.selectionChangedHandler+=new SelectionDataChangedEventHandler(selectionsChanged);
			MatrixStats ms=Data.Statistics;
			listView1.Items.Clear();
			// Each experiment row gets its mean, standard deviation, maximum and minimum,
			// formatted with at most two decimals: a mean of 3.14159 shows as 3.14 and 2.5 as 2.5.
			for (int i=0;i<Data.NumberOfRows;i++)
				listView1.Items.Add(new ListViewItem(new string[] {Data.RowNames[i], ms.getRowMeans()[i].ToString("0.##"),
					ms.getRowStdDevs()[i].ToString("0.##"), ms.getRowMaxs()[i].ToString("0.##"), ms.getRowMins()[i].ToString("0.##")}));
			fillGeneList();
			// Columns are genes and rows are experiments, so 5000 columns and 12 rows read "5000
			// genes, 12 experiments loaded".
			statusBar1.Panels[0].Text=Data.NumberOfColumns+" genes, "+Data.NumberOfRows+" experiments loaded";
			return true;
		}

		private void selectionsChanged(SelectionDataChangedArgs a)
		{
			// The table may raise this event from a worker thread; the list is then refilled on
			// the window's thread, since the list view may only be touched there.
			if (InvokeRequired)
				BeginInvoke(new MethodInvoker(fillGeneList));
			else
				fillGeneList();
		}

		/// <summary>
		/// One row per selection: name, size, colour and whether it is a set.
		/// </summary>
		private void fillGeneList()
		{
			geneList.Items.Clear();
			foreach (Selection s in CommandObjectManager.getHandle().getSelectionTable().Values)
			{
				// The six columns are a blank first cell, the display name, the number of selected
				// genes, a blank cell painted in the selection's colour, a blank cell, and whether
				// it is a set.
				ListViewItem item=new ListViewItem(new string[] {"", s.DisplayName, s.NoSelected.ToString(), "", "", s is SelectionSet ? "Set" : "Selection"});
				item.Tag=s;
				// Without this the item's own style would override the sub-item's back colour, and
				// the colour cell would not show.
				item.UseItemStyleForSubItems=false;
				item.SubItems[3].BackColor=s.PrincipleColor;
				geneList.Items.Add(item);
			}
		}

		private void experimentRenamed(object sender, LabelEditEventArgs e)
		{
			// Label editing and this handler are switched on only for one rename by
			// renameExperimentMenu_Click, so both are switched off again whether the edit was kept
			// or cancelled.
			listView1.LabelEdit=false;
			listView1.AfterLabelEdit-=new LabelEditEventHandler(experimentRenamed);
			// A null label means the edit was cancelled, so the names stay as they were.
			if (e.Label==null)
				return;
			// RowNames is the libs array, whose names the connection still needs.
			Data.RowNames=(string[])Data.RowNames.Clone();
			Data.RowNames[e.Item]=e.Label;
		}

		private void openFileMenu_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd=new OpenFileDialog();
			if (ofd.ShowDialog()!=DialogResult.OK)
				return;
			import.ImportForm importForm=new import.ImportForm();
			importForm.FileName=ofd.FileName;
			// The wizard builds the connection from the chosen file; only a completed wizard loads
			// it.
			if (importForm.showWizard())
				loadConnection(importForm.connection);
		}

		private void importDalrizoMenu_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog chp=new OpenFileDialog();
			chp.Title="Open CHP files";
			chp.Filter="CHP files (*.chp)|*.chp;*.CHP|All files (*.*)|*.*";
			chp.Multiselect=true;
			if (chp.ShowDialog()!=DialogResult.OK)
				return;
			// The CHP files hold the measurements and the CDF file describes the chip; both
			// dialogs must be confirmed before a connection is built.
			OpenFileDialog cdf=new OpenFileDialog();
			cdf.Title="Open the CDF file of the chip";
			cdf.Filter="CDF files (*.cdf)|*.cdf;*.CDF|All files (*.*)|*.*";
			if (cdf.ShowDialog()!=DialogResult.OK)
				return;
			connection.DalrizoConnection c;
			try
			{
				// An IOException while reading the files is shown to the user, and the open data
				// stays loaded.
				c=new connection.DalrizoConnection(chp.FileNames, cdf.FileName, null, true);
			}
			catch (System.IO.IOException ex)
			{
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			loadConnection(c);
		}

		private void openGeoMenu_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd=new OpenFileDialog();
			ofd.Filter="GEO SOFT files (*.soft)|*.soft|All files (*.*)|*.*";
			if (ofd.ShowDialog()!=DialogResult.OK)
				return;
			connection.GEODataSetConnection c=new connection.GEODataSetConnection();
			c.fileName=ofd.FileName;
			try
			{
				// Any failure while reading the file is reported as the file holding no data set,
				// and the current data is kept.
				c.init();
			}
			catch (Exception)
			{
				MessageBox.Show(ofd.FileName+" holds no GEO SOFT data set", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			loadConnection(c);
		}

		private void openMageMenu_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd=new OpenFileDialog();
			ofd.Filter="MAGE-ML files (*.xml)|*.xml|All files (*.*)|*.*";
			if (ofd.ShowDialog()!=DialogResult.OK)
				return;
			mage.MageParser parser;
			try
			{
				System.Xml.XmlDocument d=new System.Xml.XmlDocument();
				// Both XML loading and MAGE parsing sit in the try, so a malformed document and an
				// unexpected structure give the same error box.
				d.Load(ofd.FileName);
				parser=new mage.MageParser(d);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			MageChooserDialog mcd=new MageChooserDialog();
			mcd.AssayData=parser.bioAssayData;
			// Nothing loads unless at least one assay was picked; the reader resolves the data
			// files relative to the folder of the XML file.
			if (mcd.ShowDialog(this)==DialogResult.OK && mcd.Selected.Length>0)
				loadConnection(new connection.MageReader(parser.bioAssayData, System.IO.Path.GetDirectoryName(ofd.FileName), mcd.Selected));
		}

		private void openDatabaseMenu_Click(object sender, System.EventArgs e)
		{
			connection.DbConnection db=new connection.DbConnection();
			ExperimentGroup[] groups=db.getGroups();
			// getGroups returns null when the database cannot be reached; the dialog offers group
			// ids only.
			if (groups==null)
			{
				MessageBox.Show("Unable to connect to the database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			dialogs.LoadDialog ld=new dialogs.LoadDialog(Array.ConvertAll(groups, g => (object)g.Id), null);
			ld.Text="Select experiment groups to open";
			if (ld.ShowDialog()!=DialogResult.OK || ld.Selected.Length==0) return;
			System.Collections.ArrayList selected=new System.Collections.ArrayList();
			// The chosen groups are turned back into their libraries, and the union of their
			// library ids becomes the subset passed to loadConnection.
			foreach (ExperimentGroup g in groups)
				if (Array.IndexOf(ld.Selected, g.Id)>=0) selected.AddRange(g.LibraryIds);
			loadConnection(db, (string[])selected.ToArray(typeof(string)));
		}

		private void saveMenu_Click(object sender, System.EventArgs e)
		{
			// With no file yet, Save behaves like Save As and asks for one.
			if (workFile == null)
				saveAsMenu_Click(sender, e);
			else
				saveWork(workFile);
		}

		private void saveAsMenu_Click(object sender, System.EventArgs e)
		{
			if (Data == null)
				return;
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Filter = "Work files (*.tex)|*.tex";
			if (sfd.ShowDialog() == DialogResult.OK)
				saveWork(sfd.FileName);
		}

		private void started(object sender, System.EventArgs e)
		{
			// The database item stays off until the splash screen closes and splashClosed reports
			// whether a database answered.
			openDatabaseMenu.Enabled = false;
			aboutMenu_Click(sender, e);
			updateMenu.Checked = SeqExpressDefaults.CheckUpdates;
			// The update check runs only when the saved preference asks for it; updateMenu_Click
			// can turn it on later.
			if (updateMenu.Checked)
				checkForUpdates();
		}

		private void splashClosed(object sender, System.EventArgs e)
		{
			openDatabaseMenu.Enabled = ((SplashScreen)sender).IsDatabaseAvailable;
		}

		private void checkForUpdates()
		{
			UpdateProcess up = new UpdateProcess();
			// The check runs as a background process; the delegate runs on the window's thread
			// only if the process ends in Stopped, and a message appears only when a newer client
			// exists.
			runProcess(up, delegate {
				if (up.UpdateAvailable)
					MessageBox.Show(this, "SeqExpress " + up.clientMajor + "." + up.clientMinor + "." + up.clientBuild + " is available; this is " + Version.getClientVersion() + ".", "Check for Updates");
			});
		}

		private Form3 monitor;
		private ArrayList processes = new ArrayList();
		private ProcessState monitored;

		private void threadManagerChanged(ThreadManager tm, ThreadManagerEventArgs e)
		{
			// ThreadManager events come from worker threads, so the handler re-posts itself with
			// the same arguments to the window's thread and returns.
			if (InvokeRequired)
			{
				BeginInvoke(new ThreadManagerEventHandler(threadManagerChanged), new object[] {tm, e});
				return;
			}
			ProcessState ps = e.processState;
			// A process is recorded the first time it reports, and the same object is updated on
			// later reports, so the monitor lists each process once.
			if (!processes.Contains(ps))
				processes.Add(ps);
			// The status panel is keyed by the process Id, which statusBarClicked later matches to
			// open the monitor on that process.
			CommandObjectManager.getHandle().setStatus(ps.Id, ps.DisplayName + ": " + ProcessState.getProcessStateName(ps.currentState));
			showProcesses();
		}

		private void showMonitor(ProcessState ps)
		{
			// Null means no process's log is expanded; the list still shows a one-line summary for
			// every known process.
			monitored = ps;
			// The monitor window is made again once the user has closed it, because a disposed
			// form cannot be shown.
			if (monitor == null || monitor.IsDisposed)
			{
				monitor = new Form3();
				monitor.Text = "Monitor";
				monitor.MdiParent = this;
				monitor.ConsoleBox.ReadOnly = true;
				monitor.ConsoleBox.ContextMenu = new ContextMenu();
				monitor.ConsoleBox.ContextMenu.Popup += new EventHandler(monitorPopup);
			}
			showProcesses();
			monitor.Show();
			monitor.Activate();
		}

		private void showProcesses()
		{
			if (monitor == null || monitor.IsDisposed)
				return;
			StringBuilder sb = new StringBuilder();
			foreach (ProcessState ps in processes)
			{
				// One tab-separated line per process: name, state and last message; the log of the
				// monitored process follows, each entry indented by four spaces.
				sb.Append(ps.DisplayName + "\t" + ProcessState.getProcessStateName(ps.currentState) + "\t" + ps.getLastMessage() + "\r\n");
				ArrayList log = ps.getLog();
				if (ps == monitored && log != null)
					for (int i = 0; i < log.Count; i++)
						sb.Append("    " + log[i] + "\r\n");
			}
			monitor.ConsoleBox.Text = sb.ToString();
		}

		private void monitorPopup(object sender, System.EventArgs e)
		{
			ContextMenu menu = (ContextMenu)sender;
			// The menu is rebuilt each time it opens, so it offers only processes that are still
			// Started or Running at that moment.
			menu.MenuItems.Clear();
			foreach (ProcessState ps in processes)
				if (ps.currentState == States.Running || ps.currentState == States.Started)
					menu.MenuItems.Add("Abort " + ps.DisplayName, new EventHandler(abortProcess)).Tag = ps;
		}

		private void abortProcess(object sender, System.EventArgs e)
		{
			((ProcessState)((MenuItem)sender).Tag).RequestAbort();
		}

		/// <summary>
		/// The clusters a finished report run found; an EM fit gives each gene to its likeliest model.
		/// </summary>
		private static Selection[] clustersOf(ProcessState p)
		{
			// The kind of process decides how clusters are read; anything that is neither a
			// CoRegulationProcess nor an IDistanceCluster is cast to AbstractEM, and its gene
			// probabilities are turned into weights whose clusters give each gene its likeliest
			// model.
			if (p is CoRegulationProcess)
				return ((CoRegulationProcess)p).getSelection();
			if (p is IDistanceCluster)
				return ((IDistanceCluster)p).getResults();
			EMModelResult r = new EMModelResult();
			r.Weights = EMModelResult.convertWeights(((AbstractEM)p).GenerateProbs());
			return r.getClusters();
		}

		private void addReportRun(ArrayList names, ArrayList runs, ArrayList sizes, string name, ProcessState run, int size)
		{
			// The three lists are kept parallel: entry i of names, runs and sizes belongs to the
			// same report run.
			names.Add(name);
			runs.Add(run);
			sizes.Add(size);
		}

		private ProcessState emRun(Type command, int clusters, Matrix m)
		{
			// The command is built by reflection, so each type passed needs a constructor taking a
			// matrix, the seed selections, a SelectionHelper, a bool, a double and a bool; only
			// its process is returned, not started, and the batch runs it.
			return ((ProbClusterCommand)Activator.CreateInstance(command, m,
				AbstractEM.generateComponentsRandomly(clusters, new MatrixTranspose().transform(m)),
				new SelectionHelper(m.Headers), false, 0.0, false)).getProcess();
		}

		/// <summary>
		/// The data a report run clusters: Data, ranked as Data > Transform ranks by default, then
		/// projected on its concepts as Tools > Find Concepts > Co-variance concepts (uncentered) does.
		/// </summary>
		private Matrix reportData(bool rank, bool pca)
		{
			// Without ranking or projection the loaded Data object itself is returned and
			// clustered.
			Matrix m = rank ? new RankMatrix(false).transform(Data) : Data;
			if (!pca)
				return m;
			// The command reads the source's headers before it stores the projection in its place.
			CommandObjectManager.getHandle().setMatrix("Report data", m);
			// Source and target share one name; every run with projection overwrites that entry,
			// so the matrix is read back straight after the synchronous execute.
			SVDCommand c = new SVDCommand("Report data", "Report data");
			c.setAsynchronous(false);
			c.execute();
			return CommandObjectManager.getHandle().getMatrix("Report data");
		}

		/// <summary>
		/// Random Seed, Anchor Cluster Centers and the sub distribution count stay unread: the seeds
		/// come from the fixed seed of generateComponentsRandomly, no EM holds its centres, and EM
		/// finds its own number of components.
		/// </summary>
		private void exportMenu_Click(object sender, System.EventArgs e)
		{
			AutomaticReportDialog d = new AutomaticReportDialog();
			if (d.ShowDialog(this) != DialogResult.OK)
				return;
			ArrayList names = new ArrayList(), runs = new ArrayList(), sizes = new ArrayList(), sets = new ArrayList();
			// The semi-discrete decomposition clusters the transposed data; its number of factors
			// is set only when the user turned off guessing.
			if (d.UseSdd)
			{
				CoRegulationProcess crp = new CoRegulationProcess(new MatrixTranspose().transform(reportData(d.RankSdd, d.PcaSdd)));
				if (!d.GuessSdd)
					crp.NoFactors = d.NoInitialSdd;
				addReportRun(names, runs, sizes, "Semi-discrete decomposition", crp, d.SizeClusterSdd);
			}
			if (d.UseEm)
				addReportRun(names, runs, sizes, "Sub distributions", new EMClusterCommand(reportData(d.RankEm, d.PcaEm), d.UseDistEm, d.UseBumpEm).getProcess(), 0);
			// The guessed number of clusters is the square root of half the gene count, rounded
			// down, and at least 2: 1000 genes give sqrt(500) = 22.36, so 22; 6 genes give sqrt(3)
			// = 1.73, so 1, raised to 2.
			int guess = Math.Max(2, (int)Math.Sqrt(Data.Headers.Length / 2.0));
			if (d.UseEucledian)
				addReportRun(names, runs, sizes, "Eucledian distance", emRun(typeof(EucledianLinearEMCommand), d.GuessEuc ? guess : d.NoInitialEuc, reportData(d.RankEuc, d.PcaEuc)), d.SizeClusterEuc);
			if (d.UseCosine)
				addReportRun(names, runs, sizes, "Cosine distance", emRun(typeof(CosineSplineEMCommand), d.GuessCosine ? guess : d.NoInitialCosine, reportData(d.RankCosine, d.PcaCosine)), d.SizeClusterCosine);
			// With no run chosen there is nothing to report, even when existing sets were asked
			// for.
			if (runs.Count == 0)
				return;
			// Existing sets are appended after the runs, so their names follow the run names and
			// line up with the cluster arrays that are appended after the run results.
			if (d.UseAllClusters)
				foreach (Selection s in CommandObjectManager.getHandle().getSelectionTable().Values)
					if (s is SelectionSet)
					{
						names.Add(s.DisplayName);
						sets.Add(((SelectionSet)s).InnerSelections);
					}
			// The file name, gene headers and data are copied into locals before the batch starts,
			// so later changes to Data or the dialog do not change what is written.
			string file = d.FileName;
			string[] genes = Data.Headers;
			Matrix data = d.UseAllData ? Data : null;
			runProcess(new BatchProcess((ProcessState[])runs.ToArray(typeof(ProcessState)), "Report"), delegate {
				ArrayList clusters = new ArrayList();
				for (int i = 0; i < runs.Count; i++)
					clusters.Add(Array.FindAll(clustersOf((ProcessState)runs[i]), s => s.NoSelected >= (int)sizes[i]));
				clusters.AddRange(sets);
				util.ReportWriter.write(file, (string[])names.ToArray(typeof(string)), (Selection[][])clusters.ToArray(typeof(Selection[])), genes, data);
			});
		}

		private void monitorMenu_Click(object sender, System.EventArgs e)
		{
			showMonitor(null);
		}

		private void updateMenu_Click(object sender, System.EventArgs e)
		{
			updateMenu.Checked = !updateMenu.Checked;
			SeqExpressDefaults.CheckUpdates = updateMenu.Checked;
			SeqExpressDefaults.SaveDefaults();
			if (updateMenu.Checked)
				checkForUpdates();
		}

		private void closeMenu_Click(object sender, System.EventArgs e)
		{
			// closeData keeps the models, so closing from the menu clears the model cache as well.
			CommandObjectManager.getHandle().getProbModelCache().Reset();
			closeData();
		}

		/// <summary>
		/// Drops the data and what belongs to it: selections, projections, hierarchies, graphs,
		/// filters, constraints, transformations, the genome locations mapped to its genes and the
		/// work file it was saved to. The models and ontologies outlive it.
		/// </summary>
		private void closeData()
		{
			CommandObjectManager com=CommandObjectManager.getHandle();
			// The genome locations hold mappings onto the current genes, so they are reset along
			// with the data.
			com.getSpeciesLocationModel().Reset();
			workFile=null;
			com.getSelectionTable().Reset();
			// Removing the handler stops a later change in the table from refilling the list
			// before any data is loaded again.
			com.getSelectionTable().selectionChangedHandler-=new SelectionDataChangedEventHandler(selectionsChanged);
			hierarchyCache.Reset();
			graphs.Clear();
			graphList.Items.Clear();
			com.setMatrix("Data", null);
			com.setConnection(null);
			// Both the connection and its filters are reset, along with the form's own filter and
			// constraint tables, so a new data set starts unfiltered.
			sageConnection.Reset();
			sageConnection.resetFilters();
			filters.Clear();
			constraints.Clear();
			// Dropping the dialog means the transformation choices start again from the dialog's
			// defaults for the next data set.
			configureDialog=null;
			Data=null;
			libs=null;
			libraryInfo=null;
			mappings=null;
			geneList.Items.Clear();
			listView1.Items.Clear();
			listView2.Items.Clear();
			statusBar1.Panels[0].Text="";
		}

		private void fileExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private Selection[] selectionsOf(System.Collections.IList items)
		{
			// The items must all carry a Selection in their Tag, as fillGeneList sets them.
			Selection[] sels = new Selection[items.Count];
			for (int i = 0; i < sels.Length; i++)
				sels[i] = (Selection)((ListViewItem)items[i]).Tag;
			return sels;
		}

		private Selection currentSelection()
		{
			// With several items selected only the first one is used.
			return geneList.SelectedItems.Count == 0 ? null : (Selection)geneList.SelectedItems[0].Tag;
		}

		private void copyGenes(System.Collections.IList items)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// One gene name per line; a gene that lies in several of the chosen selections is
			// written once for each of them.
			foreach (Selection s in selectionsOf(items))
				foreach (string gene in genesOf(s))
					sb.Append(gene + Environment.NewLine);
			Clipboard.SetDataObject(sb.ToString(), true);
		}

		private Form showChild(Control c, string title)
		{
			Form f = new Form();
			f.Text = title;
			// The window is sized to the control's size before Dock.Fill, so the control keeps the
			// size it was given.
			f.ClientSize = c.Size;
			c.Dock = DockStyle.Fill;
			f.Controls.Add(c);
			f.MdiParent = this;
			f.Show();
			return f;
		}

		private void addFound(Selection sel, string name)
		{
			sel.DisplayName = name;
			CommandObjectManager.getHandle().getSelectionTable().addSelection(sel);
		}

		private Selection experimentGroup(string title)
		{
			dialogs.LoadDialog ld = new dialogs.LoadDialog(libraryInfo, null);
			ld.Text = title;
			if (ld.ShowDialog(this) != DialogResult.OK) return null;
			// The selection is over experiments, not genes: entry i is true when the i-th library
			// was picked, found by its position in libraryInfo.
			Selection sel = new Selection(Data.NumberOfRows);
			foreach (object o in ld.SelectedObjects) sel[Array.IndexOf(libraryInfo, o)] = true;
			return sel;
		}

		private void selectProfileMenu_Click(object sender, System.EventArgs e)
		{
			widget.DefineProfile dp = new widget.DefineProfile();
			Button b = new Button();
			b.Text = "Make Selection";
			b.Dock = DockStyle.Bottom;
			b.Click += delegate {
				// The result cache is read right after changeOperator(0); a gene is kept only if
				// it is marked in every experiment, so with three experiments gene i needs
				// resultCache[0][i], [1][i] and [2][i] all true.
				dp.changeOperator(0);
				Selection sel = new Selection(Data.NumberOfColumns);
				for (int i = 0; i < sel.Length; i++)
				{
					sel[i] = true;
					for (int j = 0; j < Data.NumberOfRows; j++) sel[i] = sel[i] && dp.resultCache[j][i];
				}
				addFound(sel, "profile");
			};
			Panel p = new Panel();
			p.Size = new System.Drawing.Size(640, 400);
			p.AutoScroll = true;
			p.Controls.Add(dp);
			Form f = showChild(p, "Search by Profile");
			f.Controls.Add(b);
			// The profile control is given its libraries, data and the selection picked in the
			// Genes tab only after its window is shown, then laid out to the panel's size.
			dp.Libraries = libraryInfo;
			dp.Data = Data;
			dp.Selected = currentSelection();
			dp.ParentOnResize(p, EventArgs.Empty);
		}

		private void copySelectionMenu_Click(object sender, System.EventArgs e)
		{
			copyGenes(geneList.SelectedItems);
		}

		private void copyAllSelection_Click(object sender, System.EventArgs e)
		{
			copyGenes(geneList.Items);
		}

		private void editMergeSelection_Click(object sender, System.EventArgs e)
		{
			Selection[] sels = selectionsOf(geneList.SelectedItems);
			if (sels.Length == 0) return;
			// The set takes copies, since the table renames the selections a set holds.
			for (int i = 0; i < sels.Length; i++) sels[i] = (Selection)sels[i].Clone();
			CommandObjectManager.getHandle().getSelectionTable().addSelection(new SelectionSet(sels, Data.NumberOfColumns));
		}

		private void keywordMenu_Click(object sender, System.EventArgs e)
		{
			if (Data == null) return;
			string keyword = askName("Search by Keyword", "");
			if (keyword == null) return;
			// A null id list leaves the selection empty, since the loop condition stops at once;
			// otherwise a gene is selected when its header is among the returned ids.
			string[] ids = sageConnection.getSelectionByDescription(keyword, libraryInfo[0].dbname);
			Selection sel = new Selection(Data.NumberOfColumns);
			for (int i = 0; ids != null && i < sel.Length; i++) sel[i] = Array.IndexOf(ids, Data.Headers[i]) >= 0;
			addFound(sel, keyword);
		}

		private void selectByFilterMenu_Click(object sender, System.EventArgs e)
		{
			if (Data == null) return;
			// The filter dialog lists every experiment by name, followed by four entries for
			// whole-data and per-gene measures.
			string[] h = new string[Data.NumberOfRows + 4];
			Data.RowNames.CopyTo(h, 0);
			new string[] {"All Experiments", "All Genes", "Gene Max-Min", "Gene Max/Min"}.CopyTo(h, Data.NumberOfRows);
			dialogs.FilterDialog fd = new dialogs.FilterDialog(h, Data);
			if (fd.ShowDialog(this) != DialogResult.OK) return;
			// The selection starts with every gene and each filter removes the genes it does not
			// pass, so with no filter every gene is selected, and a filter that yields null clears
			// all.
			Selection sel = new Selection(Data.NumberOfColumns, true);
			foreach (FilterByValue f in fd.Filters.Values)
			{
				Selection s = util.SelectionByFilter.getSelection(Data, f);
				for (int i = 0; i < sel.Length; i++) sel[i] = sel[i] && s != null && s[i];
			}
			addFound(sel, "filter");
		}


		private void DistanceMeasureMenu_Click(object sender, System.EventArgs e)
		{
			Selection cur = currentSelection();
			if (cur == null) return;
			dialogs.ThresholdDialog td = new dialogs.ThresholdDialog();
			if (td.ShowDialog(this) != DialogResult.OK) return;
			// Euclidean and chi measures map to their own modes; any other measure gives cosine.
			process.ChiDistance chi = new process.ChiDistance(td.Measure == dialogs.ThresholdDialog.SimiliaryMeasure.EUCLEDIAN ? process.ChiDistance.MODE.EUC
				: td.Measure == dialogs.ThresholdDialog.SimiliaryMeasure.CHIDISTANCE ? process.ChiDistance.MODE.CHI : process.ChiDistance.MODE.COS);
			chi.Mode = td.Measure;
			chi.Data = Data;
			chi.Selected = cur;
			chi.Threshold = td.Threshold;
			chi.RunAsThread = true;
			dialogs.DistanceCalculationDialog dlg = new dialogs.DistanceCalculationDialog(chi);
			// Progress arrives on the worker thread and is passed to the dialog's thread with
			// BeginInvoke.
			chi.progressHandler += delegate(object s, EventArgs a) { dlg.BeginInvoke(new EventHandler(dlg.onProgression), s, a); };
			chi.stateHandler += delegate(process.ProcessState ps, process.StateChangedEventArgs a) {
				// Only the change to Stopped gives a result; the result is named after the
				// selection it was compared with before it is handed to the dialog.
				if (a.ToState != process.States.Stopped) return;
				chi.ResultSelection.DisplayName = "similar to " + cur.DisplayName;
				dlg.BeginInvoke(new widget.SelectionEventHandler(dlg.SelectionConsumer), ps, new widget.SelectionEventArgs(chi.ResultSelection));
			};
			// The process is registered and its handlers attached before it is started, so no
			// state change is missed.
			process.ThreadManager.getHandle().RegisterThread(chi);
			dlg.Show(this);
			chi.RequestStart();
		}

		private ListView ontologyList = new ListView(), speciesList = new ListView();
		private LocationParserTable locationParserTable = new LocationParserTable();
		private string ontologyMapping = "go";

		private void initGenomeAndFunctionTabs()
		{
			ontologyList.View = speciesList.View = View.List;
			ontologyList.Dock = locationParserTable.Dock = DockStyle.Fill;
			ontologyList.ContextMenu = functionContextMenu;
			ontologyPage.Controls.Add(ontologyList);
			loadOntologyMenu.Enabled = true;
			// Each default ontology is added through the same path as a loaded file, so only those
			// with a root concept are listed.
			foreach (Concept c in OntologyConceptFactory.getDefaultOntologies())
				addOntologies(new ConceptMetaInformation[] {c.MetaInformation});
			locationParserTable.mainForm = this;
			locationParserTable.ContextMenu = locationContextMenu;
			speciesList.Dock = DockStyle.Bottom;
			speciesList.LabelEdit = true;
			speciesList.ContextMenu = locationTreeContextMenu;
			speciesList.AfterLabelEdit += delegate(object s, LabelEditEventArgs a) {
				// The item's Tag keeps the species id, while its text is the display name being
				// edited; a cancelled edit has a null label and changes nothing.
				if (a.Label != null) CommandObjectManager.getHandle().getSpeciesLocationModel().setDisplayName((string)speciesList.Items[a.Item].Tag, a.Label);
			};
			locationPage.Controls.Add(locationParserTable);
			locationPage.Controls.Add(speciesList);
			// speciesChanged rebuilds the species list whenever the shared location model adds or
			// removes a species.
			CommandObjectManager.getHandle().getSpeciesLocationModel().SpeciesChanged += new SpeciesChangedEventHandler(speciesChanged);
			editMenu.Popup += new EventHandler(fillAnnotations);
		}

		private void speciesChanged(object sender, SpeciesChangedEventArgs args)
		{
			SpeciesLocationModel slm = (SpeciesLocationModel)sender;
			speciesList.Items.Clear();
			foreach (string s in slm.AllSpecies)
				speciesList.Items.Add(slm.getDisplayName(s) + "").Tag = s;
			// Clustering by location needs at least one species.
			menuItem15.Enabled = speciesList.Items.Count > 0;
		}

		private void fillAnnotations(object sender, EventArgs e)
		{
			editMappingsMenu.MenuItems.Clear();
			if (mappings != null)
				foreach (string m in mappings)
					editMappingsMenu.MenuItems.Add(m, delegate(object s, EventArgs a) { ontologyMapping = ((MenuItem)s).Text; }).Checked = m == ontologyMapping;
		}

		private void addOntologies(ConceptMetaInformation[] metas)
		{
			// A null result stands for a file that could not be read.
			if (metas == null)
			{
				message("The ontology file could not be read");
				return;
			}
			foreach (ConceptMetaInformation meta in metas)
				if (meta.RootConcept != null)
					ontologyList.Items.Add(meta.RootConcept.Name).Tag = new ConceptModel(meta);
			ontologyMenu.Enabled = ontologyList.Items.Count > 0;
		}

		/// <summary>
		/// The item chosen in a tab's list, or its only item.
		/// </summary>
		private object chosenItem(ListView list, string what)
		{
			// A selected item wins; a list with exactly one item needs no choice; otherwise the
			// user is told what to choose and null is returned.
			if (list.SelectedItems.Count > 0)
				return list.SelectedItems[0].Tag;
			if (list.Items.Count == 1)
				return list.Items[0].Tag;
			message("Choose " + what + " first");
			return null;
		}

		private string[] genesOf(Selection sel)
		{
			ArrayList genes = new ArrayList();
			// Genes are taken from Data.Headers by position: a selection with bits 0 and 2 set
			// over headers a, b, c gives a and c.
			for (int i = 0; i < sel.Length; i++)
				if (sel[i]) genes.Add(Data.Headers[i]);
			return (string[])genes.ToArray(typeof(string));
		}

		private ListView tableView(params string[] columns)
		{
			ListView lv = new ListView();
			lv.View = View.Details;
			lv.FullRowSelect = true;
			foreach (string c in columns)
				lv.Columns.Add(c, 100, HorizontalAlignment.Left);
			lv.Size = new Size(600, 400);
			return lv;
		}

		/// <summary>
		/// The genes of the current selection scored on the chosen ontology, shown in view.
		/// </summary>
		private void showFunction(string title, IOntologyBrowser view)
		{
			ConceptModel cm = (ConceptModel)chosenItem(ontologyList, "an ontology in the Function tab");
			if (cm == null || Data == null) return;
			// Only the current selection's genes are scored, or all genes when nothing is selected
			// in the Genes tab.
			ConceptScoreProcess csp = new ConceptScoreProcess(title, genesOf(currentOrAllGenes()), libraryInfo[0].dbname, ontologyMapping);
			runProcess(csp, delegate {
				view.setConceptModel(cm);
				view.setScoreModel(new ExpressionOntologyScoreModel(csp.InverseDirectMap, cm));
				view.setSelectionModel(new GraphSelectionModel());
				((Control)view).Size = new Size(600, 450);
				showChild((Control)view, title + ": " + cm.Concept.Name);
			});
		}

		private void refineNext(ConceptModel cm, Selection[] clusters, int i, TermDetection last)
		{
			// The recursion ends past the last cluster and shows one row per term prediction of
			// every cluster.
			if (i == clusters.Length)
			{
				ListView lv = tableView("Cluster", "Term", "In cluster", "In all", "P");
				foreach (Selection c in clusters)
					foreach (TermPredictionResult r in c.termPredictions.Values)
						lv.Items.Add(new ListViewItem(new string[] {c.DisplayName, r.Concept.Name, r.ConceptInSelectionSize + "", r.ConceptInTotalSize + "", r.Probability.ToString("g3")}));
				showChild(lv, "Term predictions");
				return;
			}
			TermDetection td = new TermDetection();
			td.Selection = clusters[i];
			td.Concept = cm.Concept;
			td.ids = Data.Headers;
			td.sourceDatabase = libraryInfo[0].dbname;
			td.dbconnection = CommandObjectManager.getHandle().getConnection();
			// Each run after the first takes over the concept map, scores and count of genes with
			// terms from the run before it.
			if (last != null)
			{
				td.ConceptMap = last.ConceptMap;
				td.ConceptScores = last.ConceptScores;
				td.totalNoWithTerms = last.totalNoWithTerms;
			}
			// The clusters are handled one at a time: the next run starts from the callback of the
			// one before, on the window's thread, and a run that does not end in Stopped ends the
			// chain.
			runProcess(td, delegate {
				clusters[i].termPredictions = td.AnalysisResults;
				refineNext(cm, clusters, i + 1, td);
			});
		}

		/// <summary>
		/// Where the current selection's genes lie in the chosen species' locations.
		/// </summary>
		private void showFeatures(string species)
		{
			LocationSelectionModel lsm = CommandObjectManager.getHandle().getSpeciesLocationModel().getLocationSelectionModel(species);
			ListView lv = tableView("Sequence", "Feature", "Name", "Start", "End", "Strand");
			EventHandler mark = delegate {
				foreach (ListViewItem it in lv.Items)
				{
					// Each row's Tag holds the sequence index, the track index and the block
					// index, so the highlight can ask the sequence's feature model about that
					// block.
					int[] at = (int[])it.Tag;
					it.BackColor = lsm.featureSelectionModels[at[0]].isSelected(at[1], at[2]) ? Color.Gold : Color.White;
				}
			};
			for (int i = 0; i < lsm.templateSequences.Length; i++)
			{
				TemplateSequence ts = lsm.templateSequences[i];
				for (int j = 0; j < ts.blocks.Length; j++)
					for (int k = 0; k < ts.blocks[j].Length; k++)
					{
						FeatureBlock fb = ts.blocks[j][k];
						lv.Items.Add(new ListViewItem(new string[] {ts.name, ts.blockTracks[j].FeatureName, fb.TargetName, fb.TemplateStart + "", fb.TemplateEnd + "", fb.TemplateForwardDirection ? "+" : "-"})).Tag = new int[] {i, j, k};
					}
				lsm.featureSelectionModels[i].FeaturesSelected += mark;
			}
			showChild(lv, "Locations: " + species);
			// Handing the genes to the location model sets off the feature selection that marks
			// the matching rows.
			lsm.SelectionConsumer(this, new SelectionEventArgs(currentOrAllGenes()));
		}

		private Selection currentOrAllGenes()
		{
			// No selection in the Genes tab stands for all genes.
			return currentSelection() ?? new Selection(Data.Headers.Length, true);
		}

		private void addSet(string name, Selection[] clusters)
		{
			ArrayList kept = new ArrayList();
			// Empty clusters are dropped; when none is left no set is added.
			foreach (Selection s in clusters)
				if (s.NoSelected > 0) kept.Add(s);
			if (kept.Count == 0) return;
			SelectionSet set = new SelectionSet((Selection[])kept.ToArray(typeof(Selection)), Data.Headers.Length);
			set.DisplayName = name;
			CommandObjectManager.getHandle().getSelectionTable().addSelection(set);
		}

		/// <summary>
		/// The loaded locations of the chosen species, and the index of the feature track the genes were mapped to.
		/// </summary>
		private LocationSelectionModel chosenLocations(out int feature)
		{
			feature = 0;
			string species = (string)chosenItem(speciesList, "a species in the Genomes tab");
			if (species == null || Data == null) return null;
			LocationSelectionModel lsm = CommandObjectManager.getHandle().getSpeciesLocationModel().getLocationSelectionModel(species);
			// The feature index comes from the first non-empty entry of the mapping array, its [0,
			// 0] value; with no mapped gene it stays 0 and the model is still returned.
			foreach (int[][,] row in lsm.MappingArray)
				if (row != null)
					foreach (int[,] hits in row)
						if (hits.Length > 0)
						{
							feature = hits[0, 0];
							return lsm;
						}
			return lsm;
		}

		/// <summary>
		/// Cuts a gene graph into clusters, which the partitioner adds to the selection table.
		/// </summary>
		private void partitionGraph(IGraphCreator graph, string name)
		{
			GraphPartitioner gp = new GraphPartitioner(graphOf(graph, name), CommandObjectManager.getHandle().getSelectionTable().SelectionHelper);
			// The partitioner is given the minimum cluster size of 4 before it runs; its clusters
			// reach the selection table without a done callback.
			gp.MINIMUMCLUSTERSIZE = 4;
			runProcess(gp, delegate {});
		}

		private void ontologyMenu_Click(object sender, System.EventArgs e)
		{
			ConceptModel cm = (ConceptModel)chosenItem(ontologyList, "an ontology in the Function tab");
			if (cm == null || Data == null) return;
			// Every gene is scored, so each term of the tree shows its full gene count.
			ConceptScoreProcess csp = new ConceptScoreProcess("Search by Ontology", Data.Headers, libraryInfo[0].dbname, ontologyMapping);
			runProcess(csp, delegate {
				SelectGoTermDialog dlg = new SelectGoTermDialog(cm.Concept, csp.InverseDirectMap);
				// The dialog opens only after scoring has finished; a cancelled dialog or no
				// chosen term adds nothing.
				if (dlg.ShowDialog(this) != DialogResult.OK || dlg.CurrentNode == null) return;
				string[] genes = (string[])csp.InverseDirectMap[dlg.CurrentNode];
				Selection sel = new Selection(Data.Headers.Length);
				for (int i = 0; i < sel.Length; i++)
					sel[i] = genes != null && Array.IndexOf(genes, Data.Headers[i]) >= 0;
				sel.DisplayName = cm.MetaInformation.getConceptByAcc(dlg.CurrentNode).Name;
				CommandObjectManager.getHandle().getSelectionTable().addSelection(sel);
			});
		}

		private void menuItem64_Click(object sender, System.EventArgs e)
		{
			if (Data == null) return;
			Selection x = experimentGroup("First group of experiments");
			// The second group is asked for only if the first was not cancelled; cancelling either
			// stops.
			Selection y = x == null ? null : experimentGroup("Second group of experiments");
			if (y == null) return;
			widget.MatrixVariancePanel p = new widget.MatrixVariancePanel();
			p.Size = new System.Drawing.Size(640, 400);
			p.Model = Data;
			p.XGroup = x;
			p.YGroup = y;
			showChild(p, "Search by Change");
		}

		private void loadSelectionsMenu_Click(object sender, System.EventArgs e)
		{
			if (Data == null) return;
			OpenFileDialog fd = new OpenFileDialog();
			if (fd.ShowDialog(this) != DialogResult.OK) return;
			// The selection is read against the current gene headers and named after the file.
			addFound(widget.CurrentGeneListControl.readSelection(fd.FileName, Data.Headers), System.IO.Path.GetFileName(fd.FileName));
		}

		private void loadOntologyMenu_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "OBO files (*.obo)|*.obo|All files|*.*";
			if (ofd.ShowDialog() == DialogResult.OK)
				addOntologies(OBOReader.loadFromFile(ofd.FileName, ofd.FileName + ".ser"));
		}

		private void loadLocationConextMenu_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "GFF or PSL files|*.gff;*.gff2;*.gff3;*.psl|All files|*.*";
			// Locations map onto the loaded genes, so the file dialog opens only when data is
			// loaded.
			if (Data == null)
				message("No data loaded");
			else if (ofd.ShowDialog() == DialogResult.OK)
				locationParserTable.addItem(ofd.FileName);
		}

		/// <summary>
		/// Shows a view of Data in an MDI child; it marks the selection picked in the Genes tab.
		/// </summary>
		private void showView(widget.DataView v, string title)
		{
			if (Data == null) return;
			v.Data = Data;
			v.Selected = currentSelection();
			// The view follows later choices in the Genes tab; the handler is removed when the
			// view's window closes, so a closed view is not called again.
			EventHandler h = delegate { v.selectionConsumer(this, new widget.SelectionEventArgs(currentSelection())); };
			geneList.SelectedIndexChanged += h;
			showChild(v, title).FormClosed += delegate { geneList.SelectedIndexChanged -= h; };
		}

		private void geneCloudMenu_Click(object sender, System.EventArgs e)
		{
			showView(new widget.CloudView(), "Gene Cloud");
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// All these views need data, so they are enabled each time the menu opens.
			foreach (MenuItem m in new MenuItem[] { geneTableMenu, distributionsMenu, scatterplotsMenu, parallelPlotsMenu, geneSpectrumMenu, menuItem13, clusterPlotMenu, menuItem41 })
				m.Enabled = Data != null;
		}

		private void geneTableMenu_Click(object sender, System.EventArgs e)
		{
			showView(new widget.GeneTable(), "Gene Table");
		}

		private void EditSelectionMenu_Click(object sender, System.EventArgs e)
		{
			if (Data == null) return;
			widget.CurrentGeneListControl c = new widget.CurrentGeneListControl();
			c.Headers = Data.Headers;
			showChild(c, "Gene List Editor");
			// Only when called with menuItem24 as sender is the editor filled with the current
			// selection.
			if (sender == menuItem24 && currentSelection() != null)
				c.selectionPopup(this, new widget.SelectionEventArgs(currentSelection()));
		}

		private void viewDistributions_Click(object sender, System.EventArgs e)
		{
			showView(new widget.DistributionView(), "Distributions");
		}

		private void menuItem24_Click(object sender, System.EventArgs e)
		{
			showView(new widget.ScatterView(), "Scatter Plots");
		}

		private void parallelPlotsMenu_Click(object sender, System.EventArgs e)
		{
			showView(new widget.ParallelView(), "Parallel Plots");
		}

		private void geneSpectrumMenu_Click(object sender, System.EventArgs e)
		{
			showView(new widget.SpectrumView(), "Gene Spectrum");
		}

		private void clusterPlotMenu_Click(object sender, System.EventArgs e)
		{
			widget.ClusterView v = new widget.ClusterView();
			// The view needs a set; a plain selection or none opens nothing.
			v.Set = currentSelection() as SelectionSet;
			if (v.Set != null) showView(v, "Cluster Analyser: " + v.Set.DisplayName);
		}

		private void menuItem41_Click(object sender, System.EventArgs e)
		{
			Selection[] sels = selectionsOf(geneList.SelectedItems);
			// The comparer needs exactly two selections chosen in the Genes tab.
			if (sels.Length != 2) return;
			widget.BarCodeComparerPanel p = new widget.BarCodeComparerPanel();
			p.Size = new System.Drawing.Size(640, 400);
			// The comparer is given the data with genes as rows.
			p.Model = new MatrixTranspose().transform(Data);
			p.XGroup = sels[0];
			p.YGroup = sels[1];
			showChild(p, "Cluster Comparer: " + sels[0].DisplayName + " / " + sels[1].DisplayName);
		}

		protected HierarchyCache hierarchyCache = new HierarchyCache();
		protected System.Collections.ArrayList graphs = new System.Collections.ArrayList();
		protected ListView graphList, hierarchyList;

		/// <summary>
		/// The Graphs tab: the graphs above, the hierarchies below, each list with its popup menu.
		/// </summary>
		private void makeGraphLists()
		{
			// The Fill list is added first and the Top list after it; the control added later
			// docks first, so the graphs take the top strip and the hierarchies fill the rest.
			hierarchyList = makeList("Hierarchy", hierarchyContextMenu, DockStyle.Fill);
			graphList = makeList("Graph", graphTableContextMenu, DockStyle.Top);
			hierarchyCache.cacheChanged += delegate { fillList(hierarchyList, hierarchyCache.getArray()); };
		}

		private ListView makeList(string title, ContextMenu menu, DockStyle dock)
		{
			ListView l = new ListView();
			l.View = View.Details;
			l.FullRowSelect = true;
			l.HideSelection = false;
			l.MultiSelect = false;
			l.Columns.Add(title, 200, HorizontalAlignment.Left);
			l.ContextMenu = menu;
			l.Dock = dock;
			graphPage.Controls.Add(l);
			return l;
		}

		private void fillList(ListView l, System.Collections.ICollection items)
		{
			l.Items.Clear();
			// Hierarchies are shown through this too, so every item must be a GraphDefinition or
			// derive from it.
			foreach (GraphDefinition g in items)
			{
				ListViewItem i = new ListViewItem(g.Details);
				i.Tag = g;
				l.Items.Add(i);
			}
		}

		private GraphDefinition chosen(ListView l)
		{
			if (l.SelectedItems.Count > 0)
				return (GraphDefinition)l.SelectedItems[0].Tag;
			message("Choose one in the Graphs tab first");
			return null;
		}

		/// <summary>
		/// Runs a process through the ThreadManager; done runs on the window's thread once it has
		/// stopped.
		/// </summary>
		private void runProcess(process.ProcessState ps, MethodInvoker done)
		{
			process.ThreadManager.getHandle().RegisterThread(ps);
			// The handler is attached before start so no state is missed. Any change to a state
			// other than Running removes the process from the ThreadManager; only Stopped queues
			// done on the window's thread, so a process ending another way never calls it.
			ps.stateHandler += delegate(process.ProcessState p, process.StateChangedEventArgs a) {
				if (a.ToState == process.States.Running)
					return;
				process.ThreadManager.getHandle().DeregisterThread(p);
				if (a.ToState == process.States.Stopped)
					BeginInvoke(done);
			};
			ps.RequestStart();
		}

		/// <summary>
		/// A line of text from the user, or null on cancel.
		/// </summary>
		private string askName(string title, string name)
		{
			widget.RenameSelectionDialog d = new widget.RenameSelectionDialog();
			d.Text = title;
			d.SelectionName = name;
			return d.ShowDialog(this) == DialogResult.OK ? d.SelectionName : null;
		}

		private int askNumber(string title, int value)
		{
			Form f = new Form();
			f.Text = title;
			f.FormBorderStyle = FormBorderStyle.FixedDialog;
			f.ClientSize = new System.Drawing.Size(220, 40);
			NumericUpDown n = new NumericUpDown();
			n.SetBounds(8, 8, 120, 24);
			// The range is 1 to 100000 and the starting value must lie in it; closing or
			// cancelling the box returns 0, which callers take as cancel.
			n.Minimum = 1;
			n.Maximum = 100000;
			n.Value = value;
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(136, 8, 76, 24);
			ok.DialogResult = DialogResult.OK;
			f.AcceptButton = ok;
			f.Controls.Add(n);
			f.Controls.Add(ok);
			return f.ShowDialog(this) == DialogResult.OK ? (int)n.Value : 0;
		}

		/// <summary>
		/// Clusters the columns of m hierarchically into the hierarchy cache and shows the tree.
		/// </summary>
		private void discoverHierarchy(Matrix m, string[] names, string what)
		{
			// The distance measure works on the transposed matrix, so the columns of m become the
			// items that are clustered.
			process.HierarchyAnalysis ha = new process.HierarchyAnalysis(new stats.models.EucledianDistanceMeasure(new MatrixTranspose().transform(m)), "Hierarchy of " + what, m);
			runProcess(ha, delegate { showHierarchy(hierarchyOf(ha, names, ha.DisplayName)); });
		}

		/// <summary>
		/// Keeps a finished hierarchy in the hierarchy cache.
		/// </summary>
		private HierarchyDefinition hierarchyOf(process.IHierarchicalCluster h, string[] names, string name)
		{
			HierarchyDefinition hd = new HierarchyDefinition();
			hd.Order = h.getOrder();
			hd.Connection = h.getMerge();
			// Distances are narrowed to float for storage in the definition.
			hd.Distance = Array.ConvertAll(h.getDistance(), d => (float)d);
			hd.Names = names;
			hd.Details = name;
			// Adding to the cache raises cacheChanged, which refills the hierarchy list.
			hierarchyCache.Add(hd);
			return hd;
		}

		private void showHierarchy(HierarchyDefinition hd)
		{
			widget.Dendogram d = new widget.Dendogram();
			d.Order = hd.Order;
			d.Merge = hd.Connection;
			d.Distance = hd.Distance;
			d.Labels = hd.Names;
			d.Size = new Size(300, 260);
			showChild(d, hd.Details);
		}

		/// <summary>
		/// The k top groups of a gene hierarchy, or the fewest above k: from the root, its last
		/// merge, the standing merge of the largest distance is undone until k groups stand. Leaf c
		/// is group c, and each merge s left joins its parts (two or more, or one) into group n+s.
		/// </summary>
		public static Selection[] cutTree(HierarchyDefinition hd, int k)
		{
			// Leaf c is written -(c+1) in a merge and merge s is written s+1, so top starts as the
			// last merge, the root. Each loop undoes the standing merge of largest distance and
			// puts its parts in its place, until k entries stand or only leaves remain.
			int n = hd.Order.Length, merges = hd.Connection.Length;
			bool[] undone = new bool[merges];
			ArrayList top = new ArrayList(new int[] { merges });
			while (top.Count < k)
			{
				int t = 0;
				foreach (int m in top)
					if (m > 0 && (t == 0 || hd.Distance[m - 1] > hd.Distance[t - 1]))
						t = m;
				if (t == 0)
					break;
				undone[t - 1] = true;
				top.Remove(t);
				top.AddRange(hd.Connection[t - 1]);
			}
			// Every leaf starts in its own group; each merge that was not undone, taken in order,
			// gives the groups of its parts the new label n+s, which needs each merge to name only
			// leaves and earlier merges.
			int[] group = new int[n];
			for (int i = 0; i < n; i++)
				group[i] = i;
			for (int s = 0; s < merges; s++)
				if (!undone[s])
					foreach (int m in hd.Connection[s])
						for (int i = 0; i < n; i++)
							if (group[i] == (m < 0 ? -m - 1 : n + m - 1))
								group[i] = n + s;
			// One selection per distinct label. With 3 leaves, merge 0 joining leaves 0 and 1 at
			// 1.0, and merge 1 joining merge 0 and leaf 2 at 2.0, k = 2 undoes merge 1 and gives
			// {0, 1} and {2}; the Hashtable's order decides the order of the result.
			System.Collections.Hashtable sels = new System.Collections.Hashtable();
			for (int i = 0; i < n; i++)
			{
				if (!sels.Contains(group[i]))
					sels[group[i]] = new Selection(n);
				((Selection)sels[group[i]])[i] = true;
			}
			Selection[] ret = new Selection[sels.Count];
			sels.Values.CopyTo(ret, 0);
			return ret;
		}

		/// <summary>
		/// A discovered graph with the distance of each of its links, in link order.
		/// </summary>
		private GraphDefinition graphOf(IGraphCreator creator, string name)
		{
			GraphDefinition g = new GraphDefinition();
			g.Connection = creator.getConnectionTable();
			g.Details = name;
			System.Collections.ArrayList d = new System.Collections.ArrayList();
			// Distances are listed in the same order as the links: Connection[0] = {1, 2} and
			// Connection[1] = {0} give d(0,1), d(0,2), d(1,0).
			for (int i = 0; i < g.Connection.Length; i++)
				foreach (int j in g.Connection[i])
					d.Add((float)creator.getDistance(i, j));
			g.Distance = (float[])d.ToArray(typeof(float));
			return g;
		}

		/// <summary>
		/// Finds the graph of the genes with the MspProcess and adds it to the Graphs tab.
		/// </summary>
		private void discoverGraph(IGraphCreator creator)
		{
			if (Data == null)
				return;
			process.MspProcess msp = new process.MspProcess(Data);
			msp.setGraphCreator(creator);
			runProcess(msp, delegate {
				// The creator is read once the process has stopped, since the graph is built in it
				// while the process runs.
				graphs.Add(graphOf(creator, ((AbstractGraph)creator).getDisplayString()));
				fillList(graphList, graphs);
			});
		}

		private void renameIn(ListView l)
		{
			GraphDefinition g = chosen(l);
			if (g == null)
				return;
			string name = askName("Rename Selection", g.Details);
			if (name != null)
				g.Details = l.SelectedItems[0].Text = name;
		}

		private void viewHierarchy_Click(object sender, System.EventArgs e)
		{
			if (Data != null)
				discoverHierarchy(new MatrixTranspose().transform(Data), Data.RowNames, "experiments");
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			string species = (string)chosenItem(speciesList, "a species in the Genomes tab");
			if (species == null || Data == null) return;
			TemplateSequence[] ts = CommandObjectManager.getHandle().getSpeciesLocationModel().getTemplates(species);
			Chromosome[] chromosomes = new Chromosome[ts.Length];
			for (int i = 0; i < ts.Length; i++)
			{
				chromosomes[i] = new Chromosome();
				chromosomes[i].name = ts[i].name;
				// Each chromosome takes its name from a template sequence and its length from that
				// sequence's end.
				chromosomes[i].Length = ts[i].End;
			}
			ChromosomeGroup group = new ChromosomeGroup();
			group.Size = new Size(600, 450);
			showChild(group, "Genome features: " + species);
			group.Data = Data;
			group.Chromosomes = chromosomes;
			TagGeneSelectionTransformer tags = new TagGeneSelectionTransformer(group);
			tags.tagNames = Data.Headers;
			tags.species = species;
			tags.connection = new ChromosomeConnection();
			// The view marks the current selection, or all genes, and the tag transformer places
			// them on the chromosomes.
			group.Selected = currentOrAllGenes();
			tags.selectionConsumer(this, new SelectionEventArgs(group.Selected));
		}

		private void viewFunctionTreeMapMenu_Click(object sender, System.EventArgs e)
		{
			showFunction("Function Tree Map", new OntologyTreeMapWidget());
		}

		private void viewFunctionListMenu_Click(object sender, System.EventArgs e)
		{
			showFunction("Function List", new OntologyListWidget());
		}

		private void viewFunctionGraphMenu_Click(object sender, System.EventArgs e)
		{
			showFunction("Function Graph", new OntologyGraphWidget());
		}

		private widget.EMCollectionVisualiser modelVisualiser = new widget.EMCollectionVisualiser();
		/// <summary>
		/// emTypes and emCommands are parallel: the EM type at index i is run by the command at
		/// index i, which refineDistributionMenu_Click relies on, so both arrays must change
		/// together.
		/// </summary>
		private static Type[] emTypes = { typeof(GradientEM), typeof(CosineSplineEM), typeof(PearsonDistanceEM),
			typeof(EucledianDistanceLinearEM), typeof(LinearEM), typeof(RobustNormalEM), typeof(GradientSplineEM) };
		private static Type[] emCommands = { typeof(GradientEMCommand), typeof(CosineSplineEMCommand), typeof(PearsonEMCommand),
			typeof(EucledianLinearEMCommand), typeof(LinearEMCommand), typeof(NormalEMCommand), typeof(GradientSplineEMCommand) };

		private void initModelPage()
		{
			modelVisualiser.Dock = DockStyle.Fill;
			modelVisualiser.ContextMenu = modelContextMenu;
			modelVisualiser.setProbCache(CommandObjectManager.getHandle().getProbModelCache());
			modelPage.Controls.Add(modelVisualiser);
		}

		private void message(string text)
		{
			MessageBox.Show(this, text, "SeqExpress", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// The seeds: the inner selections of the set chosen in the Genes tab, else as many random
		/// clusters as the user asks for; null without data or on cancel.
		/// </summary>
		private Selection[] chooseComponents()
		{
			if (Data == null) {
				message("No data loaded");
				return null;
			}
			// The first selected set in the Genes tab supplies the seeds; a plain selection is
			// passed over.
			foreach (ListViewItem item in geneList.SelectedItems)
				if (item.Tag is SelectionSet)
					return ((SelectionSet)item.Tag).InnerSelections;
			int n = askNumber("Number of clusters", 2);
			if (n < 1)
				return null;
			// The seeds are drawn from the data with genes as rows.
			return AbstractEM.generateComponentsRandomly(n, new MatrixTranspose().transform(Data));
		}

		private void cluster(Type command, Selection[] comps)
		{
			if (comps == null)
				return;
			// The command is created by reflection with a constructor of the same shape emRun
			// uses; execute starts it, and the Models tab is brought forward to show the result.
			ProbClusterCommand c = (ProbClusterCommand)Activator.CreateInstance(command,
				Data, comps, new SelectionHelper(Data.Headers), false, 0.0, false);
			c.execute();
			tabControl1.SelectedTab = modelPage;
		}

		private widget.prob.EMModelCollection chosenModel()
		{
			widget.prob.EMModelCollection col = modelVisualiser.getSelectedCollection();
			if (col == null)
				message("Choose a model in the Models tab");
			return col;
		}

		private void showModelWindow(string title, Control c)
		{
			Form f = new Form();
			f.Text = title;
			f.AutoScroll = true;
			f.Size = new System.Drawing.Size(400, 400);
			f.Controls.Add(c);
			f.MdiParent = this;
			f.Show();
		}

		private void menuItem60_Click(object sender, System.EventArgs e)
		{
			widget.prob.EMModelCollection col = chosenModel();
			if (col == null)
				return;
			EMModelResult r = modelVisualiser.getSelectedResult();
			widget.prob.ProbabilityModelControl pc = new widget.prob.ProbabilityModelControl((EMModel[])r.Models, r.Weights, r.SelectionHelper);
			widget.SelectionModel genes = new widget.SelectionModel(), models = new widget.SelectionModel();
			genes.Selection = new Selection(r.SelectionHelper.RowNames.Length);
			models.Selection = new Selection(r.Models.Length);
			widget.OrderedSelectionModel geneOrder = new widget.OrderedSelectionModel(), modelOrder = new widget.OrderedSelectionModel();
			// The models are ordered from the template's weights, and the genes are then ordered
			// from that model order and the chosen result's weights.
			modelOrder.SelectionOrder = widget.prob.ProbabilityModelHelper.modelAutomaticOrder(col.template.Weights);
			geneOrder.SelectionOrder = widget.prob.ProbabilityModelHelper.createGeneIndexer(modelOrder.SelectionOrder, widget.prob.ORDERMODE.AUTOMATIC, r.Weights);
			widget.prob.ProbabilityVisualisationPanel graph = new widget.prob.ProbabilityVisualisationPanel();
			graph.setProbabilityControl(pc);
			graph.setGeneSelectionModel(genes);
			graph.setGeneOrderModel(geneOrder);
			graph.setProbOrderModel(modelOrder);
			graph.setProbSelectionModel(models);
			// The graph and the table share the same selection and ordering objects and the same
			// probability control.
			showModelWindow(r.DisplayString, graph);
			widget.prob.ModelTablePanel table = new widget.prob.ModelTablePanel();
			table.setProbabilityControl(pc);
			table.setProbOrderModel(modelOrder);
			table.setProbSelectionModel(models);
			table.setGeneSelectionModel(genes);
			table.setGeneOrderModel(geneOrder);
			showModelWindow(r.DisplayString, table);
		}

		private void menuItem29_Click(object sender, System.EventArgs e)
		{
			dialogs.LoadDialog ld = new dialogs.LoadDialog(hierarchyCache.getArray(), null);
			ld.MaxSelected = 1;
			if (ld.ShowDialog(this) == DialogResult.OK && ld.SelectedObjects.Length > 0)
				showHierarchy((HierarchyDefinition)ld.SelectedObjects[0]);
		}

		private void gradientClusterMenu_Click(object sender, System.EventArgs e)
		{
			cluster(typeof(GradientEMCommand), chooseComponents());
		}

		private void cosineClusterMenu_Click(object sender, System.EventArgs e)
		{
			cluster(typeof(CosineSplineEMCommand), chooseComponents());
		}

		private void menuItem52_Click(object sender, System.EventArgs e)
		{
			cluster(typeof(PearsonEMCommand), chooseComponents());
		}

		private void eucClusterMenu_Click(object sender, System.EventArgs e)
		{
			cluster(typeof(EucledianLinearEMCommand), chooseComponents());
		}

		private void manhattanDistanceMenu_Click(object sender, System.EventArgs e)
		{
			cluster(typeof(LinearEMCommand), chooseComponents());
		}

		private bool loaded()
		{
			if (Data == null)
				message("No data loaded");
			return Data != null;
		}

		/// <summary>
		/// Clusters the genes of m by subdistributions (process EM) with its progress in an EMDialog;
		/// the clusters become a set in the Genes tab.
		/// </summary>
		private void subdistributions(Matrix m)
		{
			// showEMDialog is subscribed only while execute runs, so only an EM process the
			// ThreadManager reports as new during that call gets a progress dialog.
			process.ThreadManagerEventHandler show = new process.ThreadManagerEventHandler(showEMDialog);
			process.ThreadManager.getHandle().threadManagerEvent += show;
			new EMClusterCommand(m, true, true).execute();
			process.ThreadManager.getHandle().threadManagerEvent -= show;
		}

		private void showEMDialog(process.ThreadManager tm, process.ThreadManagerEventArgs a)
		{
			if (a.reason == process.ThreadManagerEventArgs.Reason.New && a.processState is process.EM)
				new widget.EMDialog((process.EM)a.processState).Show(this);
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			if (!loaded())
				return;
			int k = askNumber("Number of clusters", 2);
			// k above the gene count is refused with a message; 0, a cancelled prompt, runs
			// nothing.
			if (k > Data.NumberOfColumns)
				message("There are only " + Data.NumberOfColumns + " genes to cluster");
			else if (k > 0)
				new KMeansCommand(Data, k).execute();
		}

		/// <summary>
		/// Groups the genes by their pattern of values above mean+2sd or below mean-2sd of each
		/// experiment.
		/// </summary>
		private void ontologyFindMenu_Click(object sender, System.EventArgs e)
		{
			if (!loaded())
				return;
			process.EM em = new process.EM();
			// Peaks are looked for with genes as rows; an empty result is reported instead of
			// adding an empty set.
			em.Data = new MatrixTranspose().transform(Data);
			Selection[] peaks = em.getPeakSelections();
			if (peaks.Length == 0) {
				message("No gene lies two standard deviations from an experiment's mean");
				return;
			}
			addSet("Significance peaks", peaks);
		}

		private void menuItem15_Click(object sender, System.EventArgs e)
		{
			int feature;
			LocationSelectionModel lsm = chosenLocations(out feature);
			// Seeds are asked for only once a species was found; cancelling either step stops.
			Selection[] seeds = lsm == null ? null : chooseComponents();
			if (seeds == null) return;
			LocationDistanceEM em = new LocationDistanceEM(lsm.MappingArray, lsm.templateSequences, feature);
			em.Data = new MatrixTranspose().transform(Data);
			em.Components = seeds;
			em.Model = em.getModelFromComponents(em.Components);
			runProcess(em, delegate {
				Selection[] clusters = new Selection[em.Model.Length];
				for (int j = 0; j < clusters.Length; j++)
					clusters[j] = new Selection(Data.Headers.Length);
				// Each mapped gene goes to its cluster of highest weight, the lowest index winning
				// ties: weights 0.2, 0.5, 0.3 put the gene in cluster 1; genes with no mapping
				// join no cluster.
				for (int i = 0; i < em.Weights.Length; i++)
					if (lsm.MappingArray[i] != null)
					{
						int best = 0;
						for (int j = 1; j < clusters.Length; j++)
							if (em.Weights[i][j] > em.Weights[i][best]) best = j;
						clusters[best][i] = true;
					}
				addSet("By Location", clusters);
			});
		}

		private void emMenu_Click(object sender, System.EventArgs e)
		{
			subdistributions(Data);
		}

		private void menuItem17_Click(object sender, System.EventArgs e)
		{
			int feature;
			LocationSelectionModel lsm = chosenLocations(out feature);
			if (lsm == null) return;
			// The command clusters by location and expression; the handler is attached before
			// execute so its stop is not missed.
			LocationClusterCommand command = new LocationClusterCommand(Data, lsm.templateSequences, lsm.MappingArray, feature, new EucledianDistanceMeasure(), -1);
			MspProcess msp = (MspProcess)command.getProcess();
			msp.stateHandler += delegate(ProcessState ps, StateChangedEventArgs a) {
				// When the spanning-tree process ends with no results, its graph is cut into
				// clusters on the window's thread instead.
				if (a.ToState == States.Stopped && msp.getResults() == null)
					BeginInvoke(new MethodInvoker(delegate { partitionGraph(msp.GraphCreator, "Location and expression"); }));
			};
			command.execute();
		}

		private void refineOntologyMenu_Click(object sender, System.EventArgs e)
		{
			ConceptModel cm = (ConceptModel)chosenItem(ontologyList, "an ontology in the Function tab");
			SelectionSet clusters = currentSelection() as SelectionSet;
			// Refinement needs both an ontology and a set; a missing ontology has already been
			// reported by chosenItem.
			if (cm != null && clusters == null)
				message("Choose a cluster set in the Genes tab first");
			else if (cm != null)
				refineNext(cm, clusters.InnerSelections, 0, null);
		}

		private void refineDistributionMenu_Click(object sender, System.EventArgs e)
		{
			widget.prob.EMModelCollection col = chosenModel();
			if (col != null)
				cluster(emCommands[Array.IndexOf(emTypes, col.template.EMType)], chooseComponents());
		}

		private void cindexMenu_Click(object sender, System.EventArgs e)
		{
			if (!loaded())
				return;
			System.Collections.ICollection sets = CommandObjectManager.getHandle().getSelectionTable().selectionSetList.Values;
			object[] choices = new object[sets.Count];
			sets.CopyTo(choices, 0);
			dialogs.LoadDialog d = new dialogs.LoadDialog(choices, null);
			d.Text = "Cluster set";
			d.MaxSelected = 1;
			if (d.ShowDialog(this) != DialogResult.OK || d.SelectedObjects.Length == 0)
				return;
			SelectionSet set = (SelectionSet)d.SelectedObjects[0];
			// The index is computed on the data with genes as rows, over the chosen set's
			// clusters, and shown with up to three decimals.
			message("C-index of " + set.DisplayName + ": " + CIndex.calculate(new MatrixTranspose().transform(Data), set.InnerSelections).ToString("0.###"));
		}

		private void discoverModelMenu_Click(object sender, System.EventArgs e)
		{
			cluster(typeof(NormalEMCommand), chooseComponents());
		}

		private void fitModelDataMenu_Click(object sender, System.EventArgs e)
		{
			if (Data == null) {
				message("No data loaded");
				return;
			}
			ProbModelCache cache = CommandObjectManager.getHandle().getProbModelCache();
			dialogs.LoadDialog d = new dialogs.LoadDialog(cache.getArray(), null);
			d.MaxSelected = 1;
			if (d.ShowDialog(this) != DialogResult.OK || d.SelectedObjects.Length == 0)
				return;
			// The user picks the experiments the model is fitted to; a null result means the
			// choice was cancelled.
			Matrix m = TestModelRecreation.chooseExperiments(Data, libraryInfo, this);
			if (m == null)
				return;
			widget.prob.EMModelCollection col = (widget.prob.EMModelCollection)d.SelectedObjects[0];
			// The new result is added to the chosen collection rather than as a new collection.
			cache.Add(col, col.createResult(new MatrixTranspose().transform(m)));
		}

		private void menuItem20_Click(object sender, System.EventArgs e)
		{
			if (chosenModel() == null)
				return;
			EMModelResult r = modelVisualiser.getSelectedResult();
			Selection[] sels = r.getClusters();
			// The set's length is taken from the first cluster, so the result must have at least
			// one cluster.
			SelectionSet set = new SelectionSet(sels, sels[0].Length);
			set.DisplayName = r.DisplayString;
			CommandObjectManager.getHandle().getSelectionTable().addSelection(set);
		}

		private void eucMstMenu_Click(object sender, System.EventArgs e)
		{
			discoverGraph(new SpanningTreeGraphCreator(new stats.models.EucledianDistanceMeasure()));
		}

		private void menuItem51_Click(object sender, System.EventArgs e)
		{
			ConceptModel cm = (ConceptModel)chosenItem(ontologyList, "an ontology in the Function tab");
			if (cm == null || Data == null) return;
			ConceptScoreProcess csp = new ConceptScoreProcess("Ontology Graph", Data.Headers, libraryInfo[0].dbname, ontologyMapping);
			runProcess(csp, delegate {
				// The genes are scored first so that the ontology distance can use the direct map;
				// the graph is then found in a second process.
				discoverGraph(new SpanningTreeGraphCreator(new stats.models.OntologyDistanceMeasure(new Concept[] {cm.Concept}, new Hashtable[] {csp.DirectMap})));
			});
		}

		private void locationGraphMenu_Click(object sender, System.EventArgs e)
		{
			int feature;
			LocationSelectionModel lsm = chosenLocations(out feature);
			if (lsm != null)
				discoverGraph(new GenomeLocationGraphCreator(new stats.models.GenomeDistanceMeasure(lsm.templateSequences, lsm.MappingArray), lsm.MappingArray, lsm.templateSequences, feature));
		}

		private void generateClustersContextMenu_Click(object sender, System.EventArgs e)
		{
			GraphDefinition g = chosen(graphList);
			if (g == null)
				return;
			// A graph of other nodes than the loaded genes cannot be cut into gene selections.
			if (g.Connection.Length != Data.NumberOfColumns)
			{
				message("The graph's nodes are not the loaded genes");
				return;
			}
			int k = askNumber("Number of clusters", 2);
			if (k < 1)
				return;
			process.GraphPartitioner gp = new process.GraphPartitioner(g, CommandObjectManager.getHandle().getSelectionTable().SelectionHelper);
			gp.NoPartitions = k;
			runProcess(gp, delegate { });
		}

		private void conceptMenu_Click(object sender, System.EventArgs e)
		{
			if (Data == null)
				return;
			process.CoRegulationProcess crp = new process.CoRegulationProcess(new MatrixTranspose().transform(Data));
			runProcess(crp, delegate {
				// One run gives both a hierarchy of the genes and a set of its bumps, and the
				// hierarchy is shown.
				HierarchyDefinition hd = hierarchyOf(crp, Data.Headers, "Bumps of genes (SDD)");
				addSet(hd.Details, crp.getSelection());
				showHierarchy(hd);
			});
		}

		private void menuItem33_Click(object sender, System.EventArgs e)
		{
			if (Data != null)
				discoverHierarchy(Data, Data.Headers, "genes");
		}

		/// <summary>
		/// loadedData keeps the loaded matrix while Data stands for a projection; projected is the
		/// projection in use, or null.
		/// </summary>
		private Matrix loadedData, projected;

		/// <summary>
		/// Runs a concepts command that stores its projection under name and lists the projection's
		/// rows in listView2; with a source, a row's eigen value is the variance of source along it.
		/// </summary>
		private void project(CommandBase c, string name, string source)
		{
			// Running synchronously makes the projection readable straight after execute.
			c.setAsynchronous(false);
			c.execute();
			CommandObjectManager com = CommandObjectManager.getHandle();
			Matrix p = com.getMatrix(name);
			// Earlier rows under the same name are removed first, so running again replaces them.
			unlist(name);
			if (p == null) {
				message(name + " could not be calculated");
				return;
			}
			// The source is multiplied by the transposed projection, so f has a column for each
			// projection row.
			Matrix f = source == null ? null : MatrixMaths.multiply(com.getMatrix(source), new MatrixTranspose().transform(p));
			for (int i = 0; i < p.NumberOfRows; i++) {
				double ev = 0;
				// The value for row i sums f[r][i] squared over the rows of f and divides each
				// term by p's column count minus 1: with values 1, 2, 2 and four columns, (1 + 4 +
				// 4) / 3 = 3.
				for (int r = 0; f != null && r < f.NumberOfRows; r++)
					ev += f[r][i] * f[r][i] / (p.NumberOfColumns - 1);
				ListViewItem item = new ListViewItem(new string[] {name + " " + (i + 1), f == null ? "" : ev.ToString("0.###")});
				item.Tag = name;
				listView2.Items.Add(item);
			}
			// The projections are listed on the Experiments tab, so it is brought forward.
			tabControl1.SelectedTab = experimentPage;
		}

		private void unlist(string name)
		{
			// Going backwards keeps the indexes of the rows still to be checked valid while rows
			// are removed.
			for (int i = listView2.Items.Count - 1; i >= 0; i--)
				if ((string)listView2.Items[i].Tag == name)
					listView2.Items.RemoveAt(i);
		}

		/// <summary>
		/// Analyses see the projection chosen in listView2 while Use Projections is checked, else
		/// the loaded data.
		/// </summary>
		private void useProjection(object sender, EventArgs e)
		{
			// Data is the loaded matrix whenever it is not the projection in use, so that is the
			// moment to remember it.
			if (Data != projected)
				loadedData = Data;
			projected = null;
			if (useProjectionsButton.Checked && listView2.SelectedItems.Count > 0)
				projected = CommandObjectManager.getHandle().getMatrix((string)listView2.SelectedItems[0].Tag);
			// Data falls back to the loaded matrix when the button is off, nothing is chosen or
			// the matrix is gone; the registered "Data" is swapped too, so commands see the same
			// matrix.
			Data = projected ?? loadedData;
			CommandObjectManager.getHandle().setMatrix("Data", Data);
			statusBar1.Panels[0].Text = projected == null ? "" : "Analyses use " + listView2.SelectedItems[0].Tag;
		}

		private void svdMenu_Click(object sender, System.EventArgs e)
		{
			if (!loaded())
				return;
			// The data is centred to zero mean and unit deviation under its own name, which also
			// serves as the source for the variances.
			CommandObjectManager.getHandle().setMatrix("Centred data", new ZeroMeanAndSdMatrix().transform(Data));
			project(new SVDCommand("Centred data", "Centred SVD"), "Centred SVD", "Centred data");
		}

		private void probAspectsMenu_Click(object sender, System.EventArgs e)
		{
			if (loaded())
				project(new AspectCommand("Data", "Aspect"), "Aspect", null);
		}

		private void pcaMenuClick(object sender, System.EventArgs e)
		{
			if (loaded())
				project(new SVDCommand("Data", "SVD"), "SVD", "Data");
		}

		private void modelTransformMenu_Click(object sender, System.EventArgs e)
		{
			if (listView2.SelectedItems.Count == 0)
				message("Choose a projection on the Experiments tab (Use Projections)");
			else
				subdistributions(CommandObjectManager.getHandle().getMatrix((string)listView2.SelectedItems[0].Tag));
		}

		/// <summary>
		/// Both tables are kept so the dialogs can edit copies of them and openWork can restore
		/// them; configureDialog is reused so its choices persist until closeData.
		/// </summary>
		protected System.Collections.Hashtable filters = new System.Collections.Hashtable(), constraints = new System.Collections.Hashtable();
		protected dialogs.ConfigureDialog configureDialog;

		/// <summary>
		/// Reloads Data with the connection's current filters, constraints and transformations, and
		/// maps each selection to the new gene columns by gene name; false when no gene passes.
		/// </summary>
		private bool reloadData()
		{
			// The old headers are taken before loadConnection replaces Data, and are needed to map
			// every selection onto the new columns.
			string[] old = Data.Headers;
			// The same connection and libraries are passed, so closeData is not called and the
			// selections survive the reload.
			if (!loadConnection(sageConnection.CurrentConnection, libs))
				return false;
			System.Collections.Hashtable index = new System.Collections.Hashtable();
			for (int j = 0; j < Data.Headers.Length; j++)
				index[Data.Headers[j]] = j;
			SelectionTable st = CommandObjectManager.getHandle().getSelectionTable();
			foreach (Selection s in st.Values)
			{
				System.Collections.BitArray b = s.bitArray;
				s.bitArray = new System.Collections.BitArray(Data.NumberOfColumns);
				// Each selection is rebuilt by gene name: old headers a, b, c with bits 1, 0, 1
				// and new headers c, a give bits 1, 1; removed genes drop out and new genes start
				// unselected.
				for (int i = 0; i < old.Length; i++)
					if (index.Contains(old[i]))
						s[(int)index[old[i]]] = b[i];
				s.SelectionHelper = st.SelectionHelper;
			}
			fillGeneList();
			return true;
		}

		/// <summary>
		/// Hands the filters and the excluded gene names to the connection and reloads; when no gene
		/// passes, the previous ones are put back.
		/// </summary>
		private void applyFilters(System.Collections.Hashtable f, string[] names)
		{
			System.Collections.Hashtable oldFilters = filters;
			string[] oldNames = sageConnection.getFilterNames();
			setFilters(f, names);
			// When no gene passes, the previous filters and names go back onto the connection;
			// Data was not replaced, so no reload is needed.
			if (!reloadData())
				setFilters(oldFilters, oldNames);
		}

		private void setFilters(System.Collections.Hashtable f, string[] names)
		{
			filters = f;
			// The connection's filters are cleared, then the excluded names are set and each
			// filter is added with its action.
			sageConnection.resetFilters();
			sageConnection.addFilterNames(names);
			foreach (FilterByValue v in filters.Values)
				sageConnection.addFilter(v.Action, v);
		}

		/// <summary>
		/// The connection's name filter lists the genes to leave out: those outside the selection
		/// chosen in the Genes tab (include), or those in it.
		/// </summary>
		private void filterBySelection(bool include)
		{
			if (Data == null || geneList.SelectedIndices.Count == 0)
				return;
			Selection sel = null;
			// The list was filled from the same table enumeration, so the item's position finds
			// its selection as long as the table has not changed since.
			int n = geneList.SelectedIndices[0];
			foreach (Selection s in CommandObjectManager.getHandle().getSelectionTable().Values)
				if (n-- == 0)
					sel = s;
			System.Collections.ArrayList names = new System.Collections.ArrayList(sageConnection.getFilterNames());
			// With include set, genes outside the selection are added to the excluded names;
			// without it the selection's own genes are; names already excluded stay excluded.
			for (int i = 0; i < sel.Length; i++)
				if (sel[i] != include)
					names.Add(Data.Headers[i]);
			applyFilters(filters, (string[])names.ToArray(typeof(string)));
		}

		private void filterMenu_Click(object sender, System.EventArgs e)
		{
			if (Data == null)
				return;
			// The filter dialog lists library names followed by the four whole-data and per-gene
			// measures.
			string[] h = new string[libs.Length + 4];
			libs.CopyTo(h, 0);
			new string[] {"All Experiments", "All Genes", "Gene Max-Min", "Gene Max/Min"}.CopyTo(h, libs.Length);
			// The dialog works on a copy, so cancelling leaves the filters in force untouched.
			dialogs.FilterDialog fd = new dialogs.FilterDialog((System.Collections.Hashtable)filters.Clone(), h, Data);
			if (fd.ShowDialog(this) != DialogResult.OK)
				return;
			// The gene names left out by selection are kept.
			applyFilters(fd.Filters, sageConnection.getFilterNames());
		}

		private void filterSelectionMenu_Click(object sender, System.EventArgs e)
		{
			filterBySelection(true);
		}

		private void excludefilterSelectionMenu_Click(object sender, System.EventArgs e)
		{
			filterBySelection(false);
		}

		private void resetFilterSelectionMenu_Click(object sender, System.EventArgs e)
		{
			if (Data == null)
				return;
			// An empty name list is handed to the connection before the data is reloaded.
			sageConnection.addFilterNames(new string[0]);
			reloadData();
		}

		private void constraintMenu_Click(object sender, System.EventArgs e)
		{
			if (Data == null)
				return;
			string[] h = new string[libs.Length + 1];
			libs.CopyTo(h, 0);
			h[libs.Length] = "All Experiments";
			dialogs.ConstraintDialog cd = new dialogs.ConstraintDialog((System.Collections.Hashtable)constraints.Clone(), h);
			if (cd.ShowDialog(this) != DialogResult.OK)
				return;
			// The connection's constraints are replaced by the dialog's, each with its action, and
			// the data is reloaded.
			constraints = cd.Constraints;
			sageConnection.resetConstraints();
			foreach (ConstrainByValue c in constraints.Values)
				sageConnection.addConstraint(c.Action, c);
			reloadData();
		}

		private void configuremenuItem_Click(object sender, System.EventArgs e)
		{
			if (Data == null)
				return;
			if (configureDialog == null)
				configureDialog = new dialogs.ConfigureDialog();
			dialogs.ConfigureDialog cd = configureDialog;
			if (cd.ShowDialog(this) != DialogResult.OK)
				return;
			System.Collections.ArrayList t = new System.Collections.ArrayList();
			// The chosen transformations are listed in this order: proportional, log, rank, zero
			// mean with or without unit deviation, then normalising.
			if (cd.proportionalSelected)
				t.Add(new ProportionalMatrix(cd.tissueSelected, cd.independenceSelected));
			if (cd.logSelected)
				t.Add(new LogMatrix());
			if (cd.rankSelected)
				t.Add(new RankMatrix(cd.globalRank));
			if (cd.ZeroNormalise)
				t.Add(cd.ZeroMeanOnly ? (MatrixTransformation)new ZeroMeanMatrix() : new ZeroMeanAndSdMatrix());
			if (cd.Normalise)
				t.Add(new NormaliseMatrix(cd.NormaliseByGene));
			sageConnection.Transformations = t;
			reloadData();
		}

		private void CascadeWindows_Click(object sender, System.EventArgs e)
		{
			LayoutMdi(MdiLayout.Cascade);
		}

		private void TileHWindows_Click(object sender, System.EventArgs e)
		{
			LayoutMdi(MdiLayout.TileHorizontal);
		}

		private void TileVWindows_Click(object sender, System.EventArgs e)
		{
			LayoutMdi(MdiLayout.TileVertical);
		}

		private void contentsMenu_Click(object sender, System.EventArgs e)
		{
			Form3 help = new Form3();
			help.Text = "Help";
			help.MdiParent = this;
			help.ConsoleBox.ReadOnly = true;
			// The help text is read from help.txt in the program's start folder.
			help.ConsoleBox.Text = File.ReadAllText(Path.Combine(Application.StartupPath, "help.txt"));
			help.Show();
		}

		private void aboutMenu_Click(object sender, System.EventArgs e)
		{
			SplashScreen splash = new SplashScreen();
			// When the splash closes, splashClosed enables the database item if the splash found a
			// database.
			splash.Closed += new EventHandler(splashClosed);
			splash.Show(this);
		}

		private void removeSelectionMenu_Click(object sender, System.EventArgs e)
		{
			Selection[] sels = selectionsOf(geneList.SelectedItems);
			string[] names = new string[sels.Length];
			// Selections are removed by their Name, not their DisplayName.
			for (int i = 0; i < sels.Length; i++) names[i] = sels[i].Name;
			CommandObjectManager.getHandle().getSelectionTable().removeSelections(names);
		}

		private void renameMenu(object sender, System.EventArgs e)
		{
			Selection sel = currentSelection();
			if (sel == null) return;
			string name = askName("Rename Selection", sel.DisplayName);
			if (name == null) return;
			sel.DisplayName = name;
			// modifySelection tells the table's listeners about the new name, which refills the
			// Genes list.
			CommandObjectManager.getHandle().getSelectionTable().modifySelection(sel.Name);
		}

		private void renameExperimentMenu_Click(object sender, System.EventArgs e)
		{
			if (listView1.SelectedItems.Count==0)
				return;
			listView1.LabelEdit=true;
			// experimentRenamed turns label editing off again and unsubscribes itself once this
			// edit ends.
			listView1.AfterLabelEdit+=new LabelEditEventHandler(experimentRenamed);
			listView1.SelectedItems[0].BeginEdit();
		}

		private void deleteProjections_Click(object sender, System.EventArgs e)
		{
			System.Collections.ArrayList names = new System.Collections.ArrayList();
			// Several rows of one projection share its name; each name is removed once.
			foreach (ListViewItem item in listView2.SelectedItems)
				if (!names.Contains(item.Tag))
					names.Add(item.Tag);
			foreach (string name in names) {
				CommandObjectManager.getHandle().setMatrix(name, null);
				unlist(name);
			}
			// Re-applying the choice moves Data off a deleted projection and back to the loaded
			// matrix.
			useProjection(sender, e);
		}

		private void viewModelContextMenu_Click(object sender, System.EventArgs e)
		{
			menuItem60_Click(sender, e);
		}

		private void removeModelContextMenu_Click(object sender, System.EventArgs e)
		{
			widget.prob.EMModelCollection col = chosenModel();
			if (col == null)
				return;
			EMModelResult r = modelVisualiser.getSelectedResult();
			// Removing the template removes the whole collection; any other result is removed from
			// its collection alone.
			if (r == col.template)
				CommandObjectManager.getHandle().getProbModelCache().Remove(col);
			else
				CommandObjectManager.getHandle().getProbModelCache().Remove(col, r);
		}

		private void menuIrenameModelContextMenutem31_Click(object sender, System.EventArgs e)
		{
			widget.prob.EMModelCollection col = chosenModel();
			if (col == null)
				return;
			string name = askName("Rename Model", col.DisplayString);
			if (name == null)
				return;
			col.DisplayString = name;
			// The event makes the model views redraw with the new name.
			CommandObjectManager.getHandle().getProbModelCache().fireEvent();
		}

		private void generateClustersModelContextMenu_Click(object sender, System.EventArgs e)
		{
			menuItem20_Click(sender, e);
		}

		private void renameGraphContextMenu_Click(object sender, System.EventArgs e)
		{
			renameIn(graphList);
		}

		private void removeGraphContextMenu_Click(object sender, System.EventArgs e)
		{
			GraphDefinition g = chosen(graphList);
			if (g != null)
			{
				graphs.Remove(g);
				fillList(graphList, graphs);
			}
		}

		private void removeHierarchyContextMenu_Click(object sender, System.EventArgs e)
		{
			GraphDefinition g = chosen(hierarchyList);
			// Removing from the cache raises cacheChanged, which refills the hierarchy list.
			if (g != null)
				hierarchyCache.Remove((HierarchyDefinition)g);
		}

		private void renameHierarchyContextMenu_Click(object sender, System.EventArgs e)
		{
			renameIn(hierarchyList);
		}

		private void generateClustersHierarchyContextMenu_Click(object sender, System.EventArgs e)
		{
			HierarchyDefinition hd = (HierarchyDefinition)chosen(hierarchyList);
			if (hd == null || Data == null)
				return;
			// Cutting gives gene selections, so the hierarchy must have one leaf per loaded gene.
			if (hd.Order.Length != Data.NumberOfColumns)
			{
				message("Clusters come from a hierarchy of the genes");
				return;
			}
			int k = askNumber("Number of clusters", 2);
			// k must lie between 1 and the number of leaves; 0 is a cancelled prompt.
			if (k < 1 || k > hd.Order.Length)
				return;
			addSet(hd.Details + " " + k + " clusters", cutTree(hd, k));
		}

		private void viewLocationTreeContextMenu_Click(object sender, System.EventArgs e)
		{
			string species = (string)chosenItem(speciesList, "a species in the Genomes tab");
			if (species != null && Data != null)
				showFeatures(species);
		}

		private void removeLocationTreeContextMenu_Click(object sender, System.EventArgs e)
		{
			string species = (string)chosenItem(speciesList, "a species in the Genomes tab");
			CommandObjectManager.getHandle().getSpeciesLocationModel().removeSpecies(species);
		}

		private void renameLocationTreeContextMenu_Click(object sender, System.EventArgs e)
		{
			if (speciesList.SelectedItems.Count > 0)
				speciesList.SelectedItems[0].BeginEdit();
		}

		private void loadOntologyContextMenu_Click(object sender, System.EventArgs e)
		{
			loadOntologyMenu_Click(sender, e);
		}

		private void loadMasterOntologyContextMenu_Click(object sender, System.EventArgs e)
		{
			addOntologies(OBOReader.loadFromFile(SeqExpressDefaults.DefaultMasterOntologyDataFile, SeqExpressDefaults.DefaultMasterOntologyCacheFile));
		}

		private void statusBarClicked(object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e)
		{
			// The search runs from the newest process, so the latest one with a matching Id is
			// shown.
			for (int i = processes.Count - 1; i >= 0; i--)
				if (((ProcessState)processes[i]).Id.Equals(e.StatusBarPanel.Tag))
				{
					showMonitor((ProcessState)processes[i]);
					return;
				}
		}

		private void useProjectionsButton_CheckedChanged(object sender, System.EventArgs e)
		{
			listView1.Visible = !useProjectionsButton.Checked;
			listView2.Visible = useProjectionsButton.Checked;
			// Removing before adding keeps one subscription however often the button is toggled;
			// useProjection then applies the current state straight away.
			listView2.SelectedIndexChanged -= new EventHandler(useProjection);
			listView2.SelectedIndexChanged += new EventHandler(useProjection);
			useProjection(sender, e);
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Each button runs the same handler as its menu item; the projection button toggles
			// the check box, whose CheckedChanged handler does the switching.
			if(e.Button == toolBarCopySelected)
				copySelectionMenu_Click(sender, e);
			else if(e.Button == toolBarMerge)
				editMergeSelection_Click(sender, e);
			else if(e.Button == toolBarDistributions)
				viewDistributions_Click(sender, e);
			else if(e.Button == toolBarScatterPlot)
				menuItem24_Click(sender, e);
			else if(e.Button == toolBarHierarchy)
				viewHierarchy_Click(sender, e);
			else if(e.Button == toolBarParallel)
				parallelPlotsMenu_Click(sender, e);
			else if(e.Button == toolBarKmeans)
				menuItem5_Click(sender, e);
			else if(e.Button == toolBarSimilarity)
				DistanceMeasureMenu_Click(sender, e);
			else if(e.Button == toolBarFilter)
				filterMenu_Click(sender, e);
			else if(e.Button == toolBarConstrain)
				constraintMenu_Click(sender, e);
			else if(e.Button == toolBarTransform)
				configuremenuItem_Click(sender, e);
			else if(e.Button == toolBarProjection)
				useProjectionsButton.Checked = !useProjectionsButton.Checked;
		}
	}
}
