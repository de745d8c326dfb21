/*
 * Shows one ontology concept: its definition, its parent and child relations in two checkable
 * lists, and its classified instances. It registers as a consumer of a ConceptModel and a
 * GraphSelectionModel. Selection events set CurrentConcept, whose setter calls init to rebuild
 * every list. Change events either rebuild or only resync relation check boxes. Clicking a
 * relation name or an extra instance term pushes a new selection into the selection model, which
 * comes back through selectionConsumer. The click handlers call selectionModel without a null
 * check, so setSelectionModel must run before the user clicks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using org.welvano.ontology.model;

namespace org.welvano.ontology.widget
{
	public class OntologyListWidget : System.Windows.Forms.UserControl, IOntologyBrowser, IScoreBrowser, IConceptBrowser, ISelectionBrowser
	{
		protected ConceptModel conceptModel;
		protected ScoreModel scoreModel;
		protected GraphSelectionModel selectionModel;

		protected org.welvano.ontology.model.Concept currentConcept;
		protected org.welvano.ontology.model.Relation currentRelation;
		/// <summary>
		/// Underlined 8-point font shared by relation names and extra term cells so they look like
		/// links; created once in the constructor.
		/// </summary>
		protected System.Drawing.Font UNDERLINEDFONT;

		/// <summary>
		/// Row backgrounds alternate between these two colours; sub-items set their own colour
		/// because UseItemStyleForSubItems is false.
		/// </summary>
		protected System.Drawing.Color evenColor = Color.AliceBlue;
		protected System.Drawing.Color oddColor = Color.LightGray;

		/// <summary>
		/// "Term" headers added to instanceList after its five fixed columns; init removes and
		/// recreates them for each concept.
		/// </summary>
		protected ArrayList extraColumns = new ArrayList();

		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.GroupBox instanceGroupBox;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.Label descriptionLabel;
		private System.Windows.Forms.GroupBox DetailsBox;
		private System.Windows.Forms.ListView parentList;
		private System.Windows.Forms.ListView childList;
		private System.Windows.Forms.ListView instanceList;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OntologyListWidget()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			UNDERLINEDFONT = new System.Drawing.Font(this.Font.FontFamily, 8, System.Drawing.FontStyle.Underline);

			// Mouse-ups drive navigation; check-box toggles are wired separately to itemChecked
			// via ItemCheck in InitializeComponent, for the parent and child lists only.
			childList.MouseUp += new MouseEventHandler(childClicked);
			parentList.MouseUp += new MouseEventHandler(parentClicked);
			instanceList.MouseUp += new MouseEventHandler(instanceClicked);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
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
			this.DetailsBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.DetailsBox.Controls.AddRange(new	System.Windows.Forms.Control[] {this.descriptionLabel	});
			this.DetailsBox.Location = new System.Drawing.Point(5, 5);
			this.DetailsBox.Name = "DetailsBox";
			this.DetailsBox.Size = new System.Drawing.Size(500, 100);
			this.DetailsBox.TabIndex = 1;
			this.DetailsBox.TabStop = false;
			this.DetailsBox.Text = "Details";
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.descriptionLabel.Location = new System.Drawing.Point(5, 15);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new System.Drawing.Size(490, 75);
			this.descriptionLabel.TabIndex = 2;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new	System.Windows.Forms.Control[] {this.parentList	});
			this.groupBox2.Location = new System.Drawing.Point(5, 115);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(250, 150);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Parent Relationships";
			// 
			// parentList
			// 
			this.parentList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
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
			this.parentList.ItemCheck += new	System.Windows.Forms.ItemCheckEventHandler(this.itemChecked);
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
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.AddRange(new	System.Windows.Forms.Control[] {this.childList	});
			this.groupBox3.Location = new System.Drawing.Point(255, 115);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(250, 150);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Child Relationships";
			// 
			// childList
			// 
			this.childList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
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
			this.childList.ItemCheck += new	System.Windows.Forms.ItemCheckEventHandler(this.itemChecked);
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
			this.instanceGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.instanceGroupBox.Controls.AddRange(new	System.Windows.Forms.Control[] {this.instanceList	});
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
			this.instanceList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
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
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.instanceGroupBox,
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

		#region IScoreBrowser implementation
		public void setScoreModel(ScoreModel sm)
		{
			scoreModel = sm;
		}

		public void scoreConsumer(ScoreModel sm, ScoreModelEventArgs args)
		{

		}
		#endregion

		#region ISelectionBrowser implementation
		public void setSelectionModel(GraphSelectionModel sm)
		{
			// Detaches from the previous model so its events stop arriving here; sm must not be
			// null, since addConsumer is called on it.
			if(selectionModel != null)
				selectionModel.removeConsumer(this);
			selectionModel = sm;
			selectionModel.addConsumer(this);
		}
		#endregion

		#region IConceptBrowser implementation
		/// <summary>
		/// A full reset, or a change to the shown concept, rebuilds everything; a relation change
		/// only resyncs check boxes on rows whose Tag is that same relation object.
		/// </summary>
		public void changeConsumer(ConceptModel sender, GraphChangedEventArgs args)
		{
			if(args.ALL)
				init();
			else if(args.ConceptChanged)
			{
				if(currentConcept == args.Concept)
					init();
			}
			else if(args.RelationChanged)
			{
				foreach(ListViewItem lvi in childList.Items)
				{
					if(lvi.Tag == args.Relation)
						updateRelation(lvi, args.Relation);
				}
				foreach(ListViewItem lvi in parentList.Items)
				{
					if(lvi.Tag == args.Relation)
						updateRelation(lvi, args.Relation);
				}
			}
		}
		#endregion

		#region ISelectionBrowser implementation
		public void selectionConsumer(GraphSelectionModel sender, GraphSelectionEventArgs args)
		{
			// Skips a repeated selection so the lists are not rebuilt needlessly.
			if(currentRelation == args.Relation && currentConcept == args.Concept)
				return;
			currentRelation = args.Relation;
			CurrentConcept = args.Concept;
		}
		#endregion

		#region IOntologyBrowser implementation
		public void setConceptModel(ConceptModel cm)
		{
			if(conceptModel != null)
				conceptModel.removeConsumer(this);
			conceptModel = cm;
			conceptModel.addConsumer(this);
			// Goes through the setter, so a null model concept still triggers init with whatever
			// the model holds.
			CurrentConcept = cm.Concept;
		}
		#endregion

		public org.welvano.ontology.model.Concept CurrentConcept
		{
			get
			{
				return currentConcept;
			}
			set
			{
				// Null with no model leaves the view as is; null with a model falls back to
				// conceptModel.Concept; any other value rebuilds, even if it is the same concept.
				if(value == null && conceptModel == null)
					return;
				if(value == null)
					currentConcept = conceptModel.Concept;
				else
					currentConcept = value;
				init();
			}
		}

		protected void updateRelation(ListViewItem lvi, org.welvano.ontology.model.Relation rel)
		{
			// Setting Checked raises ItemCheck; itemChecked sees the old state and a relation
			// already matching it, so it calls nothing on the model.
			if(lvi.Checked != rel.IsNavigable) 
				lvi.Checked = rel.IsNavigable;
		}

		/// <summary>
		/// The row names the concept at the other end of rel, keeps rel in Tag for clicks and
		/// toggles, and shows rel.ToString() in the Type column.
		/// </summary>
		protected void addRelationToList(org.welvano.ontology.model.Relation rel, org.welvano.ontology.model.Concept con, ListView listView, bool even)
		{
			ListViewItem lvi = listView.Items.Add(con.Name);
			lvi.Tag = rel;
			lvi.ForeColor = System.Drawing.Color.Blue;
			if(even)
				lvi.BackColor = evenColor;
			else
				lvi.BackColor = oddColor;

			// Fires ItemCheck too, but Tag is already set and the state already matches
			// IsNavigable, so itemChecked does nothing.
			lvi.Checked = rel.IsNavigable;
			lvi.Font = UNDERLINEDFONT;
			lvi.UseItemStyleForSubItems = false;
			ListViewItem.ListViewSubItem lvsi = lvi.SubItems.Add(rel.ToString());
			if(even)
				lvsi.BackColor = evenColor;
			else
				lvsi.BackColor = oddColor;
		}

		/// <summary>
		/// ItemCheck fires before the change, so CurrentValue is the old state: a checked box being
		/// cleared disables a navigable relation, an unchecked box being set enables a
		/// non-navigable one.
		/// </summary>
		public void itemChecked(object sender, ItemCheckEventArgs args)
		{
			org.welvano.ontology.model.Relation rel = (org.welvano.ontology.model.Relation)((ListView)sender).Items[args.Index].Tag;

			if(rel == null)
				return;

			if(args.CurrentValue == CheckState.Checked)
			{
				if(rel.IsNavigable)
					conceptModel.disableRelation(rel);
			}
			else
			{
				if(!rel.IsNavigable)
					conceptModel.enableRelation(rel);
			}
		}

		/// <summary>
		/// Sums header widths in collection order; with widths 80, 60, 150 and xpos 100, 80 is not
		/// past it but 140 is, so it returns 1; past the last column it returns -1.
		/// </summary>
		protected int getColumn(int xpos, ListView lv)
		{
			int width = 0;
			int counter = 0;
			foreach (ColumnHeader ch in lv.Columns)
			{
				width += ch.Width;
				if(xpos < width)
					return counter;
				counter++;
			}
			return -1;
		}

		public void init()
		{
			if(currentConcept == null)
				return;

			if(currentConcept.Definition != null && currentConcept.Definition.Length > 0)
				descriptionLabel.Text = currentConcept.Definition;
			else
				descriptionLabel.Text = "No Description";

			DetailsBox.Text = currentConcept.Name + " (" + currentConcept.Acc + ")";

			childList.Items.Clear();
			parentList.Items.Clear();
			instanceList.Items.Clear();

			// Each list keeps its own parity so both alternate colours independently.
			bool iseven = true;
			bool pareven = true;
			// Drops the previous concept's Term columns before counting afresh.
			foreach (ColumnHeader colHead in extraColumns)
				instanceList.Columns.Remove(colHead);

			extraColumns = new ArrayList();

			for(int i=0; i<currentConcept.Relations.Length; i++)
			{
				// Relations starting at the current concept go to the child list showing
				// toConcept; every other relation goes to the parent list showing fromConcept.
				if(currentConcept.Relations[i].fromConcept.Equals(currentConcept))
				{
					addRelationToList(currentConcept.Relations[i], currentConcept.Relations[i].toConcept, childList, iseven);
					iseven = !iseven;
				}
				else
				{
					addRelationToList(currentConcept.Relations[i], currentConcept.Relations[i].fromConcept, parentList, pareven);
					pareven = !pareven;
				}
			}

			if(currentConcept.Instances != null && currentConcept.Instances.Length > 0)
			{
				instanceGroupBox.Enabled = true;
				// Flipped before each row, so the first instance gets evenColor.
				bool evenvalue = false;

				for(int i=0; i<currentConcept.Instances.Length; i++)
				{
					evenvalue = !evenvalue;
					ClassifiedInstance ci = currentConcept.Instances[i];
					ProductInstance pi = ci.productInstance;
					ListViewItem lvi = instanceList.Items.Add(pi.Name);
					if(evenvalue)
						lvi.BackColor = evenColor;
					else
						lvi.BackColor = oddColor;

					lvi.Checked = true;
					lvi.UseItemStyleForSubItems = false;
					lvi.Tag = ci;
					ListViewItem.ListViewSubItem lvsi = lvi.SubItems.Add(pi.Database);
					if(evenvalue)
						lvsi.BackColor = evenColor;
					else
						lvsi.BackColor = oddColor;

					lvsi = lvi.SubItems.Add(pi.Description);
					if(evenvalue)
						lvsi.BackColor = evenColor;
					else
						lvsi.BackColor = oddColor;


					lvsi = lvi.SubItems.Add(ci.evidence);
					if(evenvalue)
						lvsi.BackColor = evenColor;
					else
						lvsi.BackColor = oddColor;


					// A score of zero is shown as an empty cell rather than "0".
					if(ci.score != 0)
						lvsi = lvi.SubItems.Add(ci.score.ToString());
					else
						lvsi = lvi.SubItems.Add("");
					if(evenvalue)
						lvsi.BackColor = evenColor;
					else
						lvsi.BackColor = oddColor;
					

					// Adds one cell per other classification of the same product, skipping ci
					// itself; a header is added only when a row needs more than exist, so rows
					// with 1, 3 and 2 others yield 3 Term columns.
					if (pi.classifiedInstances != null && pi.classifiedInstances.Length >1)
					{
						int cc = 0;
						for(int j=0; j<pi.classifiedInstances.Length; j++)
						{
							ClassifiedInstance tci = pi.classifiedInstances[j];
							if(tci != ci)
							{
								if(extraColumns.Count <= cc)
								{
									ColumnHeader ch = new ColumnHeader();
									ch.Text = "Term";
									ch.Width = 60;
									instanceList.Columns.Add(ch);
									extraColumns.Add(ch);
								}

								lvsi = lvi.SubItems.Add(tci.concept.Name);
								lvsi.ForeColor = System.Drawing.Color.Blue;
								if(evenvalue)
									lvsi.BackColor = evenColor;
								else
									lvsi.BackColor = oddColor;

								lvsi.Font = UNDERLINEDFONT;
								cc++;
							}
						}
					}
				}
			}
		}

		protected void childClicked(object sender, MouseEventArgs args)
		{
			if(sender is ListView)
			{
				ListView lv = (ListView)sender;
				// Only a click inside the first (Name) column navigates, selecting the relation
				// together with its child concept.
				if(args.X < lv.Columns[0].Width && lv.SelectedItems.Count != 0)
				{
					ListViewItem lvi = lv.SelectedItems[0];
					org.welvano.ontology.model.Relation rel = (org.welvano.ontology.model.Relation)lvi.Tag;
					selectionModel.setSelection(rel, rel.toConcept);
				}
			}
		}

		protected void parentClicked(object sender, MouseEventArgs args)
		{
			if(sender is ListView)
			{
				ListView lv = (ListView)sender;
				if(args.X < lv.Columns[0].Width && lv.SelectedItems.Count != 0)
				{
					ListViewItem lvi = lv.SelectedItems[0];
					org.welvano.ontology.model.Relation rel = (org.welvano.ontology.model.Relation)lvi.Tag;
					// Same as childClicked, but navigates to the parent end of the relation.
					selectionModel.setSelection(rel, rel.fromConcept);
				}
			}
		}

		protected void instanceClicked(object sender, MouseEventArgs args)
		{
			if(instanceList.SelectedItems.Count == 0)
				return;

			// Columns 0 to 4 are the fixed ones; subtracting 5 gives the index among the Term
			// cells.
			int column = getColumn(args.X, instanceList);
			if(column < 5)
				return;

			column -= 5;
			ListViewItem lvi = instanceList.SelectedItems[0];
			ClassifiedInstance ci = (ClassifiedInstance)lvi.Tag;
			int cc = 0;
			ProductInstance pi = ci.productInstance;
			if (pi.classifiedInstances == null || pi.classifiedInstances.Length < 2)
				return;

			Concept con = null;
			// Walks the classifications in the same order as init, skipping ci, so the count
			// matches the clicked Term cell.
			for(int j=0; j<pi.classifiedInstances.Length; j++)
			{
				ClassifiedInstance tci = pi.classifiedInstances[j];
				if(tci != ci)
				{
					if(cc == column)
					{
						con = tci.concept;
						break;
					}
					cc++;
				}
			}
			if(con != null)
				selectionModel.setSelection(con);
		}
	}
}
