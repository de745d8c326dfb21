/*
 * User control for browsing ontology concepts with back and forward history. A GoViewer shows the
 * current concept, and when its ConceptsHandler fires, the list is refilled from the selected
 * relations as target concept, relation kind and source concept rows. Rows whose target has four
 * or fewer counted descendants are greyed and cannot be opened. Selecting a row, choosing a
 * bookmark or calling GoToConcept pushes the shown concept onto backList and clears forwardList,
 * while Back and Forward move concepts between the two lists. The Concept property must be set
 * first, because it creates both lists and supplies the MetaInformation used for name lookups.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using com.elvanex.model;
using org.welvano.ontology.model;

namespace com.elvanex.go.widget
{
	/// <summary>
	/// Summary description for GoGroup.
	/// </summary>
	public class GoGroup : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView goList;
		private com.elvanex.go.widget.GoViewer goMacroView;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ColumnHeader ConceptColumn;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button backButton;
		protected org.welvano.ontology.model.Concept concept;
		/// <summary>
		/// Used as a stack whose top is the last element; it stays null until Concept is set.
		/// </summary>
		protected System.Collections.ArrayList backList;
		private System.Windows.Forms.Button forwardButton;
		private System.Windows.Forms.Label termLabel;
		private System.Windows.Forms.Button button1;
		protected System.Windows.Forms.ContextMenu bookmarkMenu;
		protected System.Collections.ArrayList forwardList;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
  
		public GoGroup()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.goMacroView.ConceptsHandler+=new EventHandler(this.doConceptSelection);

			// Create bookmark menu.
			bookmarkMenu = new ContextMenu();
			// Each item's text is later looked up as a concept name by bookmark_Click, so the
			// captions must match concept names exactly.
			MenuItem bookMenuItem1 = new MenuItem("Gene_Ontology", new System.EventHandler(bookmark_Click));
			MenuItem bookMenuItem2 = new MenuItem("molecular_function", new System.EventHandler(bookmark_Click));
			MenuItem bookMenuItem3 = new MenuItem("biological_process", new System.EventHandler(bookmark_Click));
			MenuItem bookMenuItem4 = new MenuItem("cellular_component", new System.EventHandler(bookmark_Click));
			bookmarkMenu.MenuItems.Add(bookMenuItem1);
			// Items are added in a different order from their creation, so biological_process
			// appears before molecular_function.
			bookmarkMenu.MenuItems.Add(bookMenuItem3);
			bookmarkMenu.MenuItems.Add(bookMenuItem2);
			bookmarkMenu.MenuItems.Add(bookMenuItem4);
		}   
		
		/// <summary>
		/// Counts descendants by following relations whose fromConcept is con, and returns as soon
		/// as the running count exceeds maxNo. The result is exact only up to maxNo; above that it
		/// is just some value greater than maxNo. For example, with maxNo 4 and three children, the
		/// first loop gives 3; if the first child has two children, the second loop reaches 5 and
		/// returns 5 straight away.
		/// </summary>
		public int findNoChildren(int maxNo, org.welvano.ontology.model.Concept con) 
		{
			if(con==null||con.Relations==null) return 0;

			int no = 0;

			org.welvano.ontology.model.Relation[] rels = con.Relations;
			// Add the direct descendents to the count.
			for (int j=0;j<rels.Length;j++) 
			{
				if (rels[j].fromConcept == con && rels[j].toConcept != null) 
				{
					no += 1;
					if (no > maxNo) 
	{
						return no;
					}

				}
			}

			// Add the descendents descendents to the count.
			for (int j=0;j<rels.Length;j++) 
			{
				if (rels[j].fromConcept == con && rels[j].toConcept != null) 
				{
					// Each recursive call counts from zero with the same maxNo, and its result is
					// added to this level's running total.
					no += findNoChildren(maxNo, rels[j].toConcept);
					if (no > maxNo) 
					{
						return no;
					}

				}
			}

			return no;
		}

		public void doConceptSelection(Object send, System.EventArgs args) 
		{
			if(send is GoViewer)
			{
				org.welvano.ontology.model.Relation[] rels = ((GoViewer)send).SelectedConcepts;              
				// A null or empty selection leaves the current list contents untouched.
				if(rels==null||rels.Length==0) return;

				System.Collections.Hashtable hash = new Hashtable();
				this.goList.BeginUpdate();
				goList.Items.Clear();
				for(int i=0;i<rels.Length;i++) 
				{     
					if(rels[i]!=null)
					{
						if(rels[i].fromConcept != null && rels[i].toConcept != null) 
						{	    
							ListViewItem item = goList.Items.Add(rels[i].toConcept.Name);				
							item.BackColor = Color.AliceBlue;					
							// Any relation type that is not a generalisation is labelled "part
							// of".
							if(rels[i].RelationType.isGeneralisation())
								item.SubItems.Add("is a");
							else
								item.SubItems.Add("part of"); 

							item.SubItems.Add(rels[i].fromConcept.Name);
							int descendents = 0;
							try
							{
								if(rels[i].toConcept.Relations != null)
								{
									// The limit 4 matches the greying test below, so counting
									// stops as soon as the answer is known.
									descendents = findNoChildren(4, rels[i].toConcept);        
								}		    
							}
							catch(Exception e)
							{
								Console.WriteLine(e);
							}

							// Rows with no Relations, or whose counting threw, keep descendents at
							// 0 and are greyed too.
							if(!(descendents>4)) item.ForeColor = Color.Gray;
						}
					}
				}
				this.goList.EndUpdate();
			}
		}

		public org.welvano.ontology.model.Concept Concept {
			get {
				return concept;
			}
			// A new root concept discards all navigation history and disables both history
			// buttons.
			set {
				concept = value;
				this.goMacroView.Concept = concept;
				backList = new ArrayList();
				forwardList = new ArrayList();
				backButton.Enabled = false;
				forwardButton.Enabled = false;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		/// 
		private void InitializeComponent()
		{
			this.goList = new System.Windows.Forms.ListView();
			this.ConceptColumn = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.goMacroView = new com.elvanex.go.widget.GoViewer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.backButton = new System.Windows.Forms.Button();
			this.forwardButton = new System.Windows.Forms.Button();
			this.termLabel = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// goList
			// 
			this.goList.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.goList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.ConceptColumn,
																					 this.columnHeader1,
																					 this.columnHeader2});
			this.goList.FullRowSelect = true;
			this.goList.GridLines = true;
			this.goList.Location = new System.Drawing.Point(10, 72);
			this.goList.MultiSelect = false;
			this.goList.Name = "goList";
			this.goList.Size = new System.Drawing.Size(294, 464);
			this.goList.TabIndex = 0;
			this.goList.View = System.Windows.Forms.View.Details;
			this.goList.SelectedIndexChanged += new System.EventHandler(this.goList_SelectedIndexChanged);
			// 
			// ConceptColumn
			// 
			this.ConceptColumn.Text = "Concept";
			this.ConceptColumn.Width = 98;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Relationship";
			this.columnHeader1.Width = 80;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Concept";
			this.columnHeader2.Width = 106;
			// 
			// goMacroView
			// 
			this.goMacroView.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.goMacroView.BackColor = System.Drawing.SystemColors.Highlight;
			this.goMacroView.Concept = null;
			this.goMacroView.Name = "goMacroView";
			this.goMacroView.SelectedConcepts = null;
			this.goMacroView.Size = new System.Drawing.Size(448, 472);
			this.goMacroView.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.panel1.AutoScroll = true;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.goMacroView});
			this.panel1.Location = new System.Drawing.Point(312, 72);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(448, 464);
			this.panel1.TabIndex = 3;
			// 
			// backButton
			// 
			this.backButton.Location = new System.Drawing.Point(232, 8);
			this.backButton.Name = "backButton";
			this.backButton.TabIndex = 4;
			this.backButton.Text = "Back";
			this.backButton.Click += new System.EventHandler(this.backButton_Click);
			// 
			// forwardButton
			// 
			this.forwardButton.Location = new System.Drawing.Point(440, 8);
			this.forwardButton.Name = "forwardButton";
			this.forwardButton.TabIndex = 5;
			this.forwardButton.Text = "Forward";
			this.forwardButton.Click += new System.EventHandler(this.forwardButton_Click);
			// 
			// termLabel
			// 
			this.termLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.termLabel.Location = new System.Drawing.Point(16, 40);
			this.termLabel.Name = "termLabel";
			this.termLabel.Size = new System.Drawing.Size(728, 24);
			this.termLabel.TabIndex = 6;
			this.termLabel.Text = "Gene Ontology";
			this.termLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(336, 8);
			this.button1.Name = "button1";
			this.button1.TabIndex = 7;
			this.button1.Text = "Bookmarks";
			this.button1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button1_Click);
			// 
			// GoGroup
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button1,
																		  this.termLabel,
																		  this.forwardButton,
																		  this.backButton,
																		  this.panel1,
																		  this.goList});
			this.Name = "GoGroup";
			this.Size = new System.Drawing.Size(776, 552);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Stand-alone harness that hosts the control in a scrolling panel on a plain form.
		/// </summary>
		public static void aMain(string[] args)
		{
			Form f1 = new Form();
			Panel p = new Panel();
			p.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			GoGroup em = new GoGroup();
			p.Size = em.Size;
			f1.Size = p.Size;
			em.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			p.Controls.Add(em);
			f1.Controls.Add(p);
			p.AutoScroll = true;
			Application.Run(f1);
		}

		private void goList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(goList.SelectedItems==null||goList.SelectedItems.Count == 0) return;
			// Greyed rows, whose targets have four or fewer counted descendants, are not
			// navigable.
			if(goList.SelectedItems[0].ForeColor == Color.Gray) return;

			string s = goList.SelectedItems[0].Text;
			// The lookup goes through the root Concept's MetaInformation, so it needs Concept to
			// have been set.
			org.welvano.ontology.model.Concept con = this.Concept.MetaInformation.getConceptByName(s);			
			// Opening a new concept records the current one for Back and invalidates the forward
			// history.
			backList.Add(goMacroView.Concept);
			forwardList.Clear();
			forwardButton.Enabled=false;
			goMacroView.Concept=con;
			this.termLabel.Text=con.Name;
			this.backButton.Enabled=true;
		}

		private void backButton_Click(object sender, System.EventArgs e)
		{
			// Relies on backButton being disabled whenever backList is empty, since indexing an
			// empty list would throw.
			org.welvano.ontology.model.Concept con = (org.welvano.ontology.model.Concept)backList[backList.Count-1];
			org.welvano.ontology.model.Concept current = this.goMacroView.Concept;
			this.goMacroView.Concept= con;
			this.termLabel.Text=con.Name;
			backList.RemoveAt(backList.Count-1);
			if(backList.Count==0)
			{
				this.backButton.Enabled=false;
			}
			// The concept that was being shown is what gets pushed forward.
			forwardList.Add(current);
			forwardButton.Enabled=true;
		}

		private void forwardButton_Click(object sender, System.EventArgs e)
		{
			// Mirrors backButton_Click with the roles of the two lists swapped.
			org.welvano.ontology.model.Concept con = (org.welvano.ontology.model.Concept)forwardList[forwardList.Count-1];
			org.welvano.ontology.model.Concept current = this.goMacroView.Concept;
			this.goMacroView.Concept= con;
			this.termLabel.Text=con.Name;
			forwardList.RemoveAt(forwardList.Count-1);
			if(forwardList.Count==0)
			{
				this.forwardButton.Enabled=false;
			}
			backList.Add(current);
			backButton.Enabled=true;
		}

		/// <summary>
		/// Wired to MouseDown rather than Click; the menu opens just below the button.
		/// </summary>
		private void button1_Click(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Show collection of saved GO trees/terms
			bookmarkMenu.Show(button1,new System.Drawing.Point(0,button1.Height));
		}

		public void GoToConcept(string term)
		{
			if(concept!=null)
			{
				// Asking for the concept already shown adds no history entry.
				if(term.Equals(this.goMacroView.Concept.Name)) return;
				org.welvano.ontology.model.Concept con = concept.MetaInformation.getConceptByName(term);			
				// Names that do not resolve to a concept are ignored without changing the view or
				// history.
				if(con!=null)
				{
					backList.Add(goMacroView.Concept);
					forwardList.Clear();
					forwardButton.Enabled=false;
					goMacroView.Concept=con;
					this.termLabel.Text=con.Name;
					this.backButton.Enabled=true;
				}
			}
		}

		protected void bookmark_Click(Object sender, System.EventArgs args) 
		{
			if(concept != null) 
			{
				System.Windows.Forms.MenuItem mi = (System.Windows.Forms.MenuItem) sender;		
				GoToConcept(mi.Text);
			}
		}

		/// <summary>
		/// Passes straight through to the viewer's SelectedConcepts.
		/// </summary>
		public org.welvano.ontology.model.Relation[] SelectedRelations {
			get {
				return goMacroView.SelectedConcepts;
			}
			set {
				goMacroView.SelectedConcepts=value;
			}
		}
	}
}
