/*
 * A wizard step for picking whether a text file is comma- or tab-separated and whether it has a
 * header row, with a preview of its first lines. The radio and checkbox handlers push each change
 * straight into the SeperatorForm that serves as the next step. performTransition then copies the
 * file name, Mode and separator flag across again. The designer controls must exist before
 * seperatorForm is created, and seperatorForm before any handler runs.
 */
namespace com.elvanex.import{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using com.elvanex.connection;

	public class ImportForm : WizardMainForm {
		
		private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListBox listBox1;
		/// <summary>
		/// Not set in this class; performTransition hands it on to the next step unchanged.
		/// </summary>
		public com.elvanex.import.TEXTPARSEMODE Mode;

		private System.Windows.Forms.RadioButton csvCheck;
		private System.Windows.Forms.RadioButton tsvCheck;
		private System.Windows.Forms.CheckBox hasHeaderBox;
		private System.Windows.Forms.GroupBox groupBox1;
		
		protected string fileName;
		private System.Windows.Forms.Panel panel2;
		protected SeperatorForm seperatorForm;
		
		// This is the property to access the protected member
		public bool TabSeperated{
			get{ return tabSeperated;}
			set{ tabSeperated = value;
			// When this changes the selection, the radio's CheckedChanged handler also pushes the
			// value to seperatorForm.
			csvCheck.Checked = !(tabSeperated);}
		}
		
		/// <summary>
		/// Copies the chosen file, mode and separator to the next step, and always returns true so
		/// moving on is never blocked.
		/// </summary>
		protected override bool performTransition(){
				seperatorForm.FileName = FileName;
				seperatorForm.Mode = this.Mode;
				seperatorForm.TabSeperated = this.TabSeperated;
			return true;
		}
		
		/// <summary>
		/// Starts true to match the designer, which checks tsvCheck.
		/// </summary>
		protected bool tabSeperated = true;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// seperatorForm is created after InitializeComponent; the designer sets tsvCheck.Checked
		/// before hooking its handler, so no handler runs while seperatorForm is still null.
		/// </summary>
		public ImportForm(){
			// Required for Windows Form Designer support
			InitializeComponent();
			this.connection = new TextDataConnection();
			seperatorForm = new SeperatorForm();
			// The same instance is both the next step and the target of every handler update.
			NextForm = (Form)seperatorForm;
		}
		public string FileName{
			get{ return fileName;}
			set{
				fileName = value;	
				// Read some lines from the file specified to give a preview
				if(fileName != null){
					// A null or missing file leaves the previous preview in place.
					if(System.IO.File.Exists(fileName)){
						System.IO.StreamReader sr = System.IO.File.OpenText(fileName);
						// Clears the preview only when a readable file exists, so the new lines
						// replace the old ones.
						listBox1.Items.Clear();
						// Shows at most 10 lines. Empty lines and lines that fail to read still
						// use up a slot, and past end of file ReadLine returns null, which adds
						// nothing.
						for(int a=0; a< 10; a++){
							try{
								string s= sr.ReadLine();
								if(s != null && s.Length > 0)
									listBox1.Items.Add(s);
							}	
							catch(Exception){
							}
						}
						sr.Close();
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if(components != null){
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
		private void InitializeComponent(){
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.hasHeaderBox = new System.Windows.Forms.CheckBox();
            this.tsvCheck = new System.Windows.Forms.RadioButton();
            this.csvCheck = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(324, 336);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.listBox1);
            this.panel2.Location = new System.Drawing.Point(8, 112);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(304, 168);
            this.panel2.TabIndex = 6;
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new System.Drawing.Point(1, 1);
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBox1.Size = new System.Drawing.Size(295, 160);
            this.listBox1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.hasHeaderBox);
            this.groupBox1.Controls.Add(this.tsvCheck);
            this.groupBox1.Controls.Add(this.csvCheck);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(304, 96);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Format of file";
            // 
            // hasHeaderBox
            // 
            this.hasHeaderBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.hasHeaderBox.Checked = true;
            this.hasHeaderBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.hasHeaderBox.Location = new System.Drawing.Point(176, 24);
            this.hasHeaderBox.Name = "hasHeaderBox";
            this.hasHeaderBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.hasHeaderBox.Size = new System.Drawing.Size(112, 24);
            this.hasHeaderBox.TabIndex = 3;
            this.hasHeaderBox.Text = "Includes Header";
            this.hasHeaderBox.CheckedChanged += new System.EventHandler(this.hasHeaderBox_CheckedChanged);
            // 
            // tsvCheck
            // 
            this.tsvCheck.Checked = true;
            this.tsvCheck.Location = new System.Drawing.Point(16, 64);
            this.tsvCheck.Name = "tsvCheck";
            this.tsvCheck.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsvCheck.Size = new System.Drawing.Size(120, 24);
            this.tsvCheck.TabIndex = 2;
            this.tsvCheck.TabStop = true;
            this.tsvCheck.Text = "Tab Seperated";
            this.tsvCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsvCheck.CheckedChanged += new System.EventHandler(this.tsvCheck_CheckedChanged);
            // 
            // csvCheck
            // 
            this.csvCheck.Location = new System.Drawing.Point(16, 24);
            this.csvCheck.Name = "csvCheck";
            this.csvCheck.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.csvCheck.Size = new System.Drawing.Size(120, 24);
            this.csvCheck.TabIndex = 1;
            this.csvCheck.Text = "Comma Seperated";
            this.csvCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.csvCheck.CheckedChanged += new System.EventHandler(this.csvCheck_CheckedChanged);
            // 
            // ImportForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(319, 338);
            this.Controls.Add(this.panel1);
            this.Name = "ImportForm";
            this.Text = "File Format";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// With no arguments it returns without showing the form. Otherwise FileName is set first,
		/// so the preview is filled before the form appears.
		/// </summary>
		static void aMain(string[] args){
			ImportForm mainForm = new ImportForm();
			if(args.Length == 0)
				return;
			mainForm.FileName = args[0];
			Application.Run(mainForm);
		}

		/// <summary>
		/// Both radios sit in one group box, so one click fires both handlers. Choosing comma gives
		/// tsvCheck false and csvCheck !true, so both write false.
		/// </summary>
		private void tsvCheck_CheckedChanged(object sender, System.EventArgs e) {
			seperatorForm.TabSeperated = tabSeperated = tsvCheck.Checked;
		}

		private void csvCheck_CheckedChanged(object sender, System.EventArgs e) {
			seperatorForm.TabSeperated = tabSeperated = !csvCheck.Checked;
		}

		/// <summary>
		/// The header flag reaches seperatorForm only here, not in performTransition. Until the box
		/// is toggled, ContainsHeader keeps whatever value SeperatorForm starts with.
		/// </summary>
		private void hasHeaderBox_CheckedChanged(object sender, System.EventArgs e) {
			seperatorForm.ContainsHeader = hasHeaderBox.Checked;
		}
	}
}
