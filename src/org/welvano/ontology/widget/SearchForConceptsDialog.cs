/*
 * Searches the concepts of a ConceptModel for the typed text and lists the matches, best first. A
 * click on the search button disables it, clears abortThread and starts search on a new thread.
 * search scores each concept, sorts the results and hands them to updateSearchList, which moves
 * onto the UI thread with Invoke to fill the list view. Reset sets abortThread, and the worker
 * checks that flag between steps. Selecting a row passes its concept to selectionModel when one is
 * set; conceptModel must be set before a search or the search ends at once.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Threading;

using org.welvano.ontology.model;



namespace org.welvano.ontology.widget {
	/// <summary>
	/// Search dialog that matches concepts by name or definition on a worker thread and lists them
	/// ranked by match quality.
	/// </summary>
	public class SearchForConceptsDialog : System.Windows.Forms.Form {

		protected bool				   abortThread = false;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button searchButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		/// <summary>
		/// resultList and scoreList are parallel: entry i of scoreList is the score of entry i of
		/// resultList. Both are rebuilt on each search.
		/// </summary>
		private System.Collections.ArrayList resultList;
		private System.Collections.ArrayList scoreList;

		public ConceptModel conceptModel;
        public GraphSelectionModel selectionModel;
		private System.Windows.Forms.ListView resultListView;
		private System.Windows.Forms.CheckBox conceptNameBox;
		private System.Windows.Forms.CheckBox conceptDefinitionBox;


		private Color evenColor = Color.AliceBlue;
		private Color oddColor = Color.LightGray;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		

		public SearchForConceptsDialog() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Runs on a worker thread. Every early return turns the search button back on, because the
		/// click handler turned it off.
		/// </summary>
		protected void search () {
			
			// The list is emptied first, so a search that returns early still leaves no stale
			// results.
			this.Invoke(new MethodInvoker(resultListView.Items.Clear));
			bool searchName = conceptNameBox.Checked;
			bool searchDefinition = conceptDefinitionBox.Checked;

			// Reset sets abortThread, which this method checks between steps so a running search
			// stops.
			if (abortThread || conceptModel == null) {
				enableSearchButton(true);
				return;
			}
			
			if (!searchName && !searchDefinition) {
				enableSearchButton(true);
				return;
			}
						
			// An empty string would pass StartsWith for every name and rank every concept, so it
			// is rejected before the scan.
			string searchString = textBox1.Text.ToLower();
			if (searchString.Length == 0) {
				enableSearchButton(true);
				return;
			}
			
			resultList = new ArrayList();
			scoreList = new ArrayList();
			// Score per concept, lower is better: 1 exact name, 2 name prefix, 3 name contains, 4
			// definition contains. Only the first match counts, so each concept appears once.
			// Matching ignores case.
			for (int i=0;i<conceptModel.MetaInformation.AllConcepts.Length;i++) {
				Concept it = conceptModel.MetaInformation.AllConcepts[i];
				// For the text "cell", a concept named "Cell" scores 1, "Cell membrane" 2 and
				// "Nerve cell" 3. A concept that only mentions cell in its definition scores 4,
				// and only when the definition box is checked.
				if ( searchName && searchString.Equals(it.Name.ToLower())) {
					resultList.Add(it);
					scoreList.Add(1);
				} else if (searchName && it.Name.ToLower().StartsWith(searchString)) {
					resultList.Add(it);
					scoreList.Add(2);
				} else if ( searchName && it.Name.ToLower().IndexOf(searchString)!=-1) {
					resultList.Add(it);
					scoreList.Add(3);
				} else if (searchDefinition) {
					if (it.Definition != null) {
						if (it.Definition.ToLower().IndexOf(searchString)!=-1) {
							resultList.Add(it);
							scoreList.Add(4);
						}
					}
				}
				if (abortThread) {
					enableSearchButton(true);
					return;
				}
			}

			// The lists are copied into typed arrays so that Array.Sort can use scoreArray as keys
			// and reorder resultArray with it. The boxed scores are unboxed into the int array.
			Concept[] resultArray = new Concept[resultList.Count];
			Array.Copy(resultList.ToArray(),0,resultArray,0,resultArray.Length);
			
			int[] scoreArray = new int[scoreList.Count];
			Array.Copy(scoreList.ToArray(),0,scoreArray, 0, scoreArray.Length);

			if (abortThread) {
				enableSearchButton(true);
				return;
			}
			
			
			// Sorts the concepts by score, keeping both arrays in step. Array.Sort is not stable,
			// so order within one score can vary.
			Array.Sort(scoreArray,resultArray);
			
			if (abortThread) {
				enableSearchButton(true);
				return;
			}

			updateSearchList (resultArray);
			enableSearchButton(true);
			return;
		}
	
		protected delegate void enableSearchButtonDelegate (bool val);

		/// <summary>
		/// Controls may only be changed on the thread that created them, so calls from the worker
		/// are marshalled with Invoke.
		/// </summary>
		protected void enableSearchButton (bool val) {
			if (this.InvokeRequired) {
				enableSearchButtonDelegate dlg = new enableSearchButtonDelegate(enableSearchButtonInvoke);
				this.Invoke(dlg,new object[] {val});
			} else {
				enableSearchButtonInvoke(val);
			}
		}

		protected void enableSearchButtonInvoke ( bool val) {
			searchButton.Enabled = val;
		}

		protected delegate void updateSearchListDelegate(Concept[] resultArray);
		
		protected void updateSearchList (Concept[] resultArray) {
			if (this.InvokeRequired) {
				updateSearchListDelegate dlg = new updateSearchListDelegate(updateSearchListInvoke);
				this.Invoke(dlg,new object[] {resultArray});
			} else {
				updateSearchListInvoke(resultArray);
			}
		}

		/// <summary>
		/// First row gets evenColor, second oddColor, and so on.
		/// </summary>
		protected void updateSearchListInvoke (Concept[] resultArray)  {
			resultListView.BeginUpdate();
			bool isEven = true;
			// Rows alternate between two background colours so they are easier to read.
			for (int i=0;i<resultArray.Length;i++) {
				ListViewItem lvItem = resultListView.Items.Add(resultArray[i].Name);
				lvItem.Tag = resultArray[i];
				if (isEven)
					lvItem.BackColor = evenColor;
				else
					lvItem.BackColor = oddColor;
				isEven = !isEven;
			}
			resultListView.EndUpdate();
		}

		/// <summary>
		/// Stops any running search and clears the text box. abortThread stays true until the next
		/// click resets it.
		/// </summary>
		public void Reset() {
			abortThread = true;
			textBox1.Text = "";
			searchButton.Enabled = true;
		}
		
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.conceptNameBox = new System.Windows.Forms.CheckBox();
			this.conceptDefinitionBox = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.searchButton = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.resultListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.Location = new System.Drawing.Point(8, 16);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(144, 20);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "";
			// 
			// conceptNameBox
			// 
			this.conceptNameBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.conceptNameBox.Checked = true;
			this.conceptNameBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.conceptNameBox.Location = new System.Drawing.Point(16, 48);
			this.conceptNameBox.Name = "conceptNameBox";
			this.conceptNameBox.Size = new System.Drawing.Size(136, 24);
			this.conceptNameBox.TabIndex = 1;
			this.conceptNameBox.Text = "Concept names";
			// 
			// conceptDefinitionBox
			// 
			this.conceptDefinitionBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.conceptDefinitionBox.Checked = true;
			this.conceptDefinitionBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.conceptDefinitionBox.Location = new System.Drawing.Point(16, 80);
			this.conceptDefinitionBox.Name = "conceptDefinitionBox";
			this.conceptDefinitionBox.Size = new System.Drawing.Size(136, 24);
			this.conceptDefinitionBox.TabIndex = 2;
			this.conceptDefinitionBox.Text = "Concept Definitions";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.searchButton,
                                                                                    this.textBox1,
                                                                                    this.conceptDefinitionBox,
                                                                                    this.conceptNameBox});
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(160, 152);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Enter Search Details";
			// 
			// searchButton
			// 
			this.searchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.searchButton.Location = new System.Drawing.Point(64, 112);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(80, 24);
			this.searchButton.TabIndex = 4;
			this.searchButton.Text = "Search";
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.resultListView});
			this.groupBox2.Location = new System.Drawing.Point(8, 176);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(160, 344);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Results";
			// 
			// resultListView
			// 
			this.resultListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.resultListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                             this.columnHeader1});
			this.resultListView.FullRowSelect = true;
			this.resultListView.GridLines = true;
			this.resultListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.resultListView.HideSelection = false;
			this.resultListView.Location = new System.Drawing.Point(8, 24);
			this.resultListView.MultiSelect = false;
			this.resultListView.Name = "resultListView";
			this.resultListView.Size = new System.Drawing.Size(144, 304);
			this.resultListView.TabIndex = 0;
			this.resultListView.View = System.Windows.Forms.View.Details;
			this.resultListView.SelectedIndexChanged += new System.EventHandler(this.resultListView_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 120;
			// 
			// SearchForConceptsDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(176, 526);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBox2,
                                                                          this.groupBox1});
			this.MaximizeBox = false;
			this.Name = "SearchForConceptsDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Find";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// abortThread is cleared before the thread starts, so an earlier Reset does not stop this
		/// search. The disabled button keeps a second worker from starting until search turns it
		/// back on.
		/// </summary>
		private void searchButton_Click(object sender, System.EventArgs e) {
			searchButton.Enabled = false;
			abortThread = false;
			ThreadStart search = new ThreadStart(this.search);
			Thread searchThread = new Thread(search);
			searchThread.Start();
		}

		/// <summary>
		/// The Tag of each row holds its Concept, which is passed to the selection model when one
		/// is set.
		/// </summary>
		private void resultListView_SelectedIndexChanged(object sender, System.EventArgs e) {
			
			// SelectedIndexChanged also fires when the selection is cleared, for example by
			// Items.Clear at the start of a search, so an empty selection is ignored. MultiSelect
			// is off, so index 0 is the only selected row.
			if (resultListView.SelectedItems.Count == 0) 
				return;
			
			ListViewItem it = resultListView.SelectedItems[0];
			Concept inst = (Concept)it.Tag;
			
			if (selectionModel != null)
				selectionModel.setSelection (inst);
			
		}
	}
}
