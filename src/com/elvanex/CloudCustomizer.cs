/*
 * A small options panel for a chart. Two drop-down lists pick the draw style and the shading to
 * show, a numeric box sets intensity, and two check boxes toggle means and show-all. The list
 * handlers turn the selected index into public bool flags, while the other settings are read live
 * through properties. Every handler then raises itemChanged so a listener can re-read the settings
 * and redraw.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.elvanex{
	/// <summary>
	/// Summary description for CloudCustomizer.
	/// </summary>
	public class CloudCustomizer : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox meanBox;
		private System.Windows.Forms.NumericUpDown intensityBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		
		
		/// <summary>
		/// Set by drawClicked and shadeClicked from the list selections. The constructor's index 0
		/// selections make DrawLine and ShowVariance true before any listener exists.
		/// </summary>
		public bool DrawFill=false;
		public bool DrawLine=true;
		public bool DrawGradient=false;
		public bool ShowVariance=false;
		public bool ShowMaxMin=false;
		private System.Windows.Forms.ComboBox showBox;
		private System.Windows.Forms.ComboBox drawBox;
		
		
		private System.Windows.Forms.CheckBox showAllBox;
		
		
		
		/// <summary>
		/// Backing delegate for itemChanged. It starts null, so each handler checks for null before
		/// raising it.
		/// </summary>
		private event System.EventHandler dn=null;
	    public event System.EventHandler itemChanged{
	       add{ lock(this) dn+=value; }
	       remove{ lock(this) dn-=value; }  
	    }
		
		
		
		
		
		/// <summary>
		/// NumericUpDown holds a decimal, truncated here to int. The designer starts it at 50 and
		/// sets no range, so the control's default 0 to 100 applies.
		/// </summary>
		public int Intensity{
			get{
				return (int)intensityBox.Value;
			}
		}
		
		public void showAllClicked(object sender, System.EventArgs args)
		{
			if (dn!=null) dn(this,System.EventArgs.Empty);
		}
		
		public void intensityClicked(object sender, System.EventArgs args)
		{
			if (dn!=null) dn(this,System.EventArgs.Empty);
		}
		
		public bool ShowAll{
			get{
				return showAllBox.Checked;
			}
		}
		
		public bool DetailMean{
			get{
				return meanBox.Checked;
			}
		}
		


		
		public void meansClicked(object sender, System.EventArgs args)
		{
			if (dn!=null) dn(this,System.EventArgs.Empty);
		}
		
		/// <summary>
		/// Index 0 is Lines, 1 is Solid Fill and 2 is Gradient, each setting exactly one draw flag.
		/// Index -1 leaves the flags unchanged but still raises itemChanged.
		/// </summary>
		public void drawClicked(object sender, System.EventArgs args)
		{
			if (drawBox.SelectedIndex ==0){
				DrawFill=false;
                DrawLine=true;
                DrawGradient=false;	
			}
			else if (drawBox.SelectedIndex ==1){
				DrawFill=true;
                DrawLine=false;
                DrawGradient=false;	
			}
			else if (drawBox.SelectedIndex ==2){
				DrawFill=false;
                DrawLine=false;
                DrawGradient=true;	
			}
			
			if (dn!=null) dn(this,System.EventArgs.Empty);
		}
		
		/// <summary>
		/// Index 0 is Variance only, 1 is Highest/Lowest only, and 2 (Both) sets both flags true.
		/// </summary>
		public void shadeClicked(object sender, System.EventArgs args)
		{
			if (showBox.SelectedIndex ==0){
				ShowVariance=true;
                ShowMaxMin=false;
			}
			else if (showBox.SelectedIndex ==1){
				ShowVariance=false;
                ShowMaxMin=true;
			}
			else if (showBox.SelectedIndex ==2){
				ShowVariance=true;
                ShowMaxMin=true;
			}
			if (dn!=null) dn(this,System.EventArgs.Empty);
		}		
		
		

		private System.ComponentModel.Container components = null;
		

		public CloudCustomizer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Moving from no selection to index 0 fires drawClicked and shadeClicked, which set
			// the flags. No listener is attached yet, so no itemChanged is raised.
			drawBox.SelectedIndex=0;
			showBox.SelectedIndex=0;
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
		private void InitializeComponent()
		{
			this.meanBox = new System.Windows.Forms.CheckBox();
			this.intensityBox = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.showBox = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.drawBox = new System.Windows.Forms.ComboBox();
			this.showAllBox = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.intensityBox)).BeginInit();
			this.SuspendLayout();
			// 
			// meanBox
			// 
			this.meanBox.Location = new System.Drawing.Point(0, 112);
			this.meanBox.Name = "meanBox";
			this.meanBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.meanBox.Size = new System.Drawing.Size(136, 24);
			this.meanBox.TabIndex = 1;
			this.meanBox.Text = "Show Means";
			this.meanBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.meanBox.Click += new System.EventHandler(this.meansClicked);
			// 
			// intensityBox
			// 
			this.intensityBox.Location = new System.Drawing.Point(64, 80);
			this.intensityBox.Name = "intensityBox";
			this.intensityBox.Size = new System.Drawing.Size(80, 20);
			this.intensityBox.TabIndex = 3;
			this.intensityBox.Value = new System.Decimal(new int[] {
            50,
            0,
            0,
            0});
			this.intensityBox.Click += new System.EventHandler(this.intensityClicked);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 23);
			this.label1.TabIndex = 4;
			this.label1.Text = "Intensity";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 23);
			this.label2.TabIndex = 6;
			this.label2.Text = "Show";
			// 
			// showBox
			// 
			this.showBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.showBox.Items.AddRange(new object[] {
            "Variance",
            "Highest/Lowest",
            "Both"});
			this.showBox.Location = new System.Drawing.Point(40, 40);
			this.showBox.Name = "showBox";
			this.showBox.Size = new System.Drawing.Size(104, 21);
			this.showBox.TabIndex = 7;
			this.showBox.SelectedIndexChanged += new System.EventHandler(this.shadeClicked);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 23);
			this.label3.TabIndex = 8;
			this.label3.Text = "Draw";
			// 
			// drawBox
			// 
			this.drawBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.drawBox.Items.AddRange(new object[] {
            "Lines",
            "Solid Fill",
            "Gradient"});
			this.drawBox.Location = new System.Drawing.Point(40, 8);
			this.drawBox.Name = "drawBox";
			this.drawBox.Size = new System.Drawing.Size(104, 21);
			this.drawBox.TabIndex = 9;
			this.drawBox.SelectedIndexChanged += new System.EventHandler(this.drawClicked);
			// 
			// showAllBox
			// 
			this.showAllBox.Checked = true;
			this.showAllBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showAllBox.Location = new System.Drawing.Point(0, 144);
			this.showAllBox.Name = "showAllBox";
			this.showAllBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.showAllBox.Size = new System.Drawing.Size(136, 24);
			this.showAllBox.TabIndex = 10;
			this.showAllBox.Text = "Show All";
			this.showAllBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.showAllBox.CheckedChanged += new System.EventHandler(this.showAllClicked);
			// 
			// CloudCustomizer
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.showAllBox,
            this.drawBox,
            this.label3,
            this.showBox,
            this.label2,
            this.label1,
            this.intensityBox,
            this.meanBox});
			this.Name = "CloudCustomizer";
			this.Size = new System.Drawing.Size(150, 176);
			((System.ComponentModel.ISupportInitialize)(this.intensityBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
