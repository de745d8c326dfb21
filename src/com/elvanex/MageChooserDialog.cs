/*
 * Runs a fixed-size dialog in which the user picks an assay in a MageControl and builds up a list
 * of library names from it. The add button checks the chosen BioAssayData in stages (order,
 * bioassays, quantitations, scalar dimensions) and shows a message at the first stage that fails.
 * When all stages pass, it makes one name for each bioassay and each scalar quantitation and puts
 * each new name into both selectedItems and listBox1. The remove button deletes the highlighted
 * names from both, and Selected returns the collected names once the OK or Cancel button has
 * closed the dialog.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.elvanex
{
	
	/// <summary>
	/// Summary description for MageChooserDialog.
	/// </summary>
	public class MageChooserDialog : System.Windows.Forms.Form
	{
		
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		
		private com.elvanex.widget.MageControl mageControl1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button addItems;
		private System.Windows.Forms.Button removeItems;
		private System.Windows.Forms.Panel panel1;
		
		/// <summary>
		/// Stays null until the first name is added, then holds the same strings as listBox1.Items
		/// in the same order.
		/// </summary>
		protected System.Collections.ArrayList selectedItems;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public MageChooserDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		public int AssayNumber
		{
			get
			{
				return mageControl1.AssayNumber;
			}
		}
		
		public com.elvanex.mage.BioAssayData[] AssayData
		{
			get
			{
				return mageControl1.AssayData;
			}
			
			set
			{
				this.mageControl1.AssayData = value;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MageChooserDialog));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.removeItems = new System.Windows.Forms.Button();
			this.addItems = new System.Windows.Forms.Button();
			this.mageControl1 = new com.elvanex.widget.MageControl();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.removeItems,
																					this.addItems,
																					this.mageControl1,
																					this.panel1});
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(424, 240);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Choose Experiments";
			// 
			// removeItems
			// 
			this.removeItems.Image = ((System.Drawing.Image)(resources.GetObject("removeItems.Image")));
			this.removeItems.Location = new System.Drawing.Point(192, 128);
			this.removeItems.Name = "removeItems";
			this.removeItems.Size = new System.Drawing.Size(32, 23);
			this.removeItems.TabIndex = 7;
			this.removeItems.Click += new System.EventHandler(this.removeItems_Click);
			// 
			// addItems
			// 
			this.addItems.Image = ((System.Drawing.Image)(resources.GetObject("addItems.Image")));
			this.addItems.Location = new System.Drawing.Point(192, 64);
			this.addItems.Name = "addItems";
			this.addItems.Size = new System.Drawing.Size(32, 23);
			this.addItems.TabIndex = 6;
			this.addItems.Click += new System.EventHandler(this.addItems_Click);
			// 
			// mageControl1
			// 
			this.mageControl1.AssayData = null;
			this.mageControl1.Location = new System.Drawing.Point(8, 16);
			this.mageControl1.Name = "mageControl1";
			this.mageControl1.Size = new System.Drawing.Size(168, 208);
			this.mageControl1.TabIndex = 0;
			// 
			// listBox1
			// 
			this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listBox1.HorizontalScrollbar = true;
			this.listBox1.Location = new System.Drawing.Point(8, 8);
			this.listBox1.Name = "listBox1";
			this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBox1.Size = new System.Drawing.Size(168, 199);
			this.listBox1.TabIndex = 5;
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(304, 264);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 32);
			this.button1.TabIndex = 1;
			this.button1.Text = "OK";
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(48, 264);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 32);
			this.button2.TabIndex = 2;
			this.button2.Text = "Cancel";
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.listBox1});
			this.panel1.Location = new System.Drawing.Point(232, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(184, 216);
			this.panel1.TabIndex = 8;
			// 
			// MageChooserDialog
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(432, 310);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button2,
																		  this.button1,
																		  this.groupBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MageChooserDialog";
			this.Text = "MageChooserDialog";
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
		public string[] Selected
		{
			get
			{
				// If nothing has been added yet, an empty array is returned instead of null.
				if (selectedItems == null)
					return new string[0];
				else {
					string[] ss = new String[selectedItems.Count];
					// Array.Copy casts each element to string as it goes, which works because only
					// strings from makeLibName are ever stored.
					Array.Copy(selectedItems.ToArray(), 0, ss, 0, ss.Length);
					return ss;
				}	
			}
		}
		
		private void addItems_Click(object sender, System.EventArgs e)
		{
			int assayNumber = mageControl1.AssayNumber;
			// A value of -1 means no assay is selected in the control, so the click does nothing.
			if (assayNumber == -1)
				return;
			mage.BioAssayData bad = mageControl1.AssayData[assayNumber];
			if (bad.order == null)
			{
				MessageBox.Show("No data (either internal or external) directly related to this assay",
					"ElvaNex",
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
			}
			else if ((bad.bioassays == null) || (bad.bioassays.Length == 0))
			{
				MessageBox.Show("No (bio)assays directly related to this assay",
					"ElvaNex",
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
			}
			else if ((bad.quantitations == null) || (bad.quantitations.Length == 0))
			{
				MessageBox.Show("No 'quantitations' directly related to this assay",
					"ElvaNex",
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
			}
			else {
				bool scalarPresent = false;
				int j;
				for (j = 0; j < bad.quantitations.Length; j++)
				{
					if (bad.quantitations[j].scalarDimensions.Length > 0)
					{
							scalarPresent = true;
							// Setting j to the length ends the search after the first quantitation
							// that has scalar dimensions.
							j = bad.quantitations.Length;
					}
				}
				if (!scalarPresent)
				{
					MessageBox.Show("No scalar results directly related to this assay",
						"ElvaNex",
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
				}
				else {
					for (j = 0; j < bad.bioassays.Length; j++)
						for (int k = 0; k < bad.quantitations.Length; k++)
						{
							// scalarDimensions holds indexes into quantitations[k].quantitations.
							// For example, 2 bioassays and one quantitation with scalarDimensions
							// {0, 3} give 4 names.
							for (int jj = 0; jj < bad.quantitations[k].scalarDimensions.Length; jj++)
							{
								int m = bad.quantitations[k].scalarDimensions[jj];
								string lib = connection.MageReader.makeLibName(bad.bioassays[j], bad.quantitations[k].quantitations[m]);
								if (selectedItems == null)
									selectedItems = new System.Collections.ArrayList();
								// The Contains check skips names already present, so adding the
								// same assay twice adds nothing new.
								if (!selectedItems.Contains(lib))
								{
									selectedItems.Add(lib);
									this.listBox1.Items.Add(lib);
								}
							}
						}
				}
			}
				
		}

		private void removeItems_Click(object sender, System.EventArgs e)
		{
			ListBox.SelectedIndexCollection selIndices = listBox1.SelectedIndices;
			ArrayList toRemove = new ArrayList();
			// Indexes are turned into strings first, because removing items from listBox1 while
			// reading SelectedIndices would shift the remaining indexes.
			foreach (int i in selIndices)
			{
				toRemove.Add(listBox1.Items[i].ToString());
			}
			foreach (string s in toRemove)
			{
				selectedItems.Remove(s);
				listBox1.Items.Remove(s);
			}
		}
	}
}
