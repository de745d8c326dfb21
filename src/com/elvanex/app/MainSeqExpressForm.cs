/*
 * Builds the main MDI window's menus, toolbar, tabbed side lists and status bar, wiring their
 * events to handlers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;


namespace com.elvanex.app {
        public partial class MainSeqExpressForm : System.Windows.Forms.Form
        {
          /// <summary>
          /// Layout stays suspended until every control is configured, then resumes once at the
          /// end.
          /// </summary>
          private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.mainApplicationMenu = new System.Windows.Forms.MainMenu(this.components);
      this.fileMenu = new System.Windows.Forms.MenuItem();
      this.openMenu = new System.Windows.Forms.MenuItem();
      this.reopenMenu = new System.Windows.Forms.MenuItem();
      this.fileMenuSep2 = new System.Windows.Forms.MenuItem();
      this.importMenu = new System.Windows.Forms.MenuItem();
      this.openFileMenu = new System.Windows.Forms.MenuItem();
      this.importDalrizoMenu = new System.Windows.Forms.MenuItem();
      this.openDatabaseMenu = new System.Windows.Forms.MenuItem();
      this.fileMenuSep1 = new System.Windows.Forms.MenuItem();
      this.fileMenuSep3 = new System.Windows.Forms.MenuItem();
      this.saveMenu = new System.Windows.Forms.MenuItem();
      this.saveAsMenu = new System.Windows.Forms.MenuItem();
      this.fileMenuSep4 = new System.Windows.Forms.MenuItem();
      this.exportMenu = new System.Windows.Forms.MenuItem();
      this.fileMenuSep5 = new System.Windows.Forms.MenuItem();
      this.monitorMenu = new System.Windows.Forms.MenuItem();
      this.fileMenuSep6 = new System.Windows.Forms.MenuItem();
      this.updateMenu = new System.Windows.Forms.MenuItem();
      this.fileMenuSep7 = new System.Windows.Forms.MenuItem();
      this.closeMenu = new System.Windows.Forms.MenuItem();
      this.fileMenuSep8 = new System.Windows.Forms.MenuItem();
      this.exitMenu = new System.Windows.Forms.MenuItem();
      this.editMenu = new System.Windows.Forms.MenuItem();
      this.copySelectionMenu = new System.Windows.Forms.MenuItem();
      this.copyAllSelection = new System.Windows.Forms.MenuItem();
      this.editMenuSep1 = new System.Windows.Forms.MenuItem();
      this.mergeSelectionsMenu = new System.Windows.Forms.MenuItem();
      this.editMenuSep2 = new System.Windows.Forms.MenuItem();
      this.keywordMenu = new System.Windows.Forms.MenuItem();
      this.selectByFilterMenu = new System.Windows.Forms.MenuItem();
      this.selectProfileMenu = new System.Windows.Forms.MenuItem();
      this.DistanceMeasureMenu = new System.Windows.Forms.MenuItem();
      this.ontologyMenu = new System.Windows.Forms.MenuItem();
      this.menuItem43 = new System.Windows.Forms.MenuItem();
      this.editMappingsMenu = new System.Windows.Forms.MenuItem();
      this.menuItem46 = new System.Windows.Forms.MenuItem();
      this.loadSelectionsMenu = new System.Windows.Forms.MenuItem();
      this.menuItem19 = new System.Windows.Forms.MenuItem();
      this.menuItem30 = new System.Windows.Forms.MenuItem();
      this.loadOntologyMenu = new System.Windows.Forms.MenuItem();
      this.menuItem14 = new System.Windows.Forms.MenuItem();
      this.toolsMenu = new System.Windows.Forms.MenuItem();
      this.geneTableMenu = new System.Windows.Forms.MenuItem();
      this.EditSelectionMenu = new System.Windows.Forms.MenuItem();
      this.menuItem3 = new System.Windows.Forms.MenuItem();
      this.distributionsMenu = new System.Windows.Forms.MenuItem();
      this.scatterplotsMenu = new System.Windows.Forms.MenuItem();
      this.parallelPlotsMenu = new System.Windows.Forms.MenuItem();
      this.menuItem4 = new System.Windows.Forms.MenuItem();
      this.geneSpectrumMenu = new System.Windows.Forms.MenuItem();
      this.menuItem13 = new System.Windows.Forms.MenuItem();
      this.menuItem8 = new System.Windows.Forms.MenuItem();
      this.clusterPlotMenu = new System.Windows.Forms.MenuItem();
      this.menuItem41 = new System.Windows.Forms.MenuItem();
      this.menuItem36 = new System.Windows.Forms.MenuItem();
      this.hierarchyMenu = new System.Windows.Forms.MenuItem();
      this.menuItem5 = new System.Windows.Forms.MenuItem();
      this.menuItem6 = new System.Windows.Forms.MenuItem();
      this.menuItem62 = new System.Windows.Forms.MenuItem();
      this.viewFunctionTreeMapMenu = new System.Windows.Forms.MenuItem();
      this.viewFunctionListMenu = new System.Windows.Forms.MenuItem();
      this.viewFunctionGraphMenu = new System.Windows.Forms.MenuItem();
      this.menuItem7 = new System.Windows.Forms.MenuItem();
      this.menuItem60 = new System.Windows.Forms.MenuItem();
      this.menuItem29 = new System.Windows.Forms.MenuItem();
      this.menuItem2 = new System.Windows.Forms.MenuItem();
      this.mainClusterMenu = new System.Windows.Forms.MenuItem();
      this.menuItem48 = new System.Windows.Forms.MenuItem();
      this.gradientClusterMenu = new System.Windows.Forms.MenuItem();
      this.cosineClusterMenu = new System.Windows.Forms.MenuItem();
      this.menuItem52 = new System.Windows.Forms.MenuItem();
      this.menuItem55 = new System.Windows.Forms.MenuItem();
      this.eucClusterMenu = new System.Windows.Forms.MenuItem();
      this.manhattanDistanceMenu = new System.Windows.Forms.MenuItem();
      this.kmeansMenu = new System.Windows.Forms.MenuItem();
      this.menuItem50 = new System.Windows.Forms.MenuItem();
      this.significanceMenu = new System.Windows.Forms.MenuItem();
      this.menuItem58 = new System.Windows.Forms.MenuItem();
      this.menuItem15 = new System.Windows.Forms.MenuItem();
      this.menuItem27 = new System.Windows.Forms.MenuItem();
      this.menuItem49 = new System.Windows.Forms.MenuItem();
      this.emMenu = new System.Windows.Forms.MenuItem();
      this.menuItem17 = new System.Windows.Forms.MenuItem();
      this.refineMainMenu = new System.Windows.Forms.MenuItem();
      this.refineOntologyMenu = new System.Windows.Forms.MenuItem();
      this.genomeLocationMenu = new System.Windows.Forms.MenuItem();
      this.menuItem32 = new System.Windows.Forms.MenuItem();
      this.refineDistributionMenu = new System.Windows.Forms.MenuItem();
      this.validateClusterMenu = new System.Windows.Forms.MenuItem();
      this.cindexMenu = new System.Windows.Forms.MenuItem();
      this.menuItem59 = new System.Windows.Forms.MenuItem();
      this.menuItem18 = new System.Windows.Forms.MenuItem();
      this.discoverModelMenu = new System.Windows.Forms.MenuItem();
      this.menuItem9 = new System.Windows.Forms.MenuItem();
      this.menuItem44 = new System.Windows.Forms.MenuItem();
      this.fitModelDataMenu = new System.Windows.Forms.MenuItem();
      this.combineModelMenu = new System.Windows.Forms.MenuItem();
      this.menuItem38 = new System.Windows.Forms.MenuItem();
      this.menuItem20 = new System.Windows.Forms.MenuItem();
      this.menuItem37 = new System.Windows.Forms.MenuItem();
      this.menuItem34 = new System.Windows.Forms.MenuItem();
      this.menuItem35 = new System.Windows.Forms.MenuItem();
      this.menuItem45 = new System.Windows.Forms.MenuItem();
      this.eucMstMenu = new System.Windows.Forms.MenuItem();
      this.menuItem51 = new System.Windows.Forms.MenuItem();
      this.locationGraphMenu = new System.Windows.Forms.MenuItem();
      this.menuItem54 = new System.Windows.Forms.MenuItem();
      this.menuItem56 = new System.Windows.Forms.MenuItem();
      this.findHierarchiesMenu = new System.Windows.Forms.MenuItem();
      this.conceptMenu = new System.Windows.Forms.MenuItem();
      this.menuItem33 = new System.Windows.Forms.MenuItem();
      this.menuItem47 = new System.Windows.Forms.MenuItem();
      this.menuItem57 = new System.Windows.Forms.MenuItem();
      this.toolMenuSep1 = new System.Windows.Forms.MenuItem();
      this.pcaMenu = new System.Windows.Forms.MenuItem();
      this.svdMenu = new System.Windows.Forms.MenuItem();
      this.probAspectsMenu = new System.Windows.Forms.MenuItem();
      this.menuItem28 = new System.Windows.Forms.MenuItem();
      this.menuItem53 = new System.Windows.Forms.MenuItem();
      this.modelTransformMenu = new System.Windows.Forms.MenuItem();
      this.dataMenu = new System.Windows.Forms.MenuItem();
      this.filterMenu = new System.Windows.Forms.MenuItem();
      this.filterSelectionMenu = new System.Windows.Forms.MenuItem();
      this.includefilterSelectionMenu = new System.Windows.Forms.MenuItem();
      this.excludefilterSelectionMenu = new System.Windows.Forms.MenuItem();
      this.menuItem39 = new System.Windows.Forms.MenuItem();
      this.menuItem40 = new System.Windows.Forms.MenuItem();
      this.menuItem21 = new System.Windows.Forms.MenuItem();
      this.constraintMenu = new System.Windows.Forms.MenuItem();
      this.menuItem25 = new System.Windows.Forms.MenuItem();
      this.configuremenuItem = new System.Windows.Forms.MenuItem();
      this.windowsMenu = new System.Windows.Forms.MenuItem();
      this.menuItem10 = new System.Windows.Forms.MenuItem();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.menuItem12 = new System.Windows.Forms.MenuItem();
      this.helpMenu = new System.Windows.Forms.MenuItem();
      this.contentsMenu = new System.Windows.Forms.MenuItem();
      this.helpMenuSep = new System.Windows.Forms.MenuItem();
      this.aboutMenu = new System.Windows.Forms.MenuItem();
      this.statusBar1 = new System.Windows.Forms.StatusBar();
      this.mainpage = new System.Windows.Forms.TabPage();
      this.geneList = new System.Windows.Forms.ListView();
      this.treeColumn = new System.Windows.Forms.ColumnHeader();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.colColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.isInGeneListCol = new System.Windows.Forms.ColumnHeader();
      this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
      this.showSelectionsPopup = new System.Windows.Forms.ContextMenu();
      this.removeSelectedMenu = new System.Windows.Forms.MenuItem();
      this.menuItem23 = new System.Windows.Forms.MenuItem();
      this.tabMergeSelectedMenu = new System.Windows.Forms.MenuItem();
      this.menuItem16 = new System.Windows.Forms.MenuItem();
      this.menuItem11 = new System.Windows.Forms.MenuItem();
      this.menuItem22 = new System.Windows.Forms.MenuItem();
      this.menuItem24 = new System.Windows.Forms.MenuItem();
      this.useProjectionsButton = new System.Windows.Forms.CheckBox();
      this.listView1 = new System.Windows.Forms.ListView();
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.meanCol = new System.Windows.Forms.ColumnHeader();
      this.stdevCol = new System.Windows.Forms.ColumnHeader();
      this.maxCol = new System.Windows.Forms.ColumnHeader();
      this.minCol = new System.Windows.Forms.ColumnHeader();
      this.experimentContextMenu = new System.Windows.Forms.ContextMenu();
      this.renameExperimentMenu = new System.Windows.Forms.MenuItem();
      this.listView2 = new System.Windows.Forms.ListView();
      this.ProjectionColumn = new System.Windows.Forms.ColumnHeader();
      this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
      this.projectionPopupMenu = new System.Windows.Forms.ContextMenu();
      this.deleteProjections = new System.Windows.Forms.MenuItem();
      this.toolBar1 = new System.Windows.Forms.ToolBar();
      this.toolBarCopySelected = new System.Windows.Forms.ToolBarButton();
      this.toolBarMerge = new System.Windows.Forms.ToolBarButton();
      this.toolBarSeparator = new System.Windows.Forms.ToolBarButton();
      this.toolBarDistributions = new System.Windows.Forms.ToolBarButton();
      this.toolBarScatterPlot = new System.Windows.Forms.ToolBarButton();
      this.toolBarHierarchy = new System.Windows.Forms.ToolBarButton();
      this.toolBarParallel = new System.Windows.Forms.ToolBarButton();
      this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
      this.toolBarProjection = new System.Windows.Forms.ToolBarButton();
      this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
      this.toolBarKmeans = new System.Windows.Forms.ToolBarButton();
      this.toolBarSimilarity = new System.Windows.Forms.ToolBarButton();
      this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
      this.toolBarFilter = new System.Windows.Forms.ToolBarButton();
      this.toolBarConstrain = new System.Windows.Forms.ToolBarButton();
      this.toolBarTransform = new System.Windows.Forms.ToolBarButton();
      this.helpProvider1 = new System.Windows.Forms.HelpProvider();
      this.mainLeftPanel = new System.Windows.Forms.Panel();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.genePage = new System.Windows.Forms.TabPage();
      this.experimentPage = new System.Windows.Forms.TabPage();
      this.modelPage = new System.Windows.Forms.TabPage();
      this.graphPage = new System.Windows.Forms.TabPage();
      this.ontologyPage = new System.Windows.Forms.TabPage();
      this.locationPage = new System.Windows.Forms.TabPage();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.modelContextMenu = new System.Windows.Forms.ContextMenu();
      this.viewModelContextMenu = new System.Windows.Forms.MenuItem();
      this.menuItem31 = new System.Windows.Forms.MenuItem();
      this.removeModelContextMenu = new System.Windows.Forms.MenuItem();
      this.menuIrenameModelContextMenutem31 = new System.Windows.Forms.MenuItem();
      this.menuItem42 = new System.Windows.Forms.MenuItem();
      this.generateClustersModelContextMenu = new System.Windows.Forms.MenuItem();
      this.graphTableContextMenu = new System.Windows.Forms.ContextMenu();
      this.renameGraphContextMenu = new System.Windows.Forms.MenuItem();
      this.removeGraphContextMenu = new System.Windows.Forms.MenuItem();
      this.menuItem26 = new System.Windows.Forms.MenuItem();
      this.generateClustersContextMenu = new System.Windows.Forms.MenuItem();
      this.hierarchyContextMenu = new System.Windows.Forms.ContextMenu();
      this.removeHierarchyContextMenu = new System.Windows.Forms.MenuItem();
      this.renameHierarchyContextMenu = new System.Windows.Forms.MenuItem();
      this.menuItem61 = new System.Windows.Forms.MenuItem();
      this.generateClustersHierarchyContextMenu = new System.Windows.Forms.MenuItem();
      this.locationContextMenu = new System.Windows.Forms.ContextMenu();
      this.loadLocationConextMenu = new System.Windows.Forms.MenuItem();
      this.locationTreeContextMenu = new System.Windows.Forms.ContextMenu();
      this.viewLocationTreeContextMenu = new System.Windows.Forms.MenuItem();
      this.menuItem63 = new System.Windows.Forms.MenuItem();
      this.removeLocationTreeContextMenu = new System.Windows.Forms.MenuItem();
      this.renameLocationTreeContextMenu = new System.Windows.Forms.MenuItem();
      this.functionContextMenu = new System.Windows.Forms.ContextMenu();
      this.loadOntologyContextMenu = new System.Windows.Forms.MenuItem();
      this.menuItem66 = new System.Windows.Forms.MenuItem();
      this.loadMasterOntologyContextMenu = new System.Windows.Forms.MenuItem();
      this.menuItem64 = new System.Windows.Forms.MenuItem();
      this.mainLeftPanel.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.genePage.SuspendLayout();
      this.experimentPage.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainApplicationMenu
      // 
      this.mainApplicationMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.fileMenu,
                                                                                         this.editMenu,
                                                                                         this.toolsMenu,
                                                                                         this.menuItem2,
                                                                                         this.dataMenu,
                                                                                         this.windowsMenu,
                                                                                         this.helpMenu});
      // 
      // fileMenu
      // 
      this.fileMenu.Index = 0;
      this.fileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                              this.openMenu,
                                                                              this.reopenMenu,
                                                                              this.fileMenuSep2,
                                                                              this.importMenu,
                                                                              this.fileMenuSep3,
                                                                              this.saveMenu,
                                                                              this.saveAsMenu,
                                                                              this.fileMenuSep4,
                                                                              this.exportMenu,
                                                                              this.fileMenuSep5,
                                                                              this.monitorMenu,
                                                                              this.fileMenuSep6,
                                                                              this.updateMenu,
                                                                              this.fileMenuSep7,
                                                                              this.closeMenu,
                                                                              this.fileMenuSep8,
                                                                              this.exitMenu});
      this.fileMenu.Text = "File";
      // 
      // openMenu
      // 
      this.openMenu.Index = 0;
      this.openMenu.Text = "Open";
      this.openMenu.Click += new System.EventHandler(this.openMenu_Click);
      // 
      // reopenMenu
      // 
      this.reopenMenu.Index = 1;
      this.reopenMenu.Text = "Reopen";
      // 
      // fileMenuSep2
      // 
      this.fileMenuSep2.Index = 2;
      this.fileMenuSep2.Text = "-";
      // 
      // importMenu
      // 
      this.importMenu.Index = 3;
      this.importMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                this.openFileMenu,
                                                                                this.importDalrizoMenu,
                                                                                this.openDatabaseMenu,
                                                                                this.fileMenuSep1});
      this.importMenu.Text = "Import";
      // 
      // openFileMenu
      // 
      this.openFileMenu.Index = 0;
      this.openFileMenu.Text = "Open Text  File";
      this.openFileMenu.Click += new System.EventHandler(this.openFileMenu_Click);
      // 
      // importDalrizoMenu
      // 
      this.importDalrizoMenu.Index = 1;
      this.importDalrizoMenu.Text = "Open Zensaro File";
      this.importDalrizoMenu.Click += new System.EventHandler(this.importDalrizoMenu_Click);
      // 
      // openDatabaseMenu
      // 
      this.openDatabaseMenu.Index = 2;
      this.openDatabaseMenu.Text = "Open Database";
      this.openDatabaseMenu.Click += new System.EventHandler(this.openDatabaseMenu_Click);
      // 
      // fileMenuSep1
      // 
      this.fileMenuSep1.Index = 3;
      this.fileMenuSep1.Text = "-";
      // 
      // fileMenuSep3
      // 
      this.fileMenuSep3.Index = 4;
      this.fileMenuSep3.Text = "-";
      // 
      // saveMenu
      // 
      this.saveMenu.Index = 5;
      this.saveMenu.Text = "Save";
      this.saveMenu.Click += new System.EventHandler(this.saveMenu_Click);
      // 
      // saveAsMenu
      // 
      this.saveAsMenu.Enabled = false;
      this.saveAsMenu.Index = 6;
      this.saveAsMenu.Text = "Save As...";
      this.saveAsMenu.Click += new System.EventHandler(this.saveAsMenu_Click);
      // 
      // fileMenuSep4
      // 
      this.fileMenuSep4.Index = 7;
      this.fileMenuSep4.Text = "-";
      // 
      // exportMenu
      // 
      this.exportMenu.Enabled = false;
      this.exportMenu.Index = 8;
      this.exportMenu.Text = "Export...";
      this.exportMenu.Click += new System.EventHandler(this.exportMenu_Click);
      // 
      // fileMenuSep5
      // 
      this.fileMenuSep5.Index = 9;
      this.fileMenuSep5.Text = "-";
      // 
      // monitorMenu
      // 
      this.monitorMenu.Index = 10;
      this.monitorMenu.Text = "Monitor...";
      this.monitorMenu.Click += new System.EventHandler(this.monitorMenu_Click);
      // 
      // fileMenuSep6
      // 
      this.fileMenuSep6.Index = 11;
      this.fileMenuSep6.Text = "-";
      // 
      // updateMenu
      // 
      this.updateMenu.Checked = true;
      this.updateMenu.Index = 12;
      this.updateMenu.Text = "Check for Updates";
      this.updateMenu.Click += new System.EventHandler(this.updateMenu_Click);
      // 
      // fileMenuSep7
      // 
      this.fileMenuSep7.Index = 13;
      this.fileMenuSep7.Text = "-";
      // 
      // closeMenu
      // 
      this.closeMenu.Index = 14;
      this.closeMenu.Text = "Close";
      this.closeMenu.Click += new System.EventHandler(this.closeMenu_Click);
      // 
      // fileMenuSep8
      // 
      this.fileMenuSep8.Index = 15;
      this.fileMenuSep8.Text = "-";
      // 
      // exitMenu
      // 
      this.exitMenu.Index = 16;
      this.exitMenu.Text = "Exit";
      this.exitMenu.Click += new System.EventHandler(this.fileExit_Click);
      // 
      // editMenu
      // 
      this.editMenu.Index = 1;
      this.editMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                             this.copySelectionMenu,
                                                                             this.copyAllSelection,
                                                                             this.editMenuSep1,
                                                                             this.mergeSelectionsMenu,
                                                                             this.editMenuSep2,
                                                                             this.keywordMenu,
                                                                             this.selectByFilterMenu,
                                                                             this.selectProfileMenu,
                                                                             this.DistanceMeasureMenu,
                                                                             this.ontologyMenu,
                                                                             this.menuItem64,
                                                                             this.menuItem43,
                                                                             this.editMappingsMenu,
                                                                             this.menuItem46,
                                                                             this.loadSelectionsMenu,
                                                                             this.menuItem19,
                                                                             this.menuItem30,
                                                                             this.loadOntologyMenu,
                                                                             this.menuItem14});
      this.editMenu.Text = "Edit";
      // 
      // copySelectionMenu
      // 
      this.copySelectionMenu.Index = 0;
      this.copySelectionMenu.Text = "Copy Selected";
      this.copySelectionMenu.Click += new System.EventHandler(this.copySelectionMenu_Click);
      // 
      // copyAllSelection
      // 
      this.copyAllSelection.Index = 1;
      this.copyAllSelection.Text = "Copy All";
      this.copyAllSelection.Click += new System.EventHandler(this.copyAllSelection_Click);
      // 
      // editMenuSep1
      // 
      this.editMenuSep1.Index = 2;
      this.editMenuSep1.Text = "-";
      // 
      // mergeSelectionsMenu
      // 
      this.mergeSelectionsMenu.Index = 3;
      this.mergeSelectionsMenu.Text = "Merge Selections...";
      this.mergeSelectionsMenu.Click += new System.EventHandler(this.editMergeSelection_Click);
      // 
      // editMenuSep2
      // 
      this.editMenuSep2.Index = 4;
      this.editMenuSep2.Text = "-";
      // 
      // keywordMenu
      // 
      this.keywordMenu.Index = 5;
      this.keywordMenu.Text = "Search by Keyword...";
      this.keywordMenu.Click += new System.EventHandler(this.keywordMenu_Click);
      // 
      // selectByFilterMenu
      // 
      this.selectByFilterMenu.Index = 6;
      this.selectByFilterMenu.Text = "Search by Filter...";
      this.selectByFilterMenu.Click += new System.EventHandler(this.selectByFilterMenu_Click);
      // 
      // selectProfileMenu
      // 
      this.selectProfileMenu.Enabled = false;
      this.selectProfileMenu.Index = 7;
      this.selectProfileMenu.Text = "Search by Profile...";
      // 
      // DistanceMeasureMenu
      // 
      this.DistanceMeasureMenu.Index = 8;
      this.DistanceMeasureMenu.Text = "Search by Similarity...";
      this.DistanceMeasureMenu.Click += new System.EventHandler(this.DistanceMeasureMenu_Click);
      // 
      // ontologyMenu
      // 
      this.ontologyMenu.Enabled = false;
      this.ontologyMenu.Index = 9;
      this.ontologyMenu.Text = "Search by Ontology...";
      this.ontologyMenu.Click += new System.EventHandler(this.ontologyMenu_Click);
      // 
      // menuItem43
      // 
      this.menuItem43.Index = 11;
      this.menuItem43.Text = "-";
      // 
      // editMappingsMenu
      // 
      this.editMappingsMenu.Index = 12;
      this.editMappingsMenu.Text = "Annotations";
      // 
      // menuItem46
      // 
      this.menuItem46.Index = 13;
      this.menuItem46.Text = "-";
      // 
      // loadSelectionsMenu
      // 
      this.loadSelectionsMenu.Index = 14;
      this.loadSelectionsMenu.Text = "Load Selections...";
      this.loadSelectionsMenu.Click += new System.EventHandler(this.loadSelectionsMenu_Click);
      // 
      // menuItem19
      // 
      this.menuItem19.Enabled = false;
      this.menuItem19.Index = 15;
      this.menuItem19.Text = "Load Models...";
      // 
      // menuItem30
      // 
      this.menuItem30.Enabled = false;
      this.menuItem30.Index = 16;
      this.menuItem30.Text = "Load Graphs...";
      // 
      // loadOntologyMenu
      // 
      this.loadOntologyMenu.Enabled = false;
      this.loadOntologyMenu.Index = 17;
      this.loadOntologyMenu.Text = "Load Ontologies...";
      this.loadOntologyMenu.Click += new System.EventHandler(this.loadOntologyMenu_Click);
      // 
      // menuItem14
      // 
      this.menuItem14.Index = 18;
      this.menuItem14.Text = "Load Locations...";
      this.menuItem14.Click += new System.EventHandler(this.loadLocationConextMenu_Click);
      // 
      // toolsMenu
      // 
      this.toolsMenu.Index = 2;
      this.toolsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                              this.geneTableMenu,
                                                                              this.EditSelectionMenu,
                                                                              this.menuItem3,
                                                                              this.distributionsMenu,
                                                                              this.scatterplotsMenu,
                                                                              this.parallelPlotsMenu,
                                                                              this.menuItem4,
                                                                              this.geneSpectrumMenu,
                                                                              this.menuItem13,
                                                                              this.menuItem8,
                                                                              this.clusterPlotMenu,
                                                                              this.menuItem41,
                                                                              this.menuItem36,
                                                                              this.hierarchyMenu,
                                                                              this.menuItem5,
                                                                              this.menuItem6,
                                                                              this.menuItem62,
                                                                              this.viewFunctionTreeMapMenu,
                                                                              this.viewFunctionListMenu,
                                                                              this.viewFunctionGraphMenu,
                                                                              this.menuItem7,
                                                                              this.menuItem60,
                                                                              this.menuItem29});
      this.toolsMenu.Text = "View";
      this.toolsMenu.Popup += new System.EventHandler(this.menuItem2_Click);
      // 
      // geneTableMenu
      // 
      this.geneTableMenu.Index = 0;
      this.geneTableMenu.Text = "Gene Table";
      this.geneTableMenu.Click += new System.EventHandler(this.geneTableMenu_Click);
      // 
      // EditSelectionMenu
      // 
      this.EditSelectionMenu.Index = 1;
      this.EditSelectionMenu.Text = "Gene List Editor...";
      this.EditSelectionMenu.Click += new System.EventHandler(this.EditSelectionMenu_Click);
      // 
      // menuItem3
      // 
      this.menuItem3.Index = 2;
      this.menuItem3.Text = "-";
      // 
      // distributionsMenu
      // 
      this.distributionsMenu.Index = 3;
      this.distributionsMenu.Text = "Distributions...";
      this.distributionsMenu.Click += new System.EventHandler(this.viewDistributions_Click);
      // 
      // scatterplotsMenu
      // 
      this.scatterplotsMenu.Index = 4;
      this.scatterplotsMenu.Text = "Scatter Plots...";
      this.scatterplotsMenu.Click += new System.EventHandler(this.menuItem24_Click);
      // 
      // parallelPlotsMenu
      // 
      this.parallelPlotsMenu.Enabled = false;
      this.parallelPlotsMenu.Index = 5;
      this.parallelPlotsMenu.Text = "Parallel Plots...";
      this.parallelPlotsMenu.Click += new System.EventHandler(this.parallelPlotsMenu_Click);
      // 
      // menuItem4
      // 
      this.menuItem4.Index = 6;
      this.menuItem4.Text = "-";
      // 
      // geneSpectrumMenu
      // 
      this.geneSpectrumMenu.Index = 7;
      this.geneSpectrumMenu.Text = "Gene Spectrum...";
      this.geneSpectrumMenu.Click += new System.EventHandler(this.geneSpectrumMenu_Click);
      // 
      // menuItem13
      // 
      this.menuItem13.Index = 8;
      this.menuItem13.Text = "Gene Cloud...";
      this.menuItem13.Click += new System.EventHandler(this.geneCloudMenu_Click);
      // 
      // menuItem8
      // 
      this.menuItem8.Index = 9;
      this.menuItem8.Text = "-";
      // 
      // clusterPlotMenu
      // 
      this.clusterPlotMenu.Index = 10;
      this.clusterPlotMenu.Text = "Cluster Analyser";
      this.clusterPlotMenu.Click += new System.EventHandler(this.clusterPlotMenu_Click);
      // 
      // menuItem41
      // 
      this.menuItem41.Index = 11;
      this.menuItem41.Text = "Cluster Comparer";
      this.menuItem41.Click += new System.EventHandler(this.menuItem41_Click);
      // 
      // menuItem36
      // 
      this.menuItem36.Index = 12;
      this.menuItem36.Text = "-";
      // 
      // hierarchyMenu
      // 
      this.hierarchyMenu.Index = 13;
      this.hierarchyMenu.Text = "Experiment Hierarchy";
      this.hierarchyMenu.Click += new System.EventHandler(this.viewHierarchy_Click);
      // 
      // menuItem5
      // 
      this.menuItem5.Index = 14;
      this.menuItem5.Text = "-";
      // 
      // menuItem6
      // 
      this.menuItem6.Index = 15;
      this.menuItem6.Text = "Genome Features...";
      this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
      // 
      // menuItem62
      // 
      this.menuItem62.Index = 16;
      this.menuItem62.Text = "-";
      // 
      // viewFunctionTreeMapMenu
      // 
      this.viewFunctionTreeMapMenu.Index = 17;
      this.viewFunctionTreeMapMenu.Text = "Function Tree Map";
      this.viewFunctionTreeMapMenu.Click += new System.EventHandler(this.viewFunctionTreeMapMenu_Click);
      // 
      // viewFunctionListMenu
      // 
      this.viewFunctionListMenu.Index = 18;
      this.viewFunctionListMenu.Text = "Function List";
      this.viewFunctionListMenu.Click += new System.EventHandler(this.viewFunctionListMenu_Click);
      // 
      // viewFunctionGraphMenu
      // 
      this.viewFunctionGraphMenu.Index = 19;
      this.viewFunctionGraphMenu.Text = "Function Graph";
      this.viewFunctionGraphMenu.Click += new System.EventHandler(this.viewFunctionGraphMenu_Click);
      // 
      // menuItem7
      // 
      this.menuItem7.Index = 20;
      this.menuItem7.Text = "-";
      // 
      // menuItem60
      // 
      this.menuItem60.Index = 21;
      this.menuItem60.Text = "View Model...";
      this.menuItem60.Click += new System.EventHandler(this.menuItem60_Click);
      // 
      // menuItem29
      // 
      this.menuItem29.Index = 22;
      this.menuItem29.Text = "View Hierarchy...";
      this.menuItem29.Click += new System.EventHandler(this.menuItem29_Click);
      // 
      // menuItem2
      // 
      this.menuItem2.Index = 3;
      this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                               this.mainClusterMenu,
                                                                               this.refineMainMenu,
                                                                               this.validateClusterMenu,
                                                                               this.menuItem59,
                                                                               this.menuItem18,
                                                                               this.menuItem45,
                                                                               this.findHierarchiesMenu,
                                                                               this.toolMenuSep1,
                                                                               this.pcaMenu});
      this.menuItem2.Text = "Tools";
      // 
      // mainClusterMenu
      // 
      this.mainClusterMenu.Index = 0;
      this.mainClusterMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.menuItem48,
                                                                                     this.menuItem27,
                                                                                     this.menuItem49});
      this.mainClusterMenu.Text = "Clusters";
      // 
      // menuItem48
      // 
      this.menuItem48.Index = 0;
      this.menuItem48.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                this.gradientClusterMenu,
                                                                                this.cosineClusterMenu,
                                                                                this.menuItem52,
                                                                                this.menuItem55,
                                                                                this.eucClusterMenu,
                                                                                this.manhattanDistanceMenu,
                                                                                this.kmeansMenu,
                                                                                this.menuItem50,
                                                                                this.significanceMenu,
                                                                                this.menuItem58,
                                                                                this.menuItem15});
      this.menuItem48.Text = "Using Distance Measures";
      // 
      // gradientClusterMenu
      // 
      this.gradientClusterMenu.Index = 0;
      this.gradientClusterMenu.Text = "By gradient distance (order dependent slope change)";
      this.gradientClusterMenu.Click += new System.EventHandler(this.gradientClusterMenu_Click);
      // 
      // cosineClusterMenu
      // 
      this.cosineClusterMenu.Index = 1;
      this.cosineClusterMenu.Text = "By cosine distance (normalised shape change)";
      this.cosineClusterMenu.Click += new System.EventHandler(this.cosineClusterMenu_Click);
      // 
      // menuItem52
      // 
      this.menuItem52.Index = 2;
      this.menuItem52.Text = "By pearson distance (shape change)";
      this.menuItem52.Click += new System.EventHandler(this.menuItem52_Click);
      // 
      // menuItem55
      // 
      this.menuItem55.Index = 3;
      this.menuItem55.Text = "-";
      // 
      // eucClusterMenu
      // 
      this.eucClusterMenu.Index = 4;
      this.eucClusterMenu.Text = "By eucledian distance (similiar values)";
      this.eucClusterMenu.Click += new System.EventHandler(this.eucClusterMenu_Click);
      // 
      // manhattanDistanceMenu
      // 
      this.manhattanDistanceMenu.Index = 5;
      this.manhattanDistanceMenu.Text = "By manhattan distance (similarity change)";
      this.manhattanDistanceMenu.Click += new System.EventHandler(this.manhattanDistanceMenu_Click);
      // 
      // kmeansMenu
      // 
      this.kmeansMenu.Index = 6;
      this.kmeansMenu.Text = "KMeans...";
      this.kmeansMenu.Click += new System.EventHandler(this.menuItem5_Click);
      // 
      // menuItem50
      // 
      this.menuItem50.Index = 7;
      this.menuItem50.Text = "-";
      // 
      // significanceMenu
      // 
      this.significanceMenu.Index = 8;
      this.significanceMenu.Text = "By significance (highly expressed peaks)";
      this.significanceMenu.Click += new System.EventHandler(this.ontologyFindMenu_Click);
      // 
      // menuItem58
      // 
      this.menuItem58.Index = 9;
      this.menuItem58.Text = "-";
      // 
      // menuItem15
      // 
      this.menuItem15.Enabled = false;
      this.menuItem15.Index = 10;
      this.menuItem15.Text = "By Location";
      this.menuItem15.Click += new System.EventHandler(this.menuItem15_Click);
      // 
      // menuItem27
      // 
      this.menuItem27.Index = 1;
      this.menuItem27.Text = "-";
      // 
      // menuItem49
      // 
      this.menuItem49.Index = 2;
      this.menuItem49.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                this.emMenu,
                                                                                this.menuItem17});
      this.menuItem49.Text = "Using Heuristics";
      // 
      // emMenu
      // 
      this.emMenu.Enabled = false;
      this.emMenu.Index = 0;
      this.emMenu.Text = "By subdistributions...";
      this.emMenu.Click += new System.EventHandler(this.emMenu_Click);
      // 
      // menuItem17
      // 
      this.menuItem17.Index = 1;
      this.menuItem17.Text = "Use location and expression profiles";
      this.menuItem17.Click += new System.EventHandler(this.menuItem17_Click);
      // 
      // refineMainMenu
      // 
      this.refineMainMenu.Index = 1;
      this.refineMainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.refineOntologyMenu,
                                                                                    this.genomeLocationMenu,
                                                                                    this.menuItem32,
                                                                                    this.refineDistributionMenu});
      this.refineMainMenu.Text = "Refine Clusters";
      // 
      // refineOntologyMenu
      // 
      this.refineOntologyMenu.Index = 0;
      this.refineOntologyMenu.Text = "By Ontology Terms...";
      this.refineOntologyMenu.Click += new System.EventHandler(this.refineOntologyMenu_Click);
      // 
      // genomeLocationMenu
      // 
      this.genomeLocationMenu.Enabled = false;
      this.genomeLocationMenu.Index = 1;
      this.genomeLocationMenu.Text = "By Genome Location...";
      // 
      // menuItem32
      // 
      this.menuItem32.Index = 2;
      this.menuItem32.Text = "-";
      // 
      // refineDistributionMenu
      // 
      this.refineDistributionMenu.Index = 3;
      this.refineDistributionMenu.Text = "By Model...";
      this.refineDistributionMenu.Click += new System.EventHandler(this.refineDistributionMenu_Click);
      // 
      // validateClusterMenu
      // 
      this.validateClusterMenu.Index = 2;
      this.validateClusterMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.cindexMenu});
      this.validateClusterMenu.Text = "Validate Clusters";
      // 
      // cindexMenu
      // 
      this.cindexMenu.Index = 0;
      this.cindexMenu.Text = "Calculate C-Index";
      this.cindexMenu.Click += new System.EventHandler(this.cindexMenu_Click);
      // 
      // menuItem59
      // 
      this.menuItem59.Index = 3;
      this.menuItem59.Text = "-";
      // 
      // menuItem18
      // 
      this.menuItem18.Index = 4;
      this.menuItem18.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                this.discoverModelMenu,
                                                                                this.menuItem9,
                                                                                this.menuItem44,
                                                                                this.fitModelDataMenu,
                                                                                this.combineModelMenu,
                                                                                this.menuItem38,
                                                                                this.menuItem20,
                                                                                this.menuItem37,
                                                                                this.menuItem34,
                                                                                this.menuItem35});
      this.menuItem18.Text = "Models";
      // 
      // discoverModelMenu
      // 
      this.discoverModelMenu.Index = 0;
      this.discoverModelMenu.Text = "Generate Model...";
      this.discoverModelMenu.Click += new System.EventHandler(this.discoverModelMenu_Click);
      // 
      // menuItem9
      // 
      this.menuItem9.Index = 1;
      this.menuItem9.Text = "Refine Cluster...";
      // 
      // menuItem44
      // 
      this.menuItem44.Index = 2;
      this.menuItem44.Text = "-";
      // 
      // fitModelDataMenu
      // 
      this.fitModelDataMenu.Index = 3;
      this.fitModelDataMenu.Text = "Fit Data...";
      this.fitModelDataMenu.Click += new System.EventHandler(this.fitModelDataMenu_Click);
      // 
      // combineModelMenu
      // 
      this.combineModelMenu.Enabled = false;
      this.combineModelMenu.Index = 4;
      this.combineModelMenu.Text = "Combine Models...";
      // 
      // menuItem38
      // 
      this.menuItem38.Index = 5;
      this.menuItem38.Text = "-";
      // 
      // menuItem20
      // 
      this.menuItem20.Index = 6;
      this.menuItem20.Text = "Generate Clusters...";
      this.menuItem20.Click += new System.EventHandler(this.menuItem20_Click);
      // 
      // menuItem37
      // 
      this.menuItem37.Index = 7;
      this.menuItem37.Text = "-";
      // 
      // menuItem34
      // 
      this.menuItem34.Index = 8;
      this.menuItem34.Text = "Import Model(s)...";
      // 
      // menuItem35
      // 
      this.menuItem35.Index = 9;
      this.menuItem35.Text = "Export Model(s)...";
      // 
      // menuItem45
      // 
      this.menuItem45.Index = 5;
      this.menuItem45.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                this.eucMstMenu,
                                                                                this.menuItem51,
                                                                                this.locationGraphMenu,
                                                                                this.menuItem54,
                                                                                this.menuItem56});
      this.menuItem45.Text = "Graphs";
      // 
      // eucMstMenu
      // 
      this.eucMstMenu.Index = 0;
      this.eucMstMenu.Text = "Minimal Spanning Tree";
      this.eucMstMenu.Click += new System.EventHandler(this.eucMstMenu_Click);
      // 
      // menuItem51
      // 
      this.menuItem51.Index = 1;
      this.menuItem51.Text = "Ontology Graph";
      this.menuItem51.Click += new System.EventHandler(this.menuItem51_Click);
      // 
      // locationGraphMenu
      // 
      this.locationGraphMenu.Index = 2;
      this.locationGraphMenu.Text = "Location Graph";
      this.locationGraphMenu.Click += new System.EventHandler(this.locationGraphMenu_Click);
      // 
      // menuItem54
      // 
      this.menuItem54.Index = 3;
      this.menuItem54.Text = "-";
      // 
      // menuItem56
      // 
      this.menuItem56.Index = 4;
      this.menuItem56.Text = "Generate Clusters";
      this.menuItem56.Click += new System.EventHandler(this.generateClustersContextMenu_Click);
      // 
      // findHierarchiesMenu
      // 
      this.findHierarchiesMenu.Index = 6;
      this.findHierarchiesMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.conceptMenu,
                                                                                         this.menuItem33,
                                                                                         this.menuItem47,
                                                                                         this.menuItem57});
      this.findHierarchiesMenu.Text = "Hierarchies";
      // 
      // conceptMenu
      // 
      this.conceptMenu.Index = 0;
      this.conceptMenu.Text = "Discover by semi-discrete decomposition (bumps)";
      this.conceptMenu.Click += new System.EventHandler(this.conceptMenu_Click);
      // 
      // menuItem33
      // 
      this.menuItem33.Index = 1;
      this.menuItem33.Text = "Discover by hierarchical analysis ";
      this.menuItem33.Click += new System.EventHandler(this.menuItem33_Click);
      // 
      // menuItem47
      // 
      this.menuItem47.Index = 2;
      this.menuItem47.Text = "-";
      // 
      // menuItem57
      // 
      this.menuItem57.Index = 3;
      this.menuItem57.Text = "Generate Clusters";
      this.menuItem57.Click += new System.EventHandler(this.generateClustersHierarchyContextMenu_Click);
      // 
      // toolMenuSep1
      // 
      this.toolMenuSep1.Index = 7;
      this.toolMenuSep1.Text = "-";
      // 
      // pcaMenu
      // 
      this.pcaMenu.Index = 8;
      this.pcaMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                             this.svdMenu,
                                                                             this.probAspectsMenu,
                                                                             this.menuItem28,
                                                                             this.menuItem53,
                                                                             this.modelTransformMenu});
      this.pcaMenu.Text = "Find Concepts";
      // 
      // svdMenu
      // 
      this.svdMenu.Index = 0;
      this.svdMenu.Text = "Co-variance concepts (centered)";
      this.svdMenu.Click += new System.EventHandler(this.svdMenu_Click);
      // 
      // probAspectsMenu
      // 
      this.probAspectsMenu.Index = 1;
      this.probAspectsMenu.Text = "Co-occurance concepts";
      this.probAspectsMenu.Click += new System.EventHandler(this.probAspectsMenu_Click);
      // 
      // menuItem28
      // 
      this.menuItem28.Index = 2;
      this.menuItem28.Text = "Co-variance concepts (uncentered)";
      this.menuItem28.Click += new System.EventHandler(this.pcaMenuClick);
      // 
      // menuItem53
      // 
      this.menuItem53.Index = 3;
      this.menuItem53.Text = "-";
      // 
      // modelTransformMenu
      // 
      this.modelTransformMenu.Index = 4;
      this.modelTransformMenu.Text = "Cluster transformed";
      this.modelTransformMenu.Click += new System.EventHandler(this.modelTransformMenu_Click);
      // 
      // dataMenu
      // 
      this.dataMenu.Index = 4;
      this.dataMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                              this.filterMenu,
                                                                              this.filterSelectionMenu,
                                                                              this.menuItem21,
                                                                              this.constraintMenu,
                                                                              this.menuItem25,
                                                                              this.configuremenuItem});
      this.dataMenu.Text = "Data";
      // 
      // filterMenu
      // 
      this.filterMenu.Index = 0;
      this.filterMenu.Text = "Filter By Value...";
      this.filterMenu.Click += new System.EventHandler(this.filterMenu_Click);
      // 
      // filterSelectionMenu
      // 
      this.filterSelectionMenu.Enabled = false;
      this.filterSelectionMenu.Index = 1;
      this.filterSelectionMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.includefilterSelectionMenu,
                                                                                         this.excludefilterSelectionMenu,
                                                                                         this.menuItem39,
                                                                                         this.menuItem40});
      this.filterSelectionMenu.Text = "Filter By Selection...";
      // 
      // includefilterSelectionMenu
      // 
      this.includefilterSelectionMenu.Index = 0;
      this.includefilterSelectionMenu.Text = "Include genes in current selection";
      this.includefilterSelectionMenu.Click += new System.EventHandler(this.filterSelectionMenu_Click);
      // 
      // excludefilterSelectionMenu
      // 
      this.excludefilterSelectionMenu.Index = 1;
      this.excludefilterSelectionMenu.Text = "Exclude genes in current selection";
      this.excludefilterSelectionMenu.Click += new System.EventHandler(this.excludefilterSelectionMenu_Click);
      // 
      // menuItem39
      // 
      this.menuItem39.Index = 2;
      this.menuItem39.Text = "-";
      // 
      // menuItem40
      // 
      this.menuItem40.Index = 3;
      this.menuItem40.Text = "Include ALL genes";
      this.menuItem40.Click += new System.EventHandler(this.resetFilterSelectionMenu_Click);
      // 
      // menuItem21
      // 
      this.menuItem21.Index = 2;
      this.menuItem21.Text = "-";
      // 
      // constraintMenu
      // 
      this.constraintMenu.Index = 3;
      this.constraintMenu.Text = "Constrain...";
      this.constraintMenu.Click += new System.EventHandler(this.constraintMenu_Click);
      // 
      // menuItem25
      // 
      this.menuItem25.Index = 4;
      this.menuItem25.Text = "-";
      // 
      // configuremenuItem
      // 
      this.configuremenuItem.Index = 5;
      this.configuremenuItem.Text = "Transform...";
      this.configuremenuItem.Click += new System.EventHandler(this.configuremenuItem_Click);
      // 
      // windowsMenu
      // 
      this.windowsMenu.Index = 5;
      this.windowsMenu.MdiList = true;
      this.windowsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                 this.menuItem10,
                                                                                 this.menuItem1,
                                                                                 this.menuItem12});
      this.windowsMenu.Text = "&Window";
      // 
      // menuItem10
      // 
      this.menuItem10.Index = 0;
      this.menuItem10.Text = "Cascade";
      this.menuItem10.Click += new System.EventHandler(this.CascadeWindows_Click);
      // 
      // menuItem1
      // 
      this.menuItem1.Index = 1;
      this.menuItem1.Text = "Horizontal";
      this.menuItem1.Click += new System.EventHandler(this.TileHWindows_Click);
      // 
      // menuItem12
      // 
      this.menuItem12.Index = 2;
      this.menuItem12.Text = "Vertical";
      this.menuItem12.Click += new System.EventHandler(this.TileVWindows_Click);
      // 
      // helpMenu
      // 
      this.helpMenu.Index = 6;
      this.helpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                              this.contentsMenu,
                                                                              this.helpMenuSep,
                                                                              this.aboutMenu});
      this.helpMenu.Text = "Help";
      // 
      // contentsMenu
      // 
      this.contentsMenu.Index = 0;
      this.contentsMenu.Text = "Contents...";
      this.contentsMenu.Click += new System.EventHandler(this.contentsMenu_Click);
      // 
      // helpMenuSep
      // 
      this.helpMenuSep.Index = 1;
      this.helpMenuSep.Text = "-";
      // 
      // aboutMenu
      // 
      this.aboutMenu.Index = 2;
      this.aboutMenu.Text = "About...";
      this.aboutMenu.Click += new System.EventHandler(this.aboutMenu_Click);
      // 
      // statusBar1
      // 
      this.statusBar1.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.statusBar1.Location = new System.Drawing.Point(0, 481);
      this.statusBar1.Name = "statusBar1";
      this.statusBar1.ShowPanels = true;
      this.statusBar1.Size = new System.Drawing.Size(904, 24);
      this.statusBar1.TabIndex = 1;
      this.statusBar1.PanelClick += new System.Windows.Forms.StatusBarPanelClickEventHandler(this.statusBarClicked);
      // 
      // mainpage
      // 
      this.mainpage.Location = new System.Drawing.Point(0, 0);
      this.mainpage.Name = "mainpage";
      this.mainpage.Size = new System.Drawing.Size(200, 100);
      this.mainpage.TabIndex = 0;
      // 
      // geneList
      // 
      this.geneList.AutoArrange = false;
      this.geneList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                this.treeColumn,
                                                                                this.columnHeader1,
                                                                                this.columnHeader2,
                                                                                this.colColumnHeader,
                                                                                this.isInGeneListCol,
                                                                                this.columnHeader5});
      this.geneList.ContextMenu = this.showSelectionsPopup;
      this.geneList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.geneList.FullRowSelect = true;
      this.geneList.GridLines = true;
      this.geneList.HideSelection = false;
      this.geneList.LabelEdit = true;
      this.geneList.LabelWrap = false;
      this.geneList.Location = new System.Drawing.Point(0, 0);
      this.geneList.Name = "geneList";
      this.geneList.Size = new System.Drawing.Size(123, 473);
      this.geneList.TabIndex = 0;
      this.geneList.UseCompatibleStateImageBehavior = false;
      this.geneList.View = System.Windows.Forms.View.Details;
      // 
      // treeColumn
      // 
      this.treeColumn.Text = "";
      this.treeColumn.Width = 10;
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Name";
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "Size";
      // 
      // colColumnHeader
      // 
      this.colColumnHeader.Text = "Colour";
      // 
      // isInGeneListCol
      // 
      this.isInGeneListCol.Text = "Contains";
      // 
      // columnHeader5
      // 
      this.columnHeader5.Text = "Type";
      // 
      // showSelectionsPopup
      // 
      this.showSelectionsPopup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.removeSelectedMenu,
                                                                                         this.menuItem23,
                                                                                         this.tabMergeSelectedMenu,
                                                                                         this.menuItem16,
                                                                                         this.menuItem11,
                                                                                         this.menuItem22,
                                                                                         this.menuItem24});
      // 
      // removeSelectedMenu
      // 
      this.removeSelectedMenu.Index = 0;
      this.removeSelectedMenu.Text = "Remove Selection";
      this.removeSelectedMenu.Click += new System.EventHandler(this.removeSelectionMenu_Click);
      // 
      // menuItem23
      // 
      this.menuItem23.Index = 1;
      this.menuItem23.Text = "-";
      // 
      // tabMergeSelectedMenu
      // 
      this.tabMergeSelectedMenu.Index = 2;
      this.tabMergeSelectedMenu.Text = "Merge Selected...";
      this.tabMergeSelectedMenu.Click += new System.EventHandler(this.editMergeSelection_Click);
      // 
      // menuItem16
      // 
      this.menuItem16.Index = 3;
      this.menuItem16.Text = "-";
      // 
      // menuItem11
      // 
      this.menuItem11.Index = 4;
      this.menuItem11.Text = "Rename Selection...";
      this.menuItem11.Click += new System.EventHandler(this.renameMenu);
      // 
      // menuItem22
      // 
      this.menuItem22.Index = 5;
      this.menuItem22.Text = "-";
      // 
      // menuItem24
      // 
      this.menuItem24.Index = 6;
      this.menuItem24.Text = "Edit Selection...";
      this.menuItem24.Click += new System.EventHandler(this.EditSelectionMenu_Click);
      // 
      // useProjectionsButton
      // 
      this.useProjectionsButton.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right));
      this.useProjectionsButton.Location = new System.Drawing.Point(8, 448);
      this.useProjectionsButton.Name = "useProjectionsButton";
      this.useProjectionsButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.useProjectionsButton.Size = new System.Drawing.Size(104, 16);
      this.useProjectionsButton.TabIndex = 2;
      this.useProjectionsButton.Text = "Use Projections";
      this.useProjectionsButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.useProjectionsButton.CheckedChanged += new System.EventHandler(this.useProjectionsButton_CheckedChanged);
      // 
      // listView1
      // 
      this.listView1.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right));
      this.listView1.AutoArrange = false;
      this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                 this.columnHeader3,
                                                                                 this.meanCol,
                                                                                 this.stdevCol,
                                                                                 this.maxCol,
                                                                                 this.minCol});
      this.listView1.ContextMenu = this.experimentContextMenu;
      this.listView1.FullRowSelect = true;
      this.listView1.GridLines = true;
      this.listView1.HideSelection = false;
      this.listView1.Location = new System.Drawing.Point(0, 0);
      this.listView1.Name = "listView1";
      this.listView1.Size = new System.Drawing.Size(153, 430);
      this.listView1.TabIndex = 0;
      this.listView1.UseCompatibleStateImageBehavior = false;
      this.listView1.View = System.Windows.Forms.View.Details;
      // 
      // columnHeader3
      // 
      this.columnHeader3.Text = "Experiment Name";
      this.columnHeader3.Width = 120;
      // 
      // meanCol
      // 
      this.meanCol.Text = "Mean";
      this.meanCol.Width = 40;
      // 
      // stdevCol
      // 
      this.stdevCol.Text = "Std Dev";
      this.stdevCol.Width = 55;
      // 
      // maxCol
      // 
      this.maxCol.Text = "Max";
      this.maxCol.Width = 40;
      // 
      // minCol
      // 
      this.minCol.Text = "Min";
      this.minCol.Width = 40;
      // 
      // experimentContextMenu
      // 
      this.experimentContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                           this.renameExperimentMenu});
      // 
      // renameExperimentMenu
      // 
      this.renameExperimentMenu.Index = 0;
      this.renameExperimentMenu.Text = "Rename Experiment...";
      this.renameExperimentMenu.Click += new System.EventHandler(this.renameExperimentMenu_Click);
      // 
      // listView2
      // 
      this.listView2.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right));
      this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                 this.ProjectionColumn,
                                                                                 this.columnHeader4});
      this.listView2.ContextMenu = this.projectionPopupMenu;
      this.listView2.FullRowSelect = true;
      this.listView2.GridLines = true;
      this.listView2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.listView2.Location = new System.Drawing.Point(0, 0);
      this.listView2.Name = "listView2";
      this.listView2.Size = new System.Drawing.Size(153, 430);
      this.listView2.TabIndex = 1;
      this.listView2.UseCompatibleStateImageBehavior = false;
      this.listView2.View = System.Windows.Forms.View.Details;
      // 
      // ProjectionColumn
      // 
      this.ProjectionColumn.Text = "Projection";
      // 
      // columnHeader4
      // 
      this.columnHeader4.Text = "Eigen Value";
      this.columnHeader4.Width = 74;
      // 
      // projectionPopupMenu
      // 
      this.projectionPopupMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                        this.deleteProjections});
      // 
      // deleteProjections
      // 
      this.deleteProjections.Index = 0;
      this.deleteProjections.Text = "Delete";
      this.deleteProjections.Click += new System.EventHandler(this.deleteProjections_Click);
      // 
      // toolBar1
      // 
      this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                this.toolBarCopySelected,
                                                                                this.toolBarMerge,
                                                                                this.toolBarSeparator,
                                                                                this.toolBarDistributions,
                                                                                this.toolBarScatterPlot,
                                                                                this.toolBarHierarchy,
                                                                                this.toolBarParallel,
                                                                                this.toolBarButton2,
                                                                                this.toolBarProjection,
                                                                                this.toolBarButton3,
                                                                                this.toolBarKmeans,
                                                                                this.toolBarSimilarity,
                                                                                this.toolBarButton1,
                                                                                this.toolBarFilter,
                                                                                this.toolBarConstrain,
                                                                                this.toolBarTransform});
      this.toolBar1.DropDownArrows = true;
      this.toolBar1.Location = new System.Drawing.Point(153, 0);
      this.toolBar1.Name = "toolBar1";
      this.toolBar1.ShowToolTips = true;
      this.toolBar1.Size = new System.Drawing.Size(751, 28);
      this.toolBar1.TabIndex = 4;
      this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
      // 
      // toolBarCopySelected
      // 
      this.toolBarCopySelected.Name = "toolBarCopySelected";
      this.toolBarCopySelected.ToolTipText = "Copy Selected";
      // 
      // toolBarMerge
      // 
      this.toolBarMerge.Name = "toolBarMerge";
      this.toolBarMerge.ToolTipText = "Merge Selected";
      // 
      // toolBarSeparator
      // 
      this.toolBarSeparator.Name = "toolBarSeparator";
      this.toolBarSeparator.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // toolBarDistributions
      // 
      this.toolBarDistributions.Name = "toolBarDistributions";
      this.toolBarDistributions.ToolTipText = "Show Distributions";
      // 
      // toolBarScatterPlot
      // 
      this.toolBarScatterPlot.Name = "toolBarScatterPlot";
      this.toolBarScatterPlot.ToolTipText = "Show Scatter Plots";
      // 
      // toolBarHierarchy
      // 
      this.toolBarHierarchy.Name = "toolBarHierarchy";
      this.toolBarHierarchy.ToolTipText = "Show Hierarchy";
      // 
      // toolBarParallel
      // 
      this.toolBarParallel.Name = "toolBarParallel";
      this.toolBarParallel.ToolTipText = "Show Parallel Projection";
      // 
      // toolBarButton2
      // 
      this.toolBarButton2.Name = "toolBarButton2";
      this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // toolBarProjection
      // 
      this.toolBarProjection.Enabled = false;
      this.toolBarProjection.Name = "toolBarProjection";
      // 
      // toolBarButton3
      // 
      this.toolBarButton3.Name = "toolBarButton3";
      this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // toolBarKmeans
      // 
      this.toolBarKmeans.Name = "toolBarKmeans";
      this.toolBarKmeans.ToolTipText = "Perform Cluster";
      // 
      // toolBarSimilarity
      // 
      this.toolBarSimilarity.Name = "toolBarSimilarity";
      this.toolBarSimilarity.ToolTipText = "Perform Similarity Search ";
      // 
      // toolBarButton1
      // 
      this.toolBarButton1.Name = "toolBarButton1";
      this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // toolBarFilter
      // 
      this.toolBarFilter.Name = "toolBarFilter";
      this.toolBarFilter.ToolTipText = "Filter data";
      // 
      // toolBarConstrain
      // 
      this.toolBarConstrain.Name = "toolBarConstrain";
      this.toolBarConstrain.ToolTipText = "Constrain data";
      // 
      // toolBarTransform
      // 
      this.toolBarTransform.Name = "toolBarTransform";
      this.toolBarTransform.ToolTipText = "Transform data";
      // 
      // mainLeftPanel
      // 
      this.mainLeftPanel.Controls.Add(this.tabControl1);
      this.mainLeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
      this.mainLeftPanel.Location = new System.Drawing.Point(0, 0);
      this.mainLeftPanel.Name = "mainLeftPanel";
      this.mainLeftPanel.Size = new System.Drawing.Size(150, 481);
      this.mainLeftPanel.TabIndex = 0;
      // 
      // tabControl1
      // 
      this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Left;
      this.tabControl1.Controls.Add(this.genePage);
      this.tabControl1.Controls.Add(this.experimentPage);
      this.tabControl1.Controls.Add(this.modelPage);
      this.tabControl1.Controls.Add(this.graphPage);
      this.tabControl1.Controls.Add(this.ontologyPage);
      this.tabControl1.Controls.Add(this.locationPage);
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.tabControl1.Location = new System.Drawing.Point(0, 0);
      this.tabControl1.Multiline = true;
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(150, 481);
      this.tabControl1.TabIndex = 3;
      // 
      // genePage
      // 
      this.genePage.Controls.Add(this.geneList);
      this.genePage.Location = new System.Drawing.Point(23, 4);
      this.genePage.Name = "genePage";
      this.genePage.Size = new System.Drawing.Size(123, 473);
      this.genePage.TabIndex = 0;
      this.genePage.Text = "Genes";
      // 
      // experimentPage
      // 
      this.experimentPage.Controls.Add(this.listView1);
      this.experimentPage.Controls.Add(this.listView2);
      this.experimentPage.Controls.Add(this.useProjectionsButton);
      this.experimentPage.Location = new System.Drawing.Point(23, 4);
      this.experimentPage.Name = "experimentPage";
      this.experimentPage.Size = new System.Drawing.Size(123, 473);
      this.experimentPage.TabIndex = 2;
      this.experimentPage.Text = "Experiments";
      // 
      // modelPage
      // 
      this.modelPage.Location = new System.Drawing.Point(23, 4);
      this.modelPage.Name = "modelPage";
      this.modelPage.Size = new System.Drawing.Size(123, 473);
      this.modelPage.TabIndex = 1;
      this.modelPage.Text = "Models";
      // 
      // graphPage
      // 
      this.graphPage.Location = new System.Drawing.Point(23, 4);
      this.graphPage.Name = "graphPage";
      this.graphPage.Size = new System.Drawing.Size(123, 473);
      this.graphPage.TabIndex = 3;
      this.graphPage.Text = "Graphs";
      // 
      // ontologyPage
      // 
      this.ontologyPage.Location = new System.Drawing.Point(23, 4);
      this.ontologyPage.Name = "ontologyPage";
      this.ontologyPage.Size = new System.Drawing.Size(123, 473);
      this.ontologyPage.TabIndex = 5;
      this.ontologyPage.Text = "Function";
      // 
      // locationPage
      // 
      this.locationPage.Location = new System.Drawing.Point(23, 4);
      this.locationPage.Name = "locationPage";
      this.locationPage.Size = new System.Drawing.Size(123, 473);
      this.locationPage.TabIndex = 6;
      this.locationPage.Text = "Genomes";
      // 
      // splitter1
      // 
      this.splitter1.BackColor = System.Drawing.SystemColors.GrayText;
      this.splitter1.Location = new System.Drawing.Point(150, 0);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size(3, 481);
      this.splitter1.TabIndex = 2;
      this.splitter1.TabStop = false;
      // 
      // modelContextMenu
      // 
      this.modelContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.viewModelContextMenu,
                                                                                      this.menuItem31,
                                                                                      this.removeModelContextMenu,
                                                                                      this.menuIrenameModelContextMenutem31,
                                                                                      this.menuItem42,
                                                                                      this.generateClustersModelContextMenu});
      // 
      // viewModelContextMenu
      // 
      this.viewModelContextMenu.Index = 0;
      this.viewModelContextMenu.Text = "View Model";
      this.viewModelContextMenu.Click += new System.EventHandler(this.viewModelContextMenu_Click);
      // 
      // menuItem31
      // 
      this.menuItem31.Index = 1;
      this.menuItem31.Text = "-";
      // 
      // removeModelContextMenu
      // 
      this.removeModelContextMenu.Index = 2;
      this.removeModelContextMenu.Text = "Remove Model";
      this.removeModelContextMenu.Click += new System.EventHandler(this.removeModelContextMenu_Click);
      // 
      // menuIrenameModelContextMenutem31
      // 
      this.menuIrenameModelContextMenutem31.Index = 3;
      this.menuIrenameModelContextMenutem31.Text = "Rename Model...";
      this.menuIrenameModelContextMenutem31.Click += new System.EventHandler(this.menuIrenameModelContextMenutem31_Click);
      // 
      // menuItem42
      // 
      this.menuItem42.Index = 4;
      this.menuItem42.Text = "-";
      // 
      // generateClustersModelContextMenu
      // 
      this.generateClustersModelContextMenu.Index = 5;
      this.generateClustersModelContextMenu.Text = "Generate Clusters...";
      this.generateClustersModelContextMenu.Click += new System.EventHandler(this.generateClustersModelContextMenu_Click);
      // 
      // graphTableContextMenu
      // 
      this.graphTableContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                           this.renameGraphContextMenu,
                                                                                           this.removeGraphContextMenu,
                                                                                           this.menuItem26,
                                                                                           this.generateClustersContextMenu});
      // 
      // renameGraphContextMenu
      // 
      this.renameGraphContextMenu.Index = 0;
      this.renameGraphContextMenu.Text = "Rename...";
      this.renameGraphContextMenu.Click += new System.EventHandler(this.renameGraphContextMenu_Click);
      // 
      // removeGraphContextMenu
      // 
      this.removeGraphContextMenu.Index = 1;
      this.removeGraphContextMenu.Text = "Remove";
      this.removeGraphContextMenu.Click += new System.EventHandler(this.removeGraphContextMenu_Click);
      // 
      // menuItem26
      // 
      this.menuItem26.Index = 2;
      this.menuItem26.Text = "-";
      // 
      // generateClustersContextMenu
      // 
      this.generateClustersContextMenu.Index = 3;
      this.generateClustersContextMenu.Text = "Generate Clusters...";
      this.generateClustersContextMenu.Click += new System.EventHandler(this.generateClustersContextMenu_Click);
      // 
      // hierarchyContextMenu
      // 
      this.hierarchyContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                          this.removeHierarchyContextMenu,
                                                                                          this.renameHierarchyContextMenu,
                                                                                          this.menuItem61,
                                                                                          this.generateClustersHierarchyContextMenu});
      // 
      // removeHierarchyContextMenu
      // 
      this.removeHierarchyContextMenu.Index = 0;
      this.removeHierarchyContextMenu.Text = "Remove";
      this.removeHierarchyContextMenu.Click += new System.EventHandler(this.removeHierarchyContextMenu_Click);
      // 
      // renameHierarchyContextMenu
      // 
      this.renameHierarchyContextMenu.Index = 1;
      this.renameHierarchyContextMenu.Text = "Rename...";
      this.renameHierarchyContextMenu.Click += new System.EventHandler(this.renameHierarchyContextMenu_Click);
      // 
      // menuItem61
      // 
      this.menuItem61.Index = 2;
      this.menuItem61.Text = "-";
      // 
      // generateClustersHierarchyContextMenu
      // 
      this.generateClustersHierarchyContextMenu.Index = 3;
      this.generateClustersHierarchyContextMenu.Text = "Generate Clusters...";
      this.generateClustersHierarchyContextMenu.Click += new System.EventHandler(this.generateClustersHierarchyContextMenu_Click);
      // 
      // locationContextMenu
      // 
      this.locationContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.loadLocationConextMenu});
      // 
      // loadLocationConextMenu
      // 
      this.loadLocationConextMenu.Index = 0;
      this.loadLocationConextMenu.Text = "Load Location...";
      this.loadLocationConextMenu.Click += new System.EventHandler(this.loadLocationConextMenu_Click);
      // 
      // locationTreeContextMenu
      // 
      this.locationTreeContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                             this.viewLocationTreeContextMenu,
                                                                                             this.menuItem63,
                                                                                             this.removeLocationTreeContextMenu,
                                                                                             this.renameLocationTreeContextMenu});
      // 
      // viewLocationTreeContextMenu
      // 
      this.viewLocationTreeContextMenu.Index = 0;
      this.viewLocationTreeContextMenu.Text = "View Location....";
      this.viewLocationTreeContextMenu.Click += new System.EventHandler(this.viewLocationTreeContextMenu_Click);
      // 
      // menuItem63
      // 
      this.menuItem63.Index = 1;
      this.menuItem63.Text = "-";
      // 
      // removeLocationTreeContextMenu
      // 
      this.removeLocationTreeContextMenu.Index = 2;
      this.removeLocationTreeContextMenu.Text = "Remove Location...";
      this.removeLocationTreeContextMenu.Click += new System.EventHandler(this.removeLocationTreeContextMenu_Click);
      // 
      // renameLocationTreeContextMenu
      // 
      this.renameLocationTreeContextMenu.Index = 3;
      this.renameLocationTreeContextMenu.Text = "Rename Location...";
      this.renameLocationTreeContextMenu.Click += new System.EventHandler(this.renameLocationTreeContextMenu_Click);
      // 
      // functionContextMenu
      // 
      this.functionContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.loadOntologyContextMenu,
                                                                                         this.menuItem66,
                                                                                         this.loadMasterOntologyContextMenu});
      // 
      // loadOntologyContextMenu
      // 
      this.loadOntologyContextMenu.Index = 0;
      this.loadOntologyContextMenu.Text = "Load Ontology...";
      this.loadOntologyContextMenu.Click += new System.EventHandler(this.loadOntologyContextMenu_Click);
      // 
      // menuItem66
      // 
      this.menuItem66.Index = 1;
      this.menuItem66.Text = "-";
      // 
      // loadMasterOntologyContextMenu
      // 
      this.loadMasterOntologyContextMenu.Index = 2;
      this.loadMasterOntologyContextMenu.Text = "Load Master Ontology...";
      this.loadMasterOntologyContextMenu.Click += new System.EventHandler(this.loadMasterOntologyContextMenu_Click);
      // 
      // menuItem64
      // 
      this.menuItem64.Index = 10;
      this.menuItem64.Text = "Search by Change...";
      this.menuItem64.Click += new System.EventHandler(this.menuItem64_Click);
      // 
      // MainSeqExpressForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(904, 505);
      this.Controls.Add(this.toolBar1);
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.mainLeftPanel);
      this.Controls.Add(this.statusBar1);
      this.HelpButton = true;
      this.IsMdiContainer = true;
      this.Menu = this.mainApplicationMenu;
      this.Name = "MainSeqExpressForm";
      this.Text = "SeqExpress";
      this.mainLeftPanel.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.genePage.ResumeLayout(false);
      this.experimentPage.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
