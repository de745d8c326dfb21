/*
 * Displays one concept of an ontology model: its definition, the relations where it is the source
 * (child list) or target (parent list), and its classified instances, with extra Term columns for
 * the other concepts each instance's product is classified under. Change and selection events from
 * the subscribed ConceptModel and GraphSelectionModel set the current concept, and init rebuilds
 * all lists from it. Ticking a relation's box enables or disables it in the concept model, while
 * clicks on names send a new selection back to the selection model.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

using org.welvano.ontology;
using org.welvano.ontology.model;
using org.welvano.ontology.model.impl;

namespace org.welvano.ontology.widget
{
	public class OntologyListWidget : System.Windows.Forms.UserControl, IOntologyBrowser, IScoreBrowser, IConceptBrowser, ISelectionBrowser
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.GroupBox instanceGroupBox;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		protected ConceptModel conceptModel;
		protected ScoreModel scoreModel;
		protected GraphSelectionModel selectionModel;
		protected Concept currentConcept;
		protected Relation currentRelation;
		protected Font UNDERLINEDFONT;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;        
		private System.Windows.Forms.Label descriptionLabel;
		private System.Windows.Forms.GroupBox DetailsBox;
		private System.Windows.Forms.ListView parentList;
		private System.Windows.Forms.ListView childList;
		private System.Windows.Forms.ListView instanceList;
		
		/// <summary>
		/// Alternating row backgrounds; each list flips between them per row.
		/// </summary>
		protected Color evenColor = Color.AliceBlue;
		protected Color oddColor = Color.LightGray;
		/// <summary>
		/// Term columns added to instanceList by the last init, removed at the start of the next so
		/// only the five designer columns persist.
		/// </summary>
		protected ArrayList extraColumns = new ArrayList();
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public void setScoreModel(ScoreModel sm) {
			scoreModel = sm;
		}

		public void scoreConsumer(ScoreModel sm, ScoreModelEventArgs args) {
		}

		/// <summary>
		/// Unsubscribes from the previous model before subscribing, so events arrive from one model
		/// only; sm cannot be null because addConsumer is called on it.
		/// </summary>
		public void setSelectionModel(GraphSelectionModel sm) {

			if(selectionModel != null)
				selectionModel.removeConsumer(this);

			selectionModel = sm;
			selectionModel.addConsumer(this);
		}

		/// <summary>
		/// ALL always rebuilds; a concept change rebuilds only for the concept on display; a
		/// relation change only resyncs the check boxes of rows tagged with that relation.
		/// </summary>
		public void changeConsumer(ConceptModel sender, GraphChangedEventArgs args) {
			if(args.ALL) {
				init();
				return;
			}
			if(args.ConceptChanged) {
				if(currentConcept == args.Concept) {
					init();
				}
			} else if (args.RelationChanged) {
				ListViewItem lvi;

				foreach(ListViewItem _lvi in childList.Items) {
					lvi = (ListViewItem)_lvi;
					if(lvi.Tag == args.Relation) {
						updateRelation(lvi, args.Relation);
					}
				}
				foreach(ListViewItem _lvi in parentList.Items) {
					lvi = (ListViewItem)_lvi;
					if(lvi.Tag == args.Relation) {
						updateRelation(lvi, args.Relation);
					}
				}
			}
		}

		/// <summary>
		/// Skips a repeat of the current pair; otherwise assigning CurrentConcept rebuilds the
		/// lists.
		/// </summary>
		public void selectionConsumer(GraphSelectionModel sender, GraphSelectionEventArgs args) {
			if(currentRelation == args.Relation && currentConcept == args.Concept)
				return;
			currentRelation = args.Relation;
			CurrentConcept = args.Concept;
		}

		public void setConceptModel(ConceptModel cm) {
			
			if(conceptModel != null)
				conceptModel.removeConsumer(this);
				
			conceptModel = cm;
			conceptModel.addConsumer(this);
			
			CurrentConcept = cm.Concept;
		}

		public Concept CurrentConcept {
			get {return currentConcept;}
			// A null value falls back to the model's concept; with no model either, nothing
			// changes.
			set {
				
				if(value == null && conceptModel == null)
					return;
                       
				if ( value == null)
					currentConcept = conceptModel.Concept;
				else
					currentConcept = value;

				init();
			}
		}

		// ---------------------------------------------------------------------

		protected void updateRelation(ListViewItem lvi, Relation rel) {
			// Setting Checked raises ItemCheck into itemChecked, which then finds the box already
			// matching IsNavigable and makes no model call.
			if(lvi.Checked != rel.IsNavigable)
				lvi.Checked = rel.IsNavigable;
		}

		/// <summary>
		/// The row names the concept at the other end and is tagged with the relation for later
		/// events and clicks; UseItemStyleForSubItems is off so the type cell keeps its own back
		/// colour.
		/// </summary>
		protected void addRelationToList(Relation rel, Concept con, ListView listView, bool even) {
		   ListViewItem lvi = listView.Items.Add(con.Name);

			lvi.Tag = rel;
			lvi.ForeColor = Color.Blue;

			if(even)
				lvi.BackColor = evenColor;
			else
				lvi.BackColor = oddColor;

			lvi.Checked = rel.IsNavigable;
			lvi.Font = UNDERLINEDFONT;
			lvi.UseItemStyleForSubItems = false;
			
			ListViewItem.ListViewSubItem lsi = lvi.SubItems.Add(rel.ToString());
			
			if(even)
				lsi.BackColor = evenColor;
			else
				lsi.BackColor = oddColor;
		}

		/// <summary>
		/// CurrentValue is the state before the toggle: unchecking disables a navigable relation,
		/// checking enables a non-navigable one.
		/// </summary>
		public void itemChecked(object sender, ItemCheckEventArgs args) {
			Relation rel = (Relation)((ListView)sender).Items[args.Index].Tag;
			
			if(rel != null) {
				if(args.CurrentValue == CheckState.Checked) {
					if(rel.IsNavigable)
						conceptModel.disableRelation(rel);
				} else {
					if(!rel.IsNavigable)
						conceptModel.enableRelation(rel);
				}
			}
		}

		/// <summary>
		/// Sums widths left to right; for widths 80 and 60, x = 100 passes 80 and falls under 140,
		/// giving 1. Beyond the last column it returns -1.
		/// </summary>
		protected int getColumn(int xpos, ListView lv) {
		   int sum = 0;
			int pos = 0;
			foreach(ColumnHeader col in lv.Columns) {
				sum += col.Width;
				if(xpos < sum)
					return pos;
				pos++;
			}
			return -1;
		}

		public void init() {
			int ix;
			bool even;
            ColumnHeader cl;

			// Without a concept the lists keep their previous contents.
			if(currentConcept == null)
				return;

			if(currentConcept.Definition != null && currentConcept.Definition.Length > 0)
				descriptionLabel.Text = currentConcept.Definition;
			else
				descriptionLabel.Text = "No Description";
			DetailsBox.Text = currentConcept.Name + " (" + currentConcept.Acc +")";

			childList.Items.Clear();
			parentList.Items.Clear();
			instanceList.Items.Clear();

			bool evenParent = true;
			bool evenChild = true;

			// Removes the previous build's term columns before the instance rows are refilled.
			foreach ( ColumnHeader e in extraColumns)
			{ cl = e; { instanceList.Columns.Remove(cl); } }

			extraColumns = new ArrayList();

			// Source equal to the current concept means a child row naming the target; otherwise a
			// parent row naming the source.
			for(ix = 0; ix < currentConcept.Relations.Length; ix ++) {
				if(currentConcept.Relations[ix].fromConcept.Equals(currentConcept)) {
					addRelationToList(currentConcept.Relations[ix], currentConcept.Relations[ix].toConcept, childList, evenChild);
					evenChild = !evenChild;
				} else {
					addRelationToList(currentConcept.Relations[ix], currentConcept.Relations[ix].fromConcept, parentList, evenParent);
					evenParent = !evenParent;
				}
			}
			if(currentConcept.Instances != null && currentConcept.Instances.Length > 0) {
				instanceGroupBox.Enabled = true;
				// Flipped before each row, so the first instance gets evenColor.
				even = false;
				for(ix = 0; ix < currentConcept.Instances.Length; ix++) {
					even = !even;
					ClassifiedInstance cInst = (ClassifiedInstance)currentConcept.Instances[ix];
                    ProductInstance pInst = cInst.productInstance;
					ListViewItem inst = instanceList.Items.Add(pInst.Name);
					
					if(even)
						inst.BackColor = evenColor;
					else
						inst.BackColor = oddColor;
					
					inst.Checked = true;
					inst.UseItemStyleForSubItems = false;
					inst.Tag = cInst;

					// Cells follow the designer column order Name, Database, Description,
					// Evidence, Score.
					ListViewItem.ListViewSubItem lsi = inst.SubItems.Add(pInst.Database);
					if(even)
						lsi.BackColor = evenColor;
					else
						lsi.BackColor = oddColor;

					lsi = inst.SubItems.Add(pInst.Description);
					
					if(even)
						lsi.BackColor = evenColor;
					else
						lsi.BackColor = oddColor;

					lsi = inst.SubItems.Add(cInst.evidence);
					if(even)
						lsi.BackColor = evenColor;
					else
						lsi.BackColor = oddColor;

                    // A zero score still adds an empty cell so term cells stay in their columns.
                    if(cInst.score != 0)
						lsi = inst.SubItems.Add(cInst.score.ToString());
					else
						lsi = inst.SubItems.Add("");
					if(even)
						lsi.BackColor = evenColor;
					else
						lsi.BackColor = oddColor;

					// Each other classification of the same product adds a term cell; a Term
					// header is added only when this row needs more than exist, so rows with 1 and
					// 3 other terms leave 3 extra columns.
					if(pInst.classifiedInstances != null && pInst.classifiedInstances.Length > 1) {
						int column = 0;
						for(int j = 0; j < pInst.classifiedInstances.Length; j++) {
							ClassifiedInstance cts = pInst.classifiedInstances[j];

							if(cts != cInst) {
								if(extraColumns.Count <= column) {
									cl = new ColumnHeader();
									cl.Text = "Term";
									cl.Width = 60;
									instanceList.Columns.Add(cl);
									extraColumns.Add(cl);
								}
								lsi = inst.SubItems.Add(cts.concept.Name);
								lsi.ForeColor= Color.Blue;
								if(even)
									lsi.BackColor = evenColor;
								else
									lsi.BackColor = oddColor;
								lsi.Font = UNDERLINEDFONT;
								column++;
							}
						}
					}
				}
			}
		}


		public OntologyListWidget() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Built from the control's font family at 8 points for clickable name cells.
            UNDERLINEDFONT = new System.Drawing.Font(Font.FontFamily, 8, FontStyle.Underline);
            childList.MouseUp += new MouseEventHandler(childClicked);
            parentList.MouseUp += new MouseEventHandler(parentClicked);
            instanceList.MouseUp += new MouseEventHandler(instanceClicked);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.DetailsBox = new System.Windows.Forms.GroupBox();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.parentList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.childList = new System.Windows.Forms.ListView();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.instanceGroupBox = new System.Windows.Forms.GroupBox();
			this.instanceList = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.DetailsBox.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.instanceGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// DetailsBox
			// 
			this.DetailsBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.DetailsBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.descriptionLabel});
			this.DetailsBox.Location = new System.Drawing.Point(5, 5);
			this.DetailsBox.Name = "DetailsBox";
			this.DetailsBox.Size = new System.Drawing.Size(500, 100);
			this.DetailsBox.TabIndex = 1;
			this.DetailsBox.TabStop = false;
			this.DetailsBox.Text = "Details";
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.descriptionLabel.Location = new System.Drawing.Point(5, 15);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new System.Drawing.Size(490, 75);
			this.descriptionLabel.TabIndex = 2;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.parentList});
			this.groupBox2.Location = new System.Drawing.Point(5, 115);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(250, 150);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Parent Relationships";
			// 
			// parentList
			// 
			this.parentList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.parentList.BackColor = System.Drawing.SystemColors.Control;
			this.parentList.CheckBoxes = true;
			this.parentList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.columnHeader1,
																						 this.columnHeader2});
			this.parentList.FullRowSelect = true;
			this.parentList.GridLines = true;
			this.parentList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.parentList.Location = new System.Drawing.Point(5, 15);
			this.parentList.MultiSelect = false;
			this.parentList.Name = "parentList";
			this.parentList.Size = new System.Drawing.Size(240, 130);
			this.parentList.TabIndex = 0;
			this.parentList.View = System.Windows.Forms.View.Details;
			this.parentList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.itemChecked);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 164;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Type";
			this.columnHeader2.Width = 51;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.childList});
			this.groupBox3.Location = new System.Drawing.Point(255, 115);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(250, 150);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Child Relationships";
			// 
			// childList
			// 
			this.childList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.childList.BackColor = System.Drawing.SystemColors.Control;
			this.childList.CheckBoxes = true;
			this.childList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader5,
																						this.columnHeader6});
			this.childList.GridLines = true;
			this.childList.Location = new System.Drawing.Point(5, 15);
			this.childList.Name = "childList";
			this.childList.Size = new System.Drawing.Size(240, 130);
			this.childList.TabIndex = 0;
			this.childList.View = System.Windows.Forms.View.Details;
			this.childList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.itemChecked);
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Name";
			this.columnHeader5.Width = 154;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Type";
			// 
			// instanceGroupBox
			// 
			this.instanceGroupBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.instanceGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.instanceList});
			this.instanceGroupBox.Enabled = false;
			this.instanceGroupBox.Location = new System.Drawing.Point(5, 275);
			this.instanceGroupBox.Name = "instanceGroupBox";
			this.instanceGroupBox.Size = new System.Drawing.Size(500, 100);
			this.instanceGroupBox.TabIndex = 4;
			this.instanceGroupBox.TabStop = false;
			this.instanceGroupBox.Text = "Instances";
			// 
			// instanceList
			// 
			this.instanceList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.instanceList.BackColor = System.Drawing.SystemColors.Control;
			this.instanceList.CheckBoxes = true;
			this.instanceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.columnHeader3,
																						   this.columnHeader9,
																						   this.columnHeader7,
																						   this.columnHeader8,
																						   this.columnHeader4});
			this.instanceList.FullRowSelect = true;
			this.instanceList.GridLines = true;
			this.instanceList.Location = new System.Drawing.Point(5, 15);
			this.instanceList.Name = "instanceList";
			this.instanceList.Size = new System.Drawing.Size(490, 75);
			this.instanceList.TabIndex = 0;
			this.instanceList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Name";
			this.columnHeader3.Width = 80;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Score";
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Description";
			this.columnHeader7.Width = 150;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Evidence";
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Database";
			// 
			// OntologyListWidget
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.instanceGroupBox,
																		  this.groupBox3,
																		  this.groupBox2,
																		  this.DetailsBox});
			this.Name = "GraphListViewPanel";
			this.Size = new System.Drawing.Size(512, 384);
			this.DetailsBox.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.instanceGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Reacts only to clicks in the first column with a row selected, selecting the relation
		/// and its target; parentClicked selects the source instead.
		/// </summary>
		protected void childClicked(object sender, MouseEventArgs args) {
			if(sender is ListView) {
				ListView t_lv = (ListView)sender;
				if(args.X < t_lv.Columns[0].Width && t_lv.SelectedItems.Count != 0) {
					System.Windows.Forms.ListViewItem lvi = t_lv.SelectedItems[0];
					Relation rel = (Relation)lvi.Tag;
					selectionModel.setSelection(rel, rel.toConcept);
				}
			}              
		}

		protected void parentClicked(object sender, MouseEventArgs args) {
			if(sender is ListView) {
				ListView t_lv = (ListView)sender;
				if(args.X < t_lv.Columns[0].Width && t_lv.SelectedItems.Count != 0) {
					ListViewItem lvi = t_lv.SelectedItems[0];
					Relation rel = (Relation)lvi.Tag;
					selectionModel.setSelection(rel, rel.fromConcept);
				}
			}
		}

		/// <summary>
		/// Indices 0 to 4 are designer columns, so col - 5 counts among this row's other
		/// classifications, skipping its own as init did; a click in column 6 selects the second
		/// other concept.
		/// </summary>
		protected void instanceClicked(object sender, MouseEventArgs args) {
			if(instanceList.SelectedItems.Count == 0)
				return;

			int col = getColumn(args.X, instanceList);
			if(col < 5)
				return;
			col-=5;

			ListViewItem lvi = instanceList.SelectedItems[0];
			ClassifiedInstance inst = (ClassifiedInstance)lvi.Tag;

			int c = 0;
            
            ProductInstance pinst = inst.productInstance;

			if(pinst.classifiedInstances == null || 
					pinst.classifiedInstances.Length < 2)
					return;

			// find the instances
            
			Concept target = null;
			for(int j = 0; j < pinst.classifiedInstances.Length; j++) {
				ClassifiedInstance cts = pinst.classifiedInstances[j];

				if(cts != inst) {
					if(c == col) {
						target = cts.concept;
                        break;
					}
					c++;
				}
			}
			if(target != null)
				selectionModel.setSelection(target);
		}
	}
}
