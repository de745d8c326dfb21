/*
 * Modal Windows Forms dialog that lets a user add, edit and delete named value filters, kept in a
 * Hashtable keyed by name with FilterByValue values and mirrored by the names in the list box. New
 * and Modify open a NewFilterDialog, then turn its operator text, value text and header into a
 * FilterByValue. Value text that does not parse as a double is accepted only if it matches an
 * entry of extraItems. The handlers edit the table object in place, so when a caller passed its
 * own table in, changes are already in that table whether the dialog closes with OK or Cancel.
 */
namespace com.elvanex.dialogs
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	using com.elvanex.stats;

	/// <summary>
	/// Summary description for FilterDialog.
	/// </summary>
	public class FilterDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button newfilterButton;
		private System.Windows.Forms.Button modifyFilterButton;
		private System.Windows.Forms.Button removeFilterButton;
		public string[] headers;
		/// <summary>
		/// Value texts accepted instead of a number; choosing one gives the filter the number 0 and
		/// keeps the text in its Label.
		/// </summary>
		protected string[] extraItems = {"Mean", "Mean+StdDev", "Mean-StdDev", "Mean+2*StdDev", "Mean-2*StdDev"};

		protected Matrix data;
		public Hashtable filters;
		/// <summary>
		/// Optional map from a displayed header to the string stored in a filter's Action; headers
		/// missing here are used as the Action unchanged.
		/// </summary>
		public Hashtable headerTable = new Hashtable();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Lists the keys in the Hashtable's enumeration order, which is not tied to the order the
		/// filters were added.
		/// </summary>
		public FilterDialog(Hashtable f, string[] h, Matrix d)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.filters = f;
			this.data = d;
			this.headers = h;
	
			// create a nice filter entry for each filter in filters
			foreach ( string filter in this.filters.Keys)
			{
				this.listBox1.Items.Add(filter);
			}	
		}

		/// <summary>
		/// Starts from an empty table, so Modify and Remove stay disabled until a filter is added.
		/// </summary>
		public FilterDialog(string[] h, Matrix d)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			data = d;
			
			modifyFilterButton.Enabled = false;
			removeFilterButton.Enabled = false;

			headers = h;
			filters = new Hashtable();
		}

		/// <summary>
		/// The filters that this dialog is responsible for. Returns all the filters
		/// as a hashtable, with the key being the name of the filter (a string) and the
		/// value being a an IFilter for quering the data.
		///
		/// Setting of the filters should never be done, and is not garaunteed
		/// to work probably.
		/// </summary>
		public Hashtable Filters
		{
			get {return filters;}
			// Replaces the table and rebuilds the list from its keys; Modify and Remove are turned
			// on when the new table has entries and are left as they were otherwise.
			set {
				filters = value; 

				if (filters.Count != 0)
				{
					 modifyFilterButton.Enabled = true;
					removeFilterButton.Enabled = true;
				}

				listBox1.Items.Clear();
				foreach (string filter in filters.Keys)
				{
					listBox1.Items.Add(filter);
				}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.newfilterButton = new System.Windows.Forms.Button();
			this.modifyFilterButton = new System.Windows.Forms.Button();
			this.removeFilterButton = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.listBox1});
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(200, 160);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Filters";
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(8, 24);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(184, 121);
			this.listBox1.TabIndex = 0;
			// 
			// newfilterButton
			// 
			this.newfilterButton.Location = new System.Drawing.Point(224, 40);
			this.newfilterButton.Name = "newfilterButton";
			this.newfilterButton.Size = new System.Drawing.Size(88, 24);
			this.newfilterButton.TabIndex = 3;
			this.newfilterButton.Text = "New..";
			this.newfilterButton.Click += new System.EventHandler(this.newfilterButton_Click);
			// 
			// modifyFilterButton
			// 
			this.modifyFilterButton.Location = new System.Drawing.Point(224, 80);
			this.modifyFilterButton.Name = "modifyFilterButton";
			this.modifyFilterButton.Size = new System.Drawing.Size(88, 24);
			this.modifyFilterButton.TabIndex = 4;
			this.modifyFilterButton.Text = "Modify...";
			this.modifyFilterButton.Click += new System.EventHandler(this.modifyFilterButton_Click);
			// 
			// removeFilterButton
			// 
			this.removeFilterButton.Location = new System.Drawing.Point(224, 120);
			this.removeFilterButton.Name = "removeFilterButton";
			this.removeFilterButton.Size = new System.Drawing.Size(88, 24);
			this.removeFilterButton.TabIndex = 5;
			this.removeFilterButton.Text = "Remove";
			this.removeFilterButton.Click += new System.EventHandler(this.removeFilterButton_Click);
			// 
			// button4
			// 
			this.button4.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button4.Location = new System.Drawing.Point(24, 200);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(88, 24);
			this.button4.TabIndex = 6;
			this.button4.Text = "OK";
			// 
			// button5
			// 
			this.button5.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button5.Location = new System.Drawing.Point(200, 200);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(88, 24);
			this.button5.TabIndex = 7;
			this.button5.Text = "Cancel";
			// 
			// FilterDialog
			// 
			this.AcceptButton = this.button4;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button5;
			this.ClientSize = new System.Drawing.Size(328, 246);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button5,
																		  this.button4,
																		  this.removeFilterButton,
																		  this.modifyFilterButton,
																		  this.newfilterButton,
																		  this.groupBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FilterDialog";
			this.Text = "FilterDialog";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void newfilterButton_Click(object sender, System.EventArgs e)
		{
			NewFilterDialog nf = new NewFilterDialog();
			nf.HeaderValues = headers;
			// Preselects the first header, so headers needs at least one entry or this indexing
			// throws.
			nf.HeaderName = headers[0];
			nf.ShowDialog(this);

			// They actually made a decision to make a filter

			if (nf.DialogResult == DialogResult.OK)
			{
				string s = nf.FilterName;

				// A name already in use is discarded for the first free name of Filter, Filter1,
				// Filter2 and so on; with Filter and Filter1 taken, the loop tries Filter, then
				// Filter1, and settles on Filter2.
				if (filters.Contains(s))
				{
					string dfn = "Filter";
					string n = dfn;
					int i = 1;
					
					while ( filters.Contains(n) )
						n = dfn + i++;

					s = n;
				}

				string o = nf.OperatorName;
				string v = nf.ValueName;
				string hd = nf.HeaderName;

				FilterByValue.Operator fo;

				// Any operator text not listed, including ">", maps to GreaterThan.
				switch (o)
				{
					case "=":  fo = FilterByValue.Operator.EqualTo; break;
					case "!=": fo = FilterByValue.Operator.NotEqualTo; break;
					case "<":  fo = FilterByValue.Operator.LessThan; break;
					case "<=": fo = FilterByValue.Operator.LessThanOrEqual; break;
					case ">=": fo = FilterByValue.Operator.GreaterThanOrEqual; break;
					default: fo = FilterByValue.Operator.GreaterThan; break;
				}

				FilterByValue f = null;
				double val = 0;
				string extraItem="";

				try 
				{
					// double.Parse uses the current culture; on a FormatException the text is
					// checked against extraItems, and an unmatched text shows an error and returns
					// without adding a filter.
					val = double.Parse(v);
				}
				catch (FormatException)
				{
					bool bad = true;
					for (int i = 0; i < this.extraItems.Length; i++)
					{
						if (this.extraItems[i].Equals(v))
						{
							extraItem = v;
							bad = false;
						}
					}
	
					if (bad)
					{
						MessageBox.Show ("You need to enter a number (" + v + " is not valid)", "Parse Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}

				f = new FilterByValue(fo, val);
				
				// Action gets the mapped header when headerTable has one, while DisplayHeader
				// keeps the header as shown so Modify can preselect it.
				if ( headerTable.Contains(hd))
					f.Action = (string)headerTable[hd];
				else
					f.Action = hd;

				f.DisplayHeader = hd;
				f.Label = extraItem;
				
				// List and table are updated together so each list entry stays equal to a key of
				// filters.
				listBox1.Items.Add(s);
				filters.Add(s, f);
				
				if (!this.modifyFilterButton.Enabled)
					this.modifyFilterButton.Enabled = true;
				
				if (!this.removeFilterButton.Enabled)
					this.removeFilterButton.Enabled = true;
			}
		}

		private void modifyFilterButton_Click(object sender, System.EventArgs e)
		{
			if ( listBox1.SelectedItem == null)
				return;

			string name = (string)listBox1.SelectedItem; // Old name
			if (name == null)
				return;

			// The index is kept so the edited filter goes back into the same list position.
			int index = listBox1.SelectedIndex;

			NewFilterDialog nf = new NewFilterDialog();

			FilterByValue f = (FilterByValue)filters[name];

			nf.HeaderValues = headers;
			// A filter built from an extraItems text shows that text again rather than its stored
			// 0.
			if (f.Label == null || f.Label.Length == 0)
				nf.ValueName = f.Item.ToString();
			else
				nf.ValueName = f.Label;
			
			nf.HeaderName = f.DisplayHeader;
			nf.FilterName = name;
			
			switch(f.Operation)
			{
				case FilterByValue.Operator.EqualTo: nf.OperatorName = "="; break;
				case FilterByValue.Operator.NotEqualTo: nf.OperatorName = "!="; break;
				case FilterByValue.Operator.LessThan: nf.OperatorName = "<"; break;
				case FilterByValue.Operator.LessThanOrEqual: nf.OperatorName = "<="; break;
				case FilterByValue.Operator.GreaterThanOrEqual: nf.OperatorName = ">="; break;
				default: nf.OperatorName = ">"; break;
			}
			
			nf.ShowDialog(this);
			
			if (nf.DialogResult == DialogResult.OK)
			{
				string s = nf.FilterName;

				// Keeping the old name is allowed; only a clash with a different filter triggers
				// the Filter, Filter1, and so on fallback.
				if (filters.Contains(s) && !s.Equals(name))
				{
					string dfn = "Filter";
					string n = dfn;
					int i = 1;
					
					while ( filters.Contains(n) )
						n = dfn + i++;

					s = n;
				}

				string o = nf.OperatorName;
				string v = nf.ValueName;
				string hd = nf.HeaderName;

				FilterByValue.Operator fo;

				switch (o)
				{
					case "=":  fo = FilterByValue.Operator.EqualTo; break;
					case "!=": fo = FilterByValue.Operator.NotEqualTo; break;
					case "<":  fo = FilterByValue.Operator.LessThan; break;
					case "<=": fo = FilterByValue.Operator.LessThanOrEqual; break;
					case ">=": fo = FilterByValue.Operator.GreaterThanOrEqual; break;
					default: fo = FilterByValue.Operator.GreaterThan; break;
				}

				FilterByValue newF = null;
				double val = 0;
				string extraItem="";

				try 
				{
					val = double.Parse(v);
				}
				catch (FormatException)
				{
					bool bad = true;
					for (int i = 0; i < this.extraItems.Length; i++)
					{
						if (this.extraItems[i].Equals(v))
						{
							extraItem = v;
							bad = false;
						}
					}
	
					if (bad)
					{
						MessageBox.Show ("You need to enter a number (" + v + " is not valid)", "Parse Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
				
				newF = new FilterByValue(fo, val);
				
				if ( headerTable.Contains(hd))
					newF.Action = (string)headerTable[hd];
				else
					newF.Action = hd;

				newF.DisplayHeader = hd;
				newF.Label = extraItem;
				
				if (!modifyFilterButton.Enabled)
					this.modifyFilterButton.Enabled = true;

				if (!removeFilterButton.Enabled)
					this.removeFilterButton.Enabled = true;
				
				// The old entry is removed before adding, because Hashtable.Add throws on an
				// existing key and the new name may equal the old one.
				listBox1.Items.Remove(name);
				filters.Remove(name);
				
				// Removing shifted later items up by one, so inserting at the saved index puts the
				// edited filter back in its original slot.
				listBox1.Items.Insert(index, s);
				filters.Add(s, newF);
			}
		}

		private void removeFilterButton_Click(object sender, System.EventArgs e)
		{
			if ( listBox1.SelectedItem == null)
				return;

			string name = (string)listBox1.SelectedItem; // Old name
			if (name == null)
				return;

			listBox1.Items.Remove(name);
			filters.Remove(name);


			// With no filters left, Modify and Remove are turned off while New stays available.
			if (listBox1.Items.Count == 0 )
			{
				this.modifyFilterButton.Enabled = false;
				this.removeFilterButton.Enabled = false;
			}
		}
	}
}
