/*
 * Form that collects an Id and a Description from two text boxes. In complex mode it also takes
 * two selections from combos filled from complexDescriptions and returns the ids at the matching
 * positions of complexIds. The filter button opens ImportFilterDialog and keeps its four prefix
 * and postfix strings. complexDescriptions must be assigned before IsComplex is set to true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.Odbc;

namespace com.elvanex.import
{
	/// <summary>
	/// Summary description for DatabaseMapping.
	/// </summary>
	public class DatabaseMapping : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
			private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox fullNameText;
		private System.Windows.Forms.TextBox idText;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox complexMappingBox;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// complexIds and complexDescriptions are parallel arrays: the description at an index
		/// names the id at that same index.
		/// </summary>
		public string[] complexIds; 
		private System.Windows.Forms.Button button3;
			
		public string[] complexDescriptions;
		public string RemovePrefix, AddPrefix, RemovePostfix, AddPostfix;
        private System.Windows.Forms.ComboBox firstMapBox;
		private System.Windows.Forms.ComboBox secondMapCombo;

		/// <summary>
		/// Returns null outside complex mode; otherwise returns the id at the chosen combo index,
		/// so a selection is required.
		/// </summary>
		public string getFirstId()
		{
			if(!isComplex)
				return null;
			else
				return complexIds[firstMapBox.SelectedIndex];
		}

		public string  getSecondId()
		{
			if(!isComplex)
				return null;
			else
				return complexIds[secondMapCombo.SelectedIndex];
		}

		public string Id
		{
			get
			{
				return idText.Text;
			}
		}

		public string Description
		{
			get
			{
				return fullNameText.Text;
			}
		}
		public bool IsComplex
		{
			get
			{
				return isComplex;
			}
			// Setting true enables the complex box, disables the filter button and appends
			// complexDescriptions to both combos, so each further true appends the list again.
			// Setting false disables the box but leaves the filter button as it was.
			set
			{
				isComplex = value;
				complexMappingBox.Enabled = isComplex;
				if(isComplex)
					button3.Enabled = false;

				if(isComplex)
				{
					firstMapBox.Items.AddRange(complexDescriptions);
					secondMapCombo.Items.AddRange(complexDescriptions);
				}
			}
		}
		protected bool isComplex = false;

		public bool HasFilter = false;

		private System.ComponentModel.Container components = null;

		public DatabaseMapping()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.fullNameText = new System.Windows.Forms.TextBox();
			this.idText = new System.Windows.Forms.TextBox();
			this.firstMapBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.complexMappingBox = new System.Windows.Forms.GroupBox();
			this.secondMapCombo = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.complexMappingBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(16, 328);
			this.button1.Name = "button1";
			this.button1.TabIndex = 0;
			this.button1.Text = "OK";
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(184, 328);
			this.button2.Name = "button2";
			this.button2.TabIndex = 1;
			this.button2.Text = "Cancel";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 23);
			this.label3.TabIndex = 9;
			this.label3.Text = "Description";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 23);
			this.label4.TabIndex = 8;
			this.label4.Text = "Id";
			// 
			// fullNameText
			// 
			this.fullNameText.Location = new System.Drawing.Point(112, 56);
			this.fullNameText.Name = "fullNameText";
			this.fullNameText.Size = new System.Drawing.Size(144, 20);
			this.fullNameText.TabIndex = 7;
			this.fullNameText.Text = "";
			// 
			// idText
			// 
			this.idText.Location = new System.Drawing.Point(112, 8);
			this.idText.Name = "idText";
			this.idText.Size = new System.Drawing.Size(144, 20);
			this.idText.TabIndex = 6;
			this.idText.Text = "";
			// 
			// firstMapBox
			// 
			this.firstMapBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.firstMapBox.Location = new System.Drawing.Point(8, 64);
			this.firstMapBox.Name = "firstMapBox";
			this.firstMapBox.Size = new System.Drawing.Size(248, 21);
			this.firstMapBox.TabIndex = 11;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 23);
			this.label2.TabIndex = 10;
			this.label2.Text = "First tag/primer type";
			// 
			// complexMappingBox
			// 
			this.complexMappingBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.secondMapCombo,
																							this.label1,
																							this.firstMapBox,
																							this.label2});
			this.complexMappingBox.Enabled = false;
			this.complexMappingBox.Location = new System.Drawing.Point(8, 136);
			this.complexMappingBox.Name = "complexMappingBox";
			this.complexMappingBox.Size = new System.Drawing.Size(264, 176);
			this.complexMappingBox.TabIndex = 13;
			this.complexMappingBox.TabStop = false;
			this.complexMappingBox.Text = "Complex Mappings";
			// 
			// secondMapCombo
			// 
			this.secondMapCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.secondMapCombo.Location = new System.Drawing.Point(8, 144);
			this.secondMapCombo.Name = "secondMapCombo";
			this.secondMapCombo.Size = new System.Drawing.Size(248, 21);
			this.secondMapCombo.TabIndex = 13;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 23);
			this.label1.TabIndex = 12;
			this.label1.Text = "Second tag/primer type";
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(144, 96);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(96, 23);
			this.button3.TabIndex = 14;
			this.button3.Text = "Define Filters...";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// DatabaseMapping
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(282, 360);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button3,
																		  this.complexMappingBox,
																		  this.label3,
																		  this.label4,
																		  this.fullNameText,
																		  this.idText,
																		  this.button2,
																		  this.button1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DatabaseMapping";
			this.ShowInTaskbar = false;
			this.Text = "DatabaseMapping";
			this.complexMappingBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void button3_Click(object sender, System.EventArgs e)
		{
			ImportFilterDialog d = new ImportFilterDialog();
			if(d.ShowDialog() == DialogResult.OK)
			{
				RemovePostfix = d.PostfixRemove;
				RemovePrefix = d.PrefixRemove;
				AddPostfix = d.PostfixAdd;
				AddPrefix = d.PrefixAdd;
				// HasFilter is true when at least one of the four strings came back non-null. On
				// Cancel, all four fields and HasFilter keep their earlier values.
				if(RemovePrefix != null || RemovePostfix != null || AddPostfix != null || AddPrefix != null)
				{
					HasFilter = true;
				}
				else
					HasFilter = false;
			}
		}
	}
}
