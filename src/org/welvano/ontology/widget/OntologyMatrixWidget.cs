/*
 * Shows a SimilarityMatrixPanel in a scrolling panel under a list view of classified instances,
 * and ties both to the shared concept and selection models. Selecting matrix cells or rows refills
 * the list through addItemToList. Each row adds blue underlined Term cells for the product's other
 * concepts. Clicking one of those cells, or double-clicking a matrix cell or column, pushes that
 * concept into the GraphSelectionModel. Changes of the current concept, from the setter or from
 * model events, rebuild the list and the matrix through init; the double-click handlers expect
 * setSelectionModel to have been called.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace org.welvano.ontology.widget
{
    public class OntologyMatrixWidget : System.Windows.Forms.UserControl,IOntologyBrowser, IScoreBrowser, IConceptBrowser, ISelectionBrowser
    {
        private System.Windows.Forms.Panel panel1;
        private SimilarityMatrixPanel similarityMatrixPanel1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        /// <summary>
        /// Term columns appended after the five fixed ones and shared by all rows; they are removed
        /// and replaced each time the list is rebuilt.
        /// </summary>
        protected System.Collections.ArrayList extraColumns = new System.Collections.ArrayList();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public OntologyMatrixWidget()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Built after InitializeComponent so this.Font is available; this fixed 8 pt
            // underlined face marks the clickable Term cells.
            UNDERLINEDFONT = new Font(this.Font.FontFamily, 8f, FontStyle.Underline);
            // Each handler reads the matrix panel's selection arrays at the moment the event
            // fires, not the event arguments.
            similarityMatrixPanel1.cellSelectionHandler += new System.EventHandler(this.cellSelected);
            similarityMatrixPanel1.rowSelectionHandler += new System.EventHandler(this.rowSelected);
            similarityMatrixPanel1.cellDoubleClickedHandler += new System.EventHandler(this.cellDoubleClicked);
            similarityMatrixPanel1.columnDoubleClickedHandler += new System.EventHandler(this.columnDoubleClicked);
        }
        protected Font UNDERLINEDFONT;
        protected ConceptModel conceptModel;
        protected ScoreModel scoreModel;
        protected GraphSelectionModel selectionModel;
        protected org.welvano.ontology.model.Concept currentConcept;
        protected org.welvano.ontology.model.Relation currentRelation;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.similarityMatrixPanel1 = new SimilarityMatrixPanel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.similarityMatrixPanel1);
            this.panel1.Location = new System.Drawing.Point(0, 60);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 325);
            this.panel1.TabIndex = 0;
            // 
            // similarityMatrixPanel1
            // 
            this.similarityMatrixPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.similarityMatrixPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.similarityMatrixPanel1.CurrentConcept = null;
            this.similarityMatrixPanel1.Name = "similarityMatrixPanel1";
            this.similarityMatrixPanel1.Size = new System.Drawing.Size(400, 325);
            this.similarityMatrixPanel1.TabIndex = 0;
            // 
            // listView1
            // 
            this.listView1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.listView1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                         this.columnHeader1,
                                                                                         this.columnHeader2,
                                                                                         this.columnHeader3,
                                                                                         this.columnHeader4,
                                                                                         this.columnHeader5});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(415, 58);
            this.listView1.TabIndex = 1;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.instanceClicked);
            // 
            // columnHeader1
            // 
            
            this.columnHeader1.Text = "Name";
            // 
            // columnHeader2
            // 
            
            this.columnHeader2.Text = "Database";
            // 
            // columnHeader3
            // 
            
            this.columnHeader3.Text = "Description";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Evidence";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Score";
            // 
            // OntologyMatrixWidget
            // 
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.panel1);
            this.Name = "InstanceSimilarityPanel";
            this.Size = new System.Drawing.Size(415, 400);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Adds one row for ci with Name, Database, Description, Evidence and Score, then one Term
        /// cell per other concept its product is classified under. The ClassifiedInstance goes in
        /// Tag so instanceClicked can map a click back to it.
        /// </summary>
        protected void addItemToList(org.welvano.ontology.model.ClassifiedInstance ci)
        {
            org.welvano.ontology.model.ProductInstance prot = ci.productInstance;
            ListViewItem lvi = listView1.Items.Add(prot.Name);
            lvi.Checked = true;
            // Needed so the colour and font set on each Term cell below take effect.
            lvi.UseItemStyleForSubItems = false;
            lvi.Tag = ci;
            ListViewItem.ListViewSubItem lvsi = lvi.SubItems.Add(prot.Database);
            lvsi = lvi.SubItems.Add(prot.Description);
            lvsi = lvi.SubItems.Add(ci.evidence);
            // A score of exactly zero is shown as an empty cell.
            if (ci.score != 0)
                lvsi = lvi.SubItems.Add(ci.score.ToString());
            else lvsi = lvi.SubItems.Add("");
            // A product with three classifications gives two Term cells, since ci itself is
            // skipped; instanceClicked replays this same skip-self order.
            if (prot.classifiedInstances != null && prot.classifiedInstances.Length >1)
            {
                int colNo = 0;
                for (int i = 0; i < prot.classifiedInstances.Length; i++)
                {
                    org.welvano.ontology.model.ClassifiedInstance ci2 = prot.classifiedInstances[i];
                    if (ci2 != ci)
                    {
                        // Columns only grow. After rows needing two and then four Term cells, four
                        // extra columns exist, and the shorter row leaves the last two empty.
                        if (extraColumns.Count <= colNo)
                        {
                            ColumnHeader ch = new ColumnHeader();
                            ch.Text = "Term";
                            ch.Width = 60;
                            listView1.Columns.Add(ch);
                            extraColumns.Add(ch);
                        }
                        lvsi = lvi.SubItems.Add(ci2.concept.Name);
                        lvsi.ForeColor = System.Drawing.Color.Blue;
                        lvsi.Font = UNDERLINEDFONT;
                        colNo++;
                    }
                }
            }

        }
        /// <summary>
        /// Rebuilds the list from the matrix cells. A selected cell adds the instance for its
        /// column index, so two selected cells in one column add that instance twice.
        /// </summary>
        protected void cellSelected(Object sender, EventArgs args)
        {
            listView1.Items.Clear();
            foreach (ColumnHeader ch in extraColumns)
                listView1.Columns.Remove(ch);
            extraColumns = new System.Collections.ArrayList();
            for (int row = 0; row < similarityMatrixPanel1.selectedCells.GetLength(0); row++)
                for (int col = 0; col < similarityMatrixPanel1.selectedCells.GetLength(1); col++)
                    if (similarityMatrixPanel1.selectedCells[row, col])
                        addItemToList(similarityMatrixPanel1.RelatedInstances[col]);
        }
        /// <summary>
        /// Selects the concept for the row of the first selected cell, scanning row by row, and
        /// stops there.
        /// </summary>
        protected void cellDoubleClicked(Object sender, EventArgs args)
        {
            for (int row = 0; row < similarityMatrixPanel1.selectedCells.GetLength(0); row++)
                for (int col = 0; col < similarityMatrixPanel1.selectedCells.GetLength(1); col++)
                    if (similarityMatrixPanel1.selectedCells[row, col])
                    {
                        selectionModel.setSelection(similarityMatrixPanel1.RelatedConcepts[row]);
                        return;
                    }
        }

        /// <summary>
        /// Uses the column index to pick from RelatedConcepts, the same list that cellDoubleClicked
        /// indexes by row.
        /// </summary>
        protected void columnDoubleClicked(Object sender, EventArgs args)
        {
            for (int col = 0; col < similarityMatrixPanel1.selectedColumns.Length; col++)
                if (similarityMatrixPanel1.selectedColumns[col])
                {
                    selectionModel.setSelection(similarityMatrixPanel1.RelatedConcepts[col]);
                    break;
                }
        }

        /// <summary>
        /// Finds the column under an x coordinate by summing widths left to right. With widths 60,
        /// 60 and 80 and x of 130, the sums are 60, 120 and 200, giving column 2. Returns -1 beyond
        /// the last column.
        /// </summary>
        protected int getColumn(int xpos, ListView lv)
        {
            int xx = 0, colNo = 0;
            foreach (ColumnHeader ch in lv.Columns)
            {
                xx += ch.Width;
                if (xpos < xx) return colNo;
                colNo++;
            }
            return -1;
        }

        /// <summary>
        /// Clicks in the five fixed columns are ignored. A click in column 6 becomes index 1, the
        /// second classification other than the row's own, found by replaying addItemToList's
        /// skip-self order over the same array.
        /// </summary>
        protected void instanceClicked(Object sender, System.Windows.Forms.MouseEventArgs args)
        {
            if (listView1.SelectedItems.Count == 0) return;
            int columnNo = getColumn(args.X, listView1);
            if (columnNo < 5) return;
            columnNo -= 5;
            ListViewItem lvi = listView1.SelectedItems[0];
            org.welvano.ontology.model.ClassifiedInstance ci = (org.welvano.ontology.model.ClassifiedInstance)lvi.Tag;
            int colNo = 0;
            org.welvano.ontology.model.ProductInstance pi = ci.productInstance;
            // With fewer than two classifications the row has no Term cells to match.
            if (pi.classifiedInstances == null || pi.classifiedInstances.Length < 2)
                return;
            org.welvano.ontology.model.Concept concept = null;
            for (int i = 0; i < pi.classifiedInstances.Length; i++)
            {
                org.welvano.ontology.model.ClassifiedInstance ci2 = pi.classifiedInstances[i];
                if (ci2 != ci)
                {
                    if (colNo == columnNo)
                    {
                        concept = ci2.concept;
                        break;
                    }
                    colNo++;
                }
            }
            if (concept != null && selectionModel != null)
                selectionModel.setSelection(concept);
        }
        protected void rowSelected(Object sender, EventArgs args)
        {
            listView1.Items.Clear();
            foreach (ColumnHeader ch in extraColumns)
                listView1.Columns.Remove(ch);
            extraColumns = new System.Collections.ArrayList();
            for (int j = 0; j < similarityMatrixPanel1.selectedRows.Length; j++)
                if (similarityMatrixPanel1.selectedRows[j])
                    addItemToList(similarityMatrixPanel1.RelatedInstances[j]);
        }
        public void setScoreModel(ScoreModel sm)
        {
            scoreModel = sm;
        }


        public void scoreConsumer(ScoreModel sm, ScoreModelEventArgs args)
        {
        }

        /// <summary>
        /// Unregisters from the previous model so its events stop reaching this widget; sm is
        /// dereferenced, so it must not be null.
        /// </summary>
        public void setSelectionModel(GraphSelectionModel sm)
        {
            if (selectionModel != null)
                selectionModel.removeConsumer(this);
            selectionModel = sm;
            selectionModel.addConsumer(this);
        }
        public void changeConsumer(ConceptModel sender, GraphChangedEventArgs args)
        {
            // A full change always rebuilds; a concept change rebuilds only when it concerns the
            // concept on show.
            if (args.ALL) init();
            else
                if (args.ConceptChanged)
                {
                    if (currentConcept == args.Concept)
                        init();
                }
            else
                    if (args.RelationChanged)
                {
                }

        }
        public void selectionConsumer(GraphSelectionModel sender, GraphSelectionEventArgs args)
        {
            // A repeated notification for the same concept and relation is ignored, sparing a
            // rebuild. Otherwise the setter runs init, and a null concept falls back to
            // conceptModel.Concept.
            if (currentRelation == args.Relation && currentConcept == args.Concept) return;
            currentRelation = args.Relation;
            this.CurrentConcept = args.Concept;
        }
        public void setConceptModel(ConceptModel cm)
        {
            // The setter runs init, which passes the concept to the matrix panel; the panel then
            // receives cm and is given the concept again.
            if (conceptModel != null)
                conceptModel.removeConsumer(this);
            conceptModel = cm;
            conceptModel.addConsumer(this);
            this.CurrentConcept = cm.Concept;
            similarityMatrixPanel1.ConceptModel = cm;
            similarityMatrixPanel1.CurrentConcept = cm.Concept;
        }

        /// <summary>
        /// Clears the list and the Term columns, then shows a single instance of the current
        /// concept. It picks the first instance whose product has more than one classification, so
        /// Term columns appear, or else the first instance. CurrentConcept must be non-null here.
        /// </summary>
        protected void init()
        {
            listView1.Items.Clear();
            foreach (ColumnHeader ch in extraColumns)
                listView1.Columns.Remove(ch);
            extraColumns = new System.Collections.ArrayList();
            if (CurrentConcept.Instances != null && CurrentConcept.Instances.Length > 0)
            {
                org.welvano.ontology.model.ClassifiedInstance ci = currentConcept.Instances[0];
                for (int i = 0; i < currentConcept.Instances.Length; i++)
                    if (currentConcept.Instances[i].productInstance.classifiedInstances.Length > 1)
                    {
                        ci = currentConcept.Instances[i];
                        break;
                    }
                addItemToList(ci);
            }
            similarityMatrixPanel1.CurrentConcept = this.CurrentConcept;
        }
        /// <summary>
        /// Lays out a 60 px list at the top and the matrix panel from y 65 down, both 10 px
        /// narrower than the control; at 415 by 400 the panel is 405 by 325.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            listView1.Size = new Size(this.Width, 60);
            listView1.Location = new Point(0,0);
            panel1.Location = new Point(0, 65);
            base.OnResize(e);
            base.OnResize(e);
            this.SuspendLayout();
            int ht = this.Height - 10;
            int wd = this.Width - 10;
            panel1.Width = wd;
            panel1.Height = ht - 65;
            listView1.Width = wd;
            listView1.Height = 60;
            panel1.Location = new Point(0, 65);
            listView1.Location = new Point(0, 0);
            similarityMatrixPanel1.Location = new Point(0,0);
            this.ResumeLayout();
            this.Invalidate();
        }

        /// <summary>
        /// Runs only the base resize handling, without the layout done in OnResize.
        /// </summary>
        public void ParentOnResize(Object sender, EventArgs e)
        {
            base.OnResize(e);
        }

        public org.welvano.ontology.model.Concept CurrentConcept
        {
            get
            {
                return currentConcept;
            }
            set
            {
                // Null falls back to conceptModel.Concept, or is ignored when no model is set; any
                // other assignment, even of the same concept, calls init.
                if (value == null && conceptModel == null) return;
                if (value == null)
                    this.currentConcept = this.conceptModel.Concept;
                else
                    this.currentConcept = value;
                init();
            }

        }

    }
}
