/*
 * A WinForms control that shows one row per location file and walks each file through a chain of
 * background processes. The chain runs from a first parser, to a second parser, to a mapping
 * process. Each row's Tag holds the process currently working for it, and state changes from those
 * processes are moved onto the UI thread, where the row's icon and status are updated. When a
 * process stops, nextStage either starts the following stage at once, sets a warning icon so that
 * a click on the row can start it through performNextOperation, or, for the mapping stage,
 * registers the finished LocationSelectionModel. The data, mappings and libraryInfo properties
 * read through mainForm, so that field must be set before any stage past the first runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.seqexpress.genome.connection;
using com.seqexpress.genome.widget;
using com.elvanex;
using com.elvanex.command;
using com.elvanex.widget;
using com.elvanex.dialogs;
using com.elvanex.app;
using com.elvanex.process;
using com.elvanex.model;
using com.elvanex.stats;

namespace com.elvanex.widget
{
	public class LocationParserTable : System.Windows.Forms.UserControl {

		/// <summary>
		/// Status texts indexed by LocationParsingStage, so the two must keep the same order:
		/// FIRSTSTAGE gives "Indexing" and DONE gives "Complete".
		/// </summary>
		public static string[] PARSINGSTRING = new string[]{"Indexing", "Parsing", "Mapping", "Complete"};
		public enum LocationParsingStage {FIRSTSTAGE, SECONDSTAGE, THIRDSTAGE, DONE};

		/// <summary>
		/// A single delegate instance, so the same object can later be removed from a process's
		/// stateHandler with -=.
		/// </summary>
		protected StateChangedEventHandler stateChangedHandler;

		public MainSeqExpressForm mainForm;

		
	    public com.elvanex.stats.Matrix Data {
	      get {
	        return mainForm.Data;
	      }
	    }

	    public string[] mappings {
	      get {
	        return mainForm.mappings;
	      }
	    }

	    public Library[] libraryInfo {
	      get {
	        return mainForm.libraryInfo;
	      }
	    }

	    public ThreadManager threadManager
	    {
	      get {
	        return ThreadManager.getHandle();
	      }
	    }

		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructor
		public LocationParserTable() {
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			listView1.SmallImageList = IconFactory.ICONLIST;

			stateChangedHandler = new StateChangedEventHandler(stateChanged);
		}
		#endregion

		#region ListItem

		/// <summary>
		/// Finds the row by comparing the process against each row's Tag in turn. It returns null
		/// once the row has been removed or its Tag has moved on to another process.
		/// </summary>
		protected ListViewItem getListItem(ProcessState ps) {
			foreach(ListViewItem lvi in listView1.Items) {
				if(ps.Equals(lvi.Tag))
					return lvi;
			}
			return null;
		}

		public void Reset() {
			listView1.Items.Clear();
		}

		protected delegate void nextStageDelegate(ProcessState ps, ListViewItem lvi);
		/// <summary>
		/// A first-stage result with exactly one template name and one feature name goes straight
		/// into the second stage with no dialogs. Any other count, and every second-stage result,
		/// only gets a warning icon; the row's Tag keeps the stopped process so that a click on the
		/// row continues the chain.
		/// </summary>
		protected void nextStage(ProcessState ps, ListViewItem lvi) {
			/*
			   We just finished this step.  Need to start the next step, and modify the icon and status
			*/
      
			if(ps is LocationParsingThread) {
				LocationParsingThread lpt = (LocationParsingThread)ps;
				FeatureParser gParser = lpt.featureParser;

				if(gParser.TemplateNames != null && gParser.TemplateNames.Length == 1) {
					if(gParser.FeatureNames != null && gParser.FeatureNames.Length == 1) {
						secondStageLocationParsing(gParser, lvi);
					} else {
						lvi.ImageIndex = IconFactory.WARNING;
					}
				} else {
          lvi.ImageIndex = IconFactory.WARNING;
				}
			} 
			else if(ps is FullLocationLoadProcess) {
				lvi.ImageIndex = IconFactory.WARNING;
				return;
      }
			else if(ps is GenerateLocationMappingProcess) {
        //COMPLETE
        GenerateLocationMappingProcess generateModel = (GenerateLocationMappingProcess)ps;
        lvi.ImageIndex = IconFactory.COMPLETE;
        lvi.SubItems[1].Text = PARSINGSTRING[(int)LocationParsingStage.DONE];
        //add the location selection model.
        LocationSelectionModel lsm = new LocationSelectionModel(CommandObjectManager.getHandle().getSelectionTable().SelectionHelper,
          generateModel.templates,generateModel.GeneToFeatureArray);
        //create
        CommandObjectManager.getHandle().getSpeciesLocationModel().addSpeciesLocation(lvi.SubItems[2].Text,lsm);
      }
		}

		/// <summary>
		/// Asks the user to pair gene ids with feature ids. To help, it shows one example value for
		/// each entry on both sides, then starts the mapping process on the chosen pair. This needs
		/// at least one entry in libraryInfo.
		/// </summary>
		protected void thirdStageLocationParsing(FeatureParser gffParser, ListViewItem lvi) {
			MappingDialog md = new MappingDialog();
			md.Text = "Location Mappings";
			md.SourceLabel = "Gene Ids";
			md.TargetLabel = "Feature Ids";
			md.SourceList = mappings;
			md.TargetList = gffParser.getFeatures();
			string[] GeneIds = new string[mappings.Length];
			// Only the first COUNT column headers are sent as synonyms.
			int COUNT = 10;
			// With 25 headers this sends 10 synonyms; with 4 headers it sends all 4.
			string[] synonyms = new string[Math.Min(COUNT, Data.Headers.Length)];
			for(int i=0;i<synonyms.Length;i++) synonyms[i] = Data.Headers[i];

			//use the first ten mapping items to query out the first
			//matching item.
			for(int i=0;i<mappings.Length;i++) {
				ComplexRelationship cr = CommandObjectManager.getHandle().getConnection().getRelationship(synonyms,libraryInfo[0].dbname,mappings[i]);
				GeneIds[i] = "<None>";
				bool found = false;
				// Takes the first non-empty target, scanning target groups in order and each group
				// front to back; if none is found the example stays "<None>".
				for(int k=0;k<cr.target.Length;k++) {
					if( found ) {
						break;
					}
					for(int j=0;j<cr.target[k].Length;j++) {
						if(cr.target[k][j] != null && cr.target[k][j].Length > 0) {
							GeneIds[i] = cr.target[k][j];
							found = true;
							break;
						}
					}
				}
			}
		
			//now look for the first gffParser target name for each feature, and
			//use that as the example.
			string[] featureIds = new string[gffParser.getFeatures().Length];
			for(int i=0;i<featureIds.Length;i++) {
				featureIds[i] = "<None>";
				bool found = false;
				// For each feature, the first template track whose FeatureName matches and that
				// has at least one block supplies that block's TargetName as the example.
				for(int k=0;k<gffParser.Templates.Length;k++) {
					if( found ) {
						break;
					}
					for(int j=0;j<gffParser.Templates[k].blockTracks.Length;j++) {
						if(gffParser.getFeatures()[i].Equals(gffParser.Templates[k].blockTracks[j].FeatureName))
						{
							if(gffParser.Templates[k].blocks[j].Length > 0 )
							{
								featureIds[i] = gffParser.Templates[k].blocks[j][0].TargetName;
								found = true;
								break;
							}
						}
					}
				}
			}
			md.SourceExamples = GeneIds;
			md.TargetExamples = featureIds;
			// If the dialog is cancelled nothing changes, so the row keeps its stopped process and
			// can be clicked again.
			if(md.ShowDialog() == DialogResult.OK) {
				ProcessState ps = LocationModelWidgetHelper.getThirdStageParser(Data.Headers,
					libraryInfo[0].dbname,md.SOURCE,md.TARGET,gffParser.Templates);
				ThreadManager.getHandle().RegisterThread(ps);
				lvi.Tag = ps;
				ps.stateHandler += stateChangedHandler;
				lvi.SubItems[1].Text = PARSINGSTRING[(int)LocationParsingStage.THIRDSTAGE];		
				ps.RequestStart();
			}
		}

		/// <summary>
		/// A selection dialog only appears for a list with more than one name; a list with one
		/// name, or a null list, is passed on as it is. Cancelling either dialog returns before any
		/// process is made, so the row stays on its earlier stopped process.
		/// </summary>
		protected void secondStageLocationParsing(FeatureParser gffParser, ListViewItem lvi) {

			string[] TemplateNames = gffParser.TemplateNames;
			string[] FeatureNames = gffParser.FeatureNames;

			string[] templateToUse = TemplateNames;
			string[] featureToUse = FeatureNames;

			if(TemplateNames != null && TemplateNames.Length > 1) {
				LoadDialog templateLoadDialog = new LoadDialog(null, TemplateNames);
				templateLoadDialog.Text = "Select location contigs to import";
				if(templateLoadDialog.ShowDialog() == DialogResult.OK) {
					templateToUse = templateLoadDialog.Selected;
				} else {
					return;
				}
			}

			if(FeatureNames != null && FeatureNames.Length > 1) {
				LoadDialog featureLoadDialog = new LoadDialog(null,FeatureNames);
				featureLoadDialog.Text = "Select location features to import";
				if(featureLoadDialog.ShowDialog() == DialogResult.OK) {
					featureToUse = featureLoadDialog.Selected;
				} else {
					return;
				}
			}

			ProcessState ps = LocationModelWidgetHelper.getSecondParser(gffParser,templateToUse,featureToUse);
			lvi.SubItems[1].Text = PARSINGSTRING[(int)LocationParsingStage.SECONDSTAGE];
			// The Tag and the handler are set before RequestStart so that getListItem can find the
			// row for the first state change.
			lvi.Tag = ps;
			ps.stateHandler += stateChangedHandler;
			ThreadManager.getHandle().RegisterThread(ps);
			ps.RequestStart();
		}

		protected void performNextOperation(ProcessState ps, ListViewItem lvi) {
			if(ps is LocationParsingThread) {
				LocationParsingThread lpt = (LocationParsingThread)ps;
				FeatureParser gParser = lpt.featureParser;

				secondStageLocationParsing(gParser,lvi);
			}
			else if(ps is FullLocationLoadProcess) {
				FullLocationLoadProcess flp = (FullLocationLoadProcess)ps;
				FeatureParser gParser = flp.featureParser;

				thirdStageLocationParsing(gParser,lvi);
			}
			else if(ps is GenerateLocationMappingProcess) {
				return;
			}
		}

		protected delegate void stateChangedDelegate(ProcessState ps, StateChangedEventArgs args);

		/// <summary>
		/// Runs on the process's thread. A terminal state (Aborted, Failed or Stopped) removes this
		/// handler and deregisters the process, so each process reports its end only once. The row
		/// update is then moved onto the UI thread.
		/// </summary>
		protected void stateChanged(ProcessState ps, StateChangedEventArgs args) {

			if(ps.currentState == States.Aborted) {
				ps.stateHandler -= stateChangedHandler;
				threadManager.DeregisterThread(ps);
			}
			else if(ps.currentState == States.Failed) {
				ps.stateHandler -= stateChangedHandler;
				threadManager.DeregisterThread(ps);
			}
			else if(ps.currentState == States.Stopped) {
				ps.stateHandler -= stateChangedHandler;
				threadManager.DeregisterThread(ps);
			}

			if(InvokeRequired) {
				Invoke(new stateChangedDelegate(stateChangedInvoke),new object[]{ps,args});
			} else stateChangedInvoke(ps,args);
		}

		protected void stateChangedInvoke(ProcessState ps, StateChangedEventArgs args) {
			ListViewItem lvi = getListItem(ps);
			// The row was cleared by Reset or now tracks another process, so this process is just
			// detached.
			if(lvi == null) {
				//dereference
				ps.stateHandler -= stateChangedHandler;
				threadManager.DeregisterThread(ps);
				return;
			}
			if(ps.currentState == States.Aborted) {
				lvi.SubItems[1].Text = "Aborted";
				lvi.ImageIndex = IconFactory.ERROR;
				// Clearing the Tag makes a click on this row do nothing from now on.
				lvi.Tag = null;
			} 
			else if(ps.currentState == States.Failed) {
				lvi.SubItems[1].Text = "Failed";
				lvi.ImageIndex = IconFactory.ERROR;
				lvi.Tag = null;
			}
			else if(ps.currentState == States.Stopped) {
				Invoke(new nextStageDelegate(nextStage),new object[]
					{ps,lvi});
			}
			else if(ps.currentState == States.Running) {
				lvi.ImageIndex = IconFactory.PROCESSING;
			}
		}
    
		public void listClicked(object sender, EventArgs args) {
			if(listView1.SelectedItems.Count == 0)
				return;

			ListViewItem lvi = listView1.SelectedItems[0];
			// Only the first selected row is used, and only a process in the Stopped state is
			// carried forward.
			if(lvi.Tag != null) {
				ProcessState ps = (ProcessState)lvi.Tag;
				//performs next operation if valid.
				if(ps.currentState == States.Stopped) {
					performNextOperation(ps,lvi);
				}
			}
		}

		#endregion

		/// <summary>
		/// Adds the row with the OK icon and the "Indexing" status, then starts the first parser.
		/// The Tag is assigned and the handler attached before RequestStart so that no state change
		/// arrives for a row that cannot be found.
		/// </summary>
		public void addItem(string fileName) {
			listView1.BeginUpdate();
			ListViewItem lvi = listView1.Items.Add("");
			lvi.ImageIndex = IconFactory.OK;
			lvi.SubItems.Add(PARSINGSTRING[(int)LocationParsingStage.FIRSTSTAGE]);
			lvi.SubItems.Add(fileName);

			listView1.EndUpdate();

			ProcessState ps = LocationModelWidgetHelper.getFirstParser(fileName);
			threadManager.RegisterThread(ps);
			lvi.Tag = ps;
			ps.stateHandler += stateChangedHandler;
			ps.RequestStart();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader3});
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(320, 296);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.Click += new System.EventHandler(this.listClicked);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "";
			this.columnHeader1.Width = 20;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Status";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader2.Width = 76;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Source";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader3.Width = 210;
			// 
			// LocationParserTable
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.listView1});
			this.Name = "LocationParserTable";
			this.Size = new System.Drawing.Size(320, 296);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
