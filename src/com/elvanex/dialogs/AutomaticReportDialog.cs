/*
 * Shows a fixed-size, centred form that collects report-generation settings: an output file path,
 * two include flags, and per-method clustering options for four method groups. Callers read the
 * results through the read-only properties, which pass the current control values straight
 * through. The OK and Cancel buttons carry DialogResult values and are wired as the form's accept
 * and cancel buttons. Each CheckedChanged handler enables or disables the controls that depend on
 * one checkbox. The starting Enabled states are set by hand in InitializeComponent to match the
 * starting Checked states, because the handlers only run on a change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.elvanex.dialogs
{
	/// <summary>
	/// Summary description for AutomaticReportDialog.
	/// </summary>
	public class AutomaticReportDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox cosineBox;
		private System.Windows.Forms.CheckBox eucBox;
		private System.Windows.Forms.CheckBox sddBox;
		private System.Windows.Forms.CheckBox emBox;
		private System.Windows.Forms.CheckBox eucRankBox;
		private System.Windows.Forms.CheckBox sddRankBox;
		private System.Windows.Forms.CheckBox eucPcaBox;
		private System.Windows.Forms.CheckBox sddPcaBox;
		private System.Windows.Forms.GroupBox eucGroup;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.NumericUpDown eucNoNumeric;
		private System.Windows.Forms.CheckBox guessEucBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown eucSizeNumeric;
		private System.Windows.Forms.GroupBox sddGroup;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox sddGuessBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown sddNumberNumeric;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown sddSizeNumeric;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.NumericUpDown cosineSizeNumeric;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.CheckBox cosineGuessBox;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.NumericUpDown cosineNumberNumeric;
		private System.Windows.Forms.CheckBox cosineRandomBox;
		private System.Windows.Forms.CheckBox cosineAnchorBox;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.CheckBox cosineRankBox;
		private System.Windows.Forms.CheckBox cosinePcaBox;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.TextBox fileText;
		private System.Windows.Forms.Button changeFileButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.GroupBox cosineGroup;
		private System.Windows.Forms.GroupBox emGroup;
		private System.Windows.Forms.CheckBox emGuessBox;
		private System.Windows.Forms.CheckBox emRankBox;
		private System.Windows.Forms.CheckBox emPcaBox;
		private System.Windows.Forms.NumericUpDown emNumberNumeric;
		private System.Windows.Forms.CheckBox useDataBox;
		private System.Windows.Forms.CheckBox useAllClustersBox;
		private System.Windows.Forms.CheckBox eucRandomBox;
		private System.Windows.Forms.CheckBox eucAnchorBox;
		/// <summary>
		/// Master switch for all method groups: the four Use properties AND it with their own
		/// method checkbox, and its handler disables groupBox1.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.CheckBox emDistBox;
		private System.Windows.Forms.CheckBox emBumpBox;


		public bool UseEucledian
		{
			// Returns true only if both boxes are checked. For example, with the master switch
			// cleared and eucBox still checked by default, this returns false. That holds even
			// though eucBox keeps its checked state while disabled.
			get{return checkBox1.Checked && eucBox.Checked;}
		}

		public bool UseCosine
		{
			get{return checkBox1.Checked && cosineBox.Checked;}
		}

		public bool UseSdd
		{
			get{return checkBox1.Checked && sddBox.Checked;}
		}

		public bool UseEm
		{
			get{return checkBox1.Checked && emBox.Checked;}
		}

		public String FileName
		{
			get{return this.fileText.Text;}
		}

		public bool UseAllClusters
		{
			get{return this.useAllClustersBox.Checked;}
		}

		public bool UseAllData
		{
			get{return this.useDataBox.Checked;}
		}

		/// <summary>
		/// Unlike the Use properties, this and the other Rank, Pca, Guess, Random, Anchor and size
		/// getters ignore the master switch and the method box. They return the control's value
		/// even when its group is disabled, so callers need to check the matching Use property
		/// first.
		/// </summary>
		public bool RankEuc
		{
			get{return this.eucRankBox.Checked;}
		}

		public bool RankCosine
		{
			get{return this.cosineRankBox.Checked;}
		}

		public bool RankSdd
		{
			get{return this.sddRankBox.Checked;}
		}

		public bool RankEm
		{
			get{return this.emRankBox.Checked;}
		}

		public bool PcaEuc
		{
			get{return this.eucPcaBox.Checked;}
		}

		public bool PcaCosine
		{
			get{return this.cosinePcaBox.Checked;}
		}

		public bool PcaSdd
		{
			get{return this.sddPcaBox.Checked;}
		}

		public bool PcaEm
		{
			get{return this.emPcaBox.Checked;}
		}

		/// <summary>
		/// When this is true, the matching count control is disabled but still holds a value.
		/// NoInitialEuc would then still return its default of 1000.
		/// </summary>
		public bool GuessEuc
		{
			get{return this.guessEucBox.Checked;}
		}

		public bool GuessCosine
		{
			get{return this.cosineGuessBox.Checked;}
		}

		public bool GuessSdd
		{
			get{return this.sddGuessBox.Checked;}
		}

		public bool GuessEm
		{
			get{return this.emGuessBox.Checked;}
		}

		public int NoInitialEuc
		{
			// The decimal value is truncated to int. The control is limited to 2 through 1000000
			// and shows no decimal places, so the cast cannot overflow.
			get{return (int)this.eucNoNumeric.Value;}
		}

		public int NoInitialCosine
		{
			get{return (int)this.cosineNumberNumeric.Value;}
		}

		public int NoInitialSdd
		{
			get{return (int)this.sddNumberNumeric.Value;}
		}

		public int NoInitialEm
		{
			get{return (int)this.emNumberNumeric.Value;}
		}

		public bool RandomEuc
		{
			get{return this.eucRandomBox.Checked;}
		}

		public bool RandomCosine
		{
			get{return this.cosineRandomBox.Checked;}
		}

		/// <summary>
		/// Defaults are 2 for Euclidean and cosine and 3 for SDD, each with a minimum of 2.
		/// </summary>
		public int SizeClusterEuc
		{
			get{return (int)this.eucSizeNumeric.Value;}
		}

		public int SizeClusterCosine
		{
			get{return (int)this.cosineSizeNumeric.Value;}
		}

		public int SizeClusterSdd
		{
			get{return (int)this.sddSizeNumeric.Value;}
		}

		public bool UseDistEm
		{
			get{return this.emDistBox.Checked;}
		}

		public bool UseBumpEm
		{
			get{return this.emBumpBox.Checked;}
		}

		public bool AnchorEuc
		{
			get{return this.eucAnchorBox.Checked;}
		}

		public bool AnchorCosine
		{
			get{return this.cosineAnchorBox.Checked;}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AutomaticReportDialog()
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

		/// <summary>
		/// Sets each control's starting Checked and Enabled state. The euc and sdd groups start
		/// enabled with their boxes checked, while the cosine and em groups start disabled with
		/// their boxes cleared. Every count control starts disabled because every Best Guess box
		/// starts checked. If you change a default Checked value, change the dependent Enabled
		/// value with it, or the two stay out of step until the box is toggled.
		/// </summary>
		private void InitializeComponent()
		{
			this.useDataBox = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.useAllClustersBox = new System.Windows.Forms.CheckBox();
			this.changeFileButton = new System.Windows.Forms.Button();
			this.fileText = new System.Windows.Forms.TextBox();
			this.sddGroup = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.sddSizeNumeric = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.sddRankBox = new System.Windows.Forms.CheckBox();
			this.sddPcaBox = new System.Windows.Forms.CheckBox();
			this.panel8 = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.sddGuessBox = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.sddNumberNumeric = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.eucGroup = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.eucSizeNumeric = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.guessEucBox = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.eucNoNumeric = new System.Windows.Forms.NumericUpDown();
			this.eucRandomBox = new System.Windows.Forms.CheckBox();
			this.eucAnchorBox = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.eucRankBox = new System.Windows.Forms.CheckBox();
			this.eucPcaBox = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.emBox = new System.Windows.Forms.CheckBox();
			this.sddBox = new System.Windows.Forms.CheckBox();
			this.cosineBox = new System.Windows.Forms.CheckBox();
			this.eucBox = new System.Windows.Forms.CheckBox();
			this.cosineGroup = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.cosineSizeNumeric = new System.Windows.Forms.NumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.cosineGuessBox = new System.Windows.Forms.CheckBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cosineNumberNumeric = new System.Windows.Forms.NumericUpDown();
			this.cosineRandomBox = new System.Windows.Forms.CheckBox();
			this.cosineAnchorBox = new System.Windows.Forms.CheckBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.cosineRankBox = new System.Windows.Forms.CheckBox();
			this.cosinePcaBox = new System.Windows.Forms.CheckBox();
			this.panel9 = new System.Windows.Forms.Panel();
			this.panel10 = new System.Windows.Forms.Panel();
			this.panel11 = new System.Windows.Forms.Panel();
			this.panel12 = new System.Windows.Forms.Panel();
			this.emGroup = new System.Windows.Forms.GroupBox();
			this.label17 = new System.Windows.Forms.Label();
			this.emRankBox = new System.Windows.Forms.CheckBox();
			this.emPcaBox = new System.Windows.Forms.CheckBox();
			this.panel6 = new System.Windows.Forms.Panel();
			this.label18 = new System.Windows.Forms.Label();
			this.emGuessBox = new System.Windows.Forms.CheckBox();
			this.label19 = new System.Windows.Forms.Label();
			this.emNumberNumeric = new System.Windows.Forms.NumericUpDown();
			this.label20 = new System.Windows.Forms.Label();
			this.panel13 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label22 = new System.Windows.Forms.Label();
			this.emDistBox = new System.Windows.Forms.CheckBox();
			this.emBumpBox = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.sddGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sddSizeNumeric)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sddNumberNumeric)).BeginInit();
			this.eucGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eucSizeNumeric)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eucNoNumeric)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.cosineGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cosineSizeNumeric)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cosineNumberNumeric)).BeginInit();
			this.panel9.SuspendLayout();
			this.panel11.SuspendLayout();
			this.emGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.emNumberNumeric)).BeginInit();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// useDataBox
			// 
			this.useDataBox.Location = new System.Drawing.Point(512, 8);
			this.useDataBox.Name = "useDataBox";
			this.useDataBox.Size = new System.Drawing.Size(168, 24);
			this.useDataBox.TabIndex = 0;
			this.useDataBox.Text = "Include All Expression Data";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.sddGroup,
																					this.eucGroup,
																					this.emBox,
																					this.sddBox,
																					this.cosineBox,
																					this.eucBox,
																					this.cosineGroup,
																					this.emGroup});
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(792, 552);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Additional Clusters";
			// 
			// useAllClustersBox
			// 
			this.useAllClustersBox.Location = new System.Drawing.Point(688, 8);
			this.useAllClustersBox.Name = "useAllClustersBox";
			this.useAllClustersBox.Size = new System.Drawing.Size(120, 24);
			this.useAllClustersBox.TabIndex = 28;
			this.useAllClustersBox.Text = "Include All Clusters";
			// 
			// changeFileButton
			// 
			this.changeFileButton.Location = new System.Drawing.Point(456, 8);
			this.changeFileButton.Name = "changeFileButton";
			this.changeFileButton.Size = new System.Drawing.Size(32, 20);
			this.changeFileButton.TabIndex = 26;
			this.changeFileButton.Text = "...";
			this.changeFileButton.Click += new System.EventHandler(this.changeFileButton_Click);
			// 
			// fileText
			// 
			this.fileText.Location = new System.Drawing.Point(288, 8);
			this.fileText.Name = "fileText";
			this.fileText.Size = new System.Drawing.Size(160, 20);
			this.fileText.TabIndex = 25;
			this.fileText.Text = "c:\\seqexpressoutput\\index.html";
			// 
			// sddGroup
			// 
			this.sddGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.label10,
																				   this.sddSizeNumeric,
																				   this.label6,
																				   this.sddRankBox,
																				   this.sddPcaBox,
																				   this.panel8,
																				   this.label7,
																				   this.sddGuessBox,
																				   this.label8,
																				   this.sddNumberNumeric,
																				   this.label9,
																				   this.panel7});
			this.sddGroup.Location = new System.Drawing.Point(160, 160);
			this.sddGroup.Name = "sddGroup";
			this.sddGroup.Size = new System.Drawing.Size(624, 120);
			this.sddGroup.TabIndex = 14;
			this.sddGroup.TabStop = false;
			this.sddGroup.Text = "SDD Clustering Options";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(432, 40);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(120, 16);
			this.label10.TabIndex = 23;
			this.label10.Text = "Minimum cluster size:";
			// 
			// sddSizeNumeric
			// 
			this.sddSizeNumeric.Location = new System.Drawing.Point(560, 40);
			this.sddSizeNumeric.Maximum = new System.Decimal(new int[] {
																		   1000000,
																		   0,
																		   0,
																		   0});
			this.sddSizeNumeric.Minimum = new System.Decimal(new int[] {
																		   2,
																		   0,
																		   0,
																		   0});
			this.sddSizeNumeric.Name = "sddSizeNumeric";
			this.sddSizeNumeric.Size = new System.Drawing.Size(56, 20);
			this.sddSizeNumeric.TabIndex = 22;
			this.sddSizeNumeric.Value = new System.Decimal(new int[] {
																		 3,
																		 0,
																		 0,
																		 0});
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(16, 24);
			this.label6.Name = "label6";
			this.label6.TabIndex = 21;
			this.label6.Text = "Pre-processing:";
			// 
			// sddRankBox
			// 
			this.sddRankBox.Checked = true;
			this.sddRankBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.sddRankBox.Location = new System.Drawing.Point(16, 56);
			this.sddRankBox.Name = "sddRankBox";
			this.sddRankBox.TabIndex = 6;
			this.sddRankBox.Text = "Rank-transform";
			// 
			// sddPcaBox
			// 
			this.sddPcaBox.Location = new System.Drawing.Point(16, 88);
			this.sddPcaBox.Name = "sddPcaBox";
			this.sddPcaBox.Size = new System.Drawing.Size(160, 24);
			this.sddPcaBox.TabIndex = 10;
			this.sddPcaBox.Text = "Use Principle Components";
			// 
			// panel8
			// 
			this.panel8.BackColor = System.Drawing.SystemColors.ControlText;
			this.panel8.Location = new System.Drawing.Point(184, 16);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(1, 100);
			this.panel8.TabIndex = 13;
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(208, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(136, 16);
			this.label7.TabIndex = 21;
			this.label7.Text = "Initialisation Parameters:";
			// 
			// sddGuessBox
			// 
			this.sddGuessBox.Checked = true;
			this.sddGuessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.sddGuessBox.Location = new System.Drawing.Point(200, 48);
			this.sddGuessBox.Name = "sddGuessBox";
			this.sddGuessBox.Size = new System.Drawing.Size(104, 16);
			this.sddGuessBox.TabIndex = 21;
			this.sddGuessBox.Text = "Best Guess";
			this.sddGuessBox.CheckedChanged += new System.EventHandler(this.sddGuessBox_CheckedChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(208, 72);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(104, 16);
			this.label8.TabIndex = 21;
			this.label8.Text = "Number of factors:";
			// 
			// sddNumberNumeric
			// 
			this.sddNumberNumeric.Enabled = false;
			this.sddNumberNumeric.Location = new System.Drawing.Point(312, 72);
			this.sddNumberNumeric.Maximum = new System.Decimal(new int[] {
																			 1000000,
																			 0,
																			 0,
																			 0});
			this.sddNumberNumeric.Minimum = new System.Decimal(new int[] {
																			 2,
																			 0,
																			 0,
																			 0});
			this.sddNumberNumeric.Name = "sddNumberNumeric";
			this.sddNumberNumeric.Size = new System.Drawing.Size(56, 20);
			this.sddNumberNumeric.TabIndex = 21;
			this.sddNumberNumeric.Value = new System.Decimal(new int[] {
																		  10,
																		  0,
																		  0,
																		  0});
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(424, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(136, 16);
			this.label9.TabIndex = 21;
			this.label9.Text = "Clustering Parameters:";
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.SystemColors.ControlText;
			this.panel7.Location = new System.Drawing.Point(408, 16);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(1, 100);
			this.panel7.TabIndex = 14;
			// 
			// eucGroup
			// 
			this.eucGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.label5,
																				   this.eucSizeNumeric,
																				   this.label4,
																				   this.guessEucBox,
																				   this.label3,
																				   this.eucNoNumeric,
																				   this.eucRandomBox,
																				   this.eucAnchorBox,
																				   this.label2,
																				   this.label1,
																				   this.eucRankBox,
																				   this.eucPcaBox,
																				   this.panel1,
																				   this.panel3});
			this.eucGroup.Location = new System.Drawing.Point(160, 24);
			this.eucGroup.Name = "eucGroup";
			this.eucGroup.Size = new System.Drawing.Size(624, 128);
			this.eucGroup.TabIndex = 11;
			this.eucGroup.TabStop = false;
			this.eucGroup.Text = "Eucledean Clustering Options";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(424, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(120, 16);
			this.label5.TabIndex = 20;
			this.label5.Text = "Minimum cluster size:";
			// 
			// eucSizeNumeric
			// 
			this.eucSizeNumeric.Location = new System.Drawing.Point(560, 48);
			this.eucSizeNumeric.Maximum = new System.Decimal(new int[] {
																		   1000000,
																		   0,
																		   0,
																		   0});
			this.eucSizeNumeric.Minimum = new System.Decimal(new int[] {
																		   2,
																		   0,
																		   0,
																		   0});
			this.eucSizeNumeric.Name = "eucSizeNumeric";
			this.eucSizeNumeric.Size = new System.Drawing.Size(56, 20);
			this.eucSizeNumeric.TabIndex = 19;
			this.eucSizeNumeric.Value = new System.Decimal(new int[] {
																		 2,
																		 0,
																		 0,
																		 0});
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(424, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(136, 16);
			this.label4.TabIndex = 18;
			this.label4.Text = "Clustering Parameters:";
			// 
			// guessEucBox
			// 
			this.guessEucBox.Checked = true;
			this.guessEucBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.guessEucBox.Location = new System.Drawing.Point(208, 48);
			this.guessEucBox.Name = "guessEucBox";
			this.guessEucBox.Size = new System.Drawing.Size(104, 16);
			this.guessEucBox.TabIndex = 17;
			this.guessEucBox.Text = "Best Guess";
			this.guessEucBox.CheckedChanged += new System.EventHandler(this.guessEucBox_CheckedChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(240, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 16;
			this.label3.Text = "Number of clusters:";
			// 
			// eucNoNumeric
			// 
			this.eucNoNumeric.Enabled = false;
			this.eucNoNumeric.Location = new System.Drawing.Point(344, 72);
			this.eucNoNumeric.Maximum = new System.Decimal(new int[] {
																		 1000000,
																		 0,
																		 0,
																		 0});
			this.eucNoNumeric.Minimum = new System.Decimal(new int[] {
																		 2,
																		 0,
																		 0,
																		 0});
			this.eucNoNumeric.Name = "eucNoNumeric";
			this.eucNoNumeric.Size = new System.Drawing.Size(56, 20);
			this.eucNoNumeric.TabIndex = 15;
			this.eucNoNumeric.Value = new System.Decimal(new int[] {
																	   1000,
																	   0,
																	   0,
																	   0});
			// 
			// eucRandomBox
			// 
			this.eucRandomBox.Location = new System.Drawing.Point(208, 96);
			this.eucRandomBox.Name = "eucRandomBox";
			this.eucRandomBox.TabIndex = 14;
			this.eucRandomBox.Text = "Random Seed";
			// 
			// eucAnchorBox
			// 
			this.eucAnchorBox.Checked = true;
			this.eucAnchorBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.eucAnchorBox.Location = new System.Drawing.Point(424, 88);
			this.eucAnchorBox.Name = "eucAnchorBox";
			this.eucAnchorBox.Size = new System.Drawing.Size(144, 24);
			this.eucAnchorBox.TabIndex = 13;
			this.eucAnchorBox.Text = "Anchor Cluster Centers";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(208, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 16);
			this.label2.TabIndex = 11;
			this.label2.Text = "Initialisation Parameters:";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.TabIndex = 10;
			this.label1.Text = "Pre-processing:";
			// 
			// eucRankBox
			// 
			this.eucRankBox.Checked = true;
			this.eucRankBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.eucRankBox.Location = new System.Drawing.Point(16, 56);
			this.eucRankBox.Name = "eucRankBox";
			this.eucRankBox.TabIndex = 5;
			this.eucRankBox.Text = "Rank-transform";
			// 
			// eucPcaBox
			// 
			this.eucPcaBox.Checked = true;
			this.eucPcaBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.eucPcaBox.Location = new System.Drawing.Point(16, 96);
			this.eucPcaBox.Name = "eucPcaBox";
			this.eucPcaBox.Size = new System.Drawing.Size(160, 24);
			this.eucPcaBox.TabIndex = 9;
			this.eucPcaBox.Text = "Use Principle Components";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlText;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.panel2});
			this.panel1.Location = new System.Drawing.Point(408, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1, 100);
			this.panel1.TabIndex = 12;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.ControlText;
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1, 100);
			this.panel2.TabIndex = 13;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.ControlText;
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.panel4});
			this.panel3.Location = new System.Drawing.Point(192, 16);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(1, 100);
			this.panel3.TabIndex = 13;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.SystemColors.ControlText;
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(1, 100);
			this.panel4.TabIndex = 13;
			// 
			// emBox
			// 
			this.emBox.Location = new System.Drawing.Point(8, 424);
			this.emBox.Name = "emBox";
			this.emBox.Size = new System.Drawing.Size(150, 32);
			this.emBox.TabIndex = 4;
			this.emBox.Text = "Use Sub distribution Clustering";
			this.emBox.CheckedChanged += new System.EventHandler(this.emBox_CheckedChanged);
			// 
			// sddBox
			// 
			this.sddBox.Checked = true;
			this.sddBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.sddBox.Location = new System.Drawing.Point(8, 168);
			this.sddBox.Name = "sddBox";
			this.sddBox.Size = new System.Drawing.Size(150, 32);
			this.sddBox.TabIndex = 3;
			this.sddBox.Text = "Use Semi Discrete Decomposition";
			this.sddBox.CheckedChanged += new System.EventHandler(this.sddBox_CheckedChanged);
			// 
			// cosineBox
			// 
			this.cosineBox.Location = new System.Drawing.Point(8, 296);
			this.cosineBox.Name = "cosineBox";
			this.cosineBox.Size = new System.Drawing.Size(150, 32);
			this.cosineBox.TabIndex = 1;
			this.cosineBox.Text = "Use Cosine Distance Clustering";
			this.cosineBox.CheckedChanged += new System.EventHandler(this.cosineBox_CheckedChanged);
			// 
			// eucBox
			// 
			this.eucBox.Checked = true;
			this.eucBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.eucBox.Location = new System.Drawing.Point(8, 24);
			this.eucBox.Name = "eucBox";
			this.eucBox.Size = new System.Drawing.Size(150, 32);
			this.eucBox.TabIndex = 2;
			this.eucBox.Text = "Use Eucledean Distance Clustering";
			this.eucBox.CheckedChanged += new System.EventHandler(this.eucBox_CheckedChanged);
			// 
			// cosineGroup
			// 
			this.cosineGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.label11,
																					  this.cosineSizeNumeric,
																					  this.label12,
																					  this.cosineGuessBox,
																					  this.label13,
																					  this.cosineNumberNumeric,
																					  this.cosineRandomBox,
																					  this.cosineAnchorBox,
																					  this.label14,
																					  this.label15,
																					  this.cosineRankBox,
																					  this.cosinePcaBox,
																					  this.panel9,
																					  this.panel11});
			this.cosineGroup.Enabled = false;
			this.cosineGroup.Location = new System.Drawing.Point(160, 288);
			this.cosineGroup.Name = "cosineGroup";
			this.cosineGroup.Size = new System.Drawing.Size(624, 128);
			this.cosineGroup.TabIndex = 21;
			this.cosineGroup.TabStop = false;
			this.cosineGroup.Text = "Cosine Clustering Options";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(432, 48);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(120, 16);
			this.label11.TabIndex = 20;
			this.label11.Text = "Minimum cluster size:";
			// 
			// cosineSizeNumeric
			// 
			this.cosineSizeNumeric.Location = new System.Drawing.Point(560, 48);
			this.cosineSizeNumeric.Maximum = new System.Decimal(new int[] {
																			  1000000,
																			  0,
																			  0,
																			  0});
			this.cosineSizeNumeric.Minimum = new System.Decimal(new int[] {
																			  2,
																			  0,
																			  0,
																			  0});
			this.cosineSizeNumeric.Name = "cosineSizeNumeric";
			this.cosineSizeNumeric.Size = new System.Drawing.Size(56, 20);
			this.cosineSizeNumeric.TabIndex = 19;
			this.cosineSizeNumeric.Value = new System.Decimal(new int[] {
																			2,
																			0,
																			0,
																			0});
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.Location = new System.Drawing.Point(424, 24);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(136, 16);
			this.label12.TabIndex = 18;
			this.label12.Text = "Clustering Parameters:";
			// 
			// cosineGuessBox
			// 
			this.cosineGuessBox.Checked = true;
			this.cosineGuessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cosineGuessBox.Location = new System.Drawing.Point(208, 48);
			this.cosineGuessBox.Name = "cosineGuessBox";
			this.cosineGuessBox.Size = new System.Drawing.Size(104, 16);
			this.cosineGuessBox.TabIndex = 17;
			this.cosineGuessBox.Text = "Best Guess";
			this.cosineGuessBox.CheckedChanged += new System.EventHandler(this.cosineGuessBox_CheckedChanged);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(240, 72);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(104, 16);
			this.label13.TabIndex = 16;
			this.label13.Text = "Number of clusters:";
			// 
			// cosineNumberNumeric
			// 
			this.cosineNumberNumeric.Enabled = false;
			this.cosineNumberNumeric.Location = new System.Drawing.Point(344, 72);
			this.cosineNumberNumeric.Maximum = new System.Decimal(new int[] {
																				1000000,
																				0,
																				0,
																				0});
			this.cosineNumberNumeric.Minimum = new System.Decimal(new int[] {
																				2,
																				0,
																				0,
																				0});
			this.cosineNumberNumeric.Name = "cosineNumberNumeric";
			this.cosineNumberNumeric.Size = new System.Drawing.Size(56, 20);
			this.cosineNumberNumeric.TabIndex = 15;
			this.cosineNumberNumeric.Value = new System.Decimal(new int[] {
																			  1000,
																			  0,
																			  0,
																			  0});
			// 
			// cosineRandomBox
			// 
			this.cosineRandomBox.Location = new System.Drawing.Point(208, 96);
			this.cosineRandomBox.Name = "cosineRandomBox";
			this.cosineRandomBox.TabIndex = 14;
			this.cosineRandomBox.Text = "Random Seed";
			// 
			// cosineAnchorBox
			// 
			this.cosineAnchorBox.Location = new System.Drawing.Point(432, 88);
			this.cosineAnchorBox.Name = "cosineAnchorBox";
			this.cosineAnchorBox.Size = new System.Drawing.Size(144, 24);
			this.cosineAnchorBox.TabIndex = 13;
			this.cosineAnchorBox.Text = "Anchor Cluster Centers";
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(208, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(136, 16);
			this.label14.TabIndex = 11;
			this.label14.Text = "Initialisation Parameters:";
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.Location = new System.Drawing.Point(16, 24);
			this.label15.Name = "label15";
			this.label15.TabIndex = 10;
			this.label15.Text = "Pre-processing:";
			// 
			// cosineRankBox
			// 
			this.cosineRankBox.Location = new System.Drawing.Point(16, 56);
			this.cosineRankBox.Name = "cosineRankBox";
			this.cosineRankBox.TabIndex = 5;
			this.cosineRankBox.Text = "Rank-transform";
			// 
			// cosinePcaBox
			// 
			this.cosinePcaBox.Location = new System.Drawing.Point(16, 96);
			this.cosinePcaBox.Name = "cosinePcaBox";
			this.cosinePcaBox.Size = new System.Drawing.Size(160, 24);
			this.cosinePcaBox.TabIndex = 9;
			this.cosinePcaBox.Text = "Use Principle Components";
			// 
			// panel9
			// 
			this.panel9.BackColor = System.Drawing.SystemColors.ControlText;
			this.panel9.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.panel10});
			this.panel9.Location = new System.Drawing.Point(408, 16);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(1, 100);
			this.panel9.TabIndex = 12;
			// 
			// panel10
			// 
			this.panel10.BackColor = System.Drawing.SystemColors.ControlText;
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(1, 100);
			this.panel10.TabIndex = 13;
			// 
			// panel11
			// 
			this.panel11.BackColor = System.Drawing.SystemColors.ControlText;
			this.panel11.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.panel12});
			this.panel11.Location = new System.Drawing.Point(192, 16);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(1, 100);
			this.panel11.TabIndex = 13;
			// 
			// panel12
			// 
			this.panel12.BackColor = System.Drawing.SystemColors.ControlText;
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(1, 100);
			this.panel12.TabIndex = 13;
			// 
			// emGroup
			// 
			this.emGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.emBumpBox,
																				  this.emDistBox,
																				  this.label17,
																				  this.emRankBox,
																				  this.emPcaBox,
																				  this.panel6,
																				  this.label18,
																				  this.emGuessBox,
																				  this.label19,
																				  this.emNumberNumeric,
																				  this.label20,
																				  this.panel13});
			this.emGroup.Enabled = false;
			this.emGroup.Location = new System.Drawing.Point(160, 424);
			this.emGroup.Name = "emGroup";
			this.emGroup.Size = new System.Drawing.Size(624, 120);
			this.emGroup.TabIndex = 24;
			this.emGroup.TabStop = false;
			this.emGroup.Text = "SDD Clustering Options";
			// 
			// label17
			// 
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label17.Location = new System.Drawing.Point(16, 24);
			this.label17.Name = "label17";
			this.label17.TabIndex = 21;
			this.label17.Text = "Pre-processing:";
			// 
			// emRankBox
			// 
			this.emRankBox.Checked = true;
			this.emRankBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.emRankBox.Location = new System.Drawing.Point(16, 56);
			this.emRankBox.Name = "emRankBox";
			this.emRankBox.TabIndex = 6;
			this.emRankBox.Text = "Rank-transform";
			// 
			// emPcaBox
			// 
			this.emPcaBox.Location = new System.Drawing.Point(16, 88);
			this.emPcaBox.Name = "emPcaBox";
			this.emPcaBox.Size = new System.Drawing.Size(160, 24);
			this.emPcaBox.TabIndex = 10;
			this.emPcaBox.Text = "Use Principle Components";
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.SystemColors.ControlText;
			this.panel6.Location = new System.Drawing.Point(184, 16);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(1, 100);
			this.panel6.TabIndex = 13;
			// 
			// label18
			// 
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label18.Location = new System.Drawing.Point(208, 24);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(136, 16);
			this.label18.TabIndex = 21;
			this.label18.Text = "Initialisation Parameters:";
			// 
			// emGuessBox
			// 
			this.emGuessBox.Checked = true;
			this.emGuessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.emGuessBox.Location = new System.Drawing.Point(200, 48);
			this.emGuessBox.Name = "emGuessBox";
			this.emGuessBox.Size = new System.Drawing.Size(104, 16);
			this.emGuessBox.TabIndex = 21;
			this.emGuessBox.Text = "Best Guess";
			this.emGuessBox.CheckedChanged += new System.EventHandler(this.emGuessBox_CheckedChanged);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(208, 72);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(104, 16);
			this.label19.TabIndex = 21;
			this.label19.Text = "Number of factors:";
			// 
			// emNumberNumeric
			// 
			this.emNumberNumeric.Enabled = false;
			this.emNumberNumeric.Location = new System.Drawing.Point(312, 72);
			this.emNumberNumeric.Maximum = new System.Decimal(new int[] {
																			1000000,
																			0,
																			0,
																			0});
			this.emNumberNumeric.Minimum = new System.Decimal(new int[] {
																			2,
																			0,
																			0,
																			0});
			this.emNumberNumeric.Name = "emNumberNumeric";
			this.emNumberNumeric.Size = new System.Drawing.Size(56, 20);
			this.emNumberNumeric.TabIndex = 21;
			this.emNumberNumeric.Value = new System.Decimal(new int[] {
																		  10,
																		  0,
																		  0,
																		  0});
			// 
			// label20
			// 
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label20.Location = new System.Drawing.Point(424, 16);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(136, 16);
			this.label20.TabIndex = 21;
			this.label20.Text = "Clustering Parameters:";
			// 
			// panel13
			// 
			this.panel13.BackColor = System.Drawing.SystemColors.ControlText;
			this.panel13.Location = new System.Drawing.Point(408, 16);
			this.panel13.Name = "panel13";
			this.panel13.Size = new System.Drawing.Size(1, 100);
			this.panel13.TabIndex = 14;
			// 
			// panel5
			// 
			this.panel5.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.groupBox1});
			this.panel5.Location = new System.Drawing.Point(8, 40);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(800, 552);
			this.panel5.TabIndex = 2;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(720, 608);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 3;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(624, 608);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			// 
			// checkBox1
			// 
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Location = new System.Drawing.Point(16, 8);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(168, 24);
			this.checkBox1.TabIndex = 29;
			this.checkBox1.Text = "Generate Additional Clusters";
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// label22
			// 
			this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label22.Location = new System.Drawing.Point(208, 10);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(72, 16);
			this.label22.TabIndex = 30;
			this.label22.Text = "Output file:";
			// 
			// emDistBox
			// 
			this.emDistBox.Location = new System.Drawing.Point(424, 40);
			this.emDistBox.Name = "emDistBox";
			this.emDistBox.Size = new System.Drawing.Size(176, 24);
			this.emDistBox.TabIndex = 22;
			this.emDistBox.Text = "Distribution Removal/Addition";
			// 
			// emBumpBox
			// 
			this.emBumpBox.Checked = true;
			this.emBumpBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.emBumpBox.Location = new System.Drawing.Point(424, 72);
			this.emBumpBox.Name = "emBumpBox";
			this.emBumpBox.Size = new System.Drawing.Size(168, 24);
			this.emBumpBox.TabIndex = 23;
			this.emBumpBox.Text = "Bump Detection";
			// 
			// AutomaticReportDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(816, 640);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label22,
																		  this.checkBox1,
																		  this.cancelButton,
																		  this.okButton,
																		  this.panel5,
																		  this.fileText,
																		  this.changeFileButton,
																		  this.useDataBox,
																		  this.useAllClustersBox});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AutomaticReportDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Automatic Report Generation";
			this.groupBox1.ResumeLayout(false);
			this.sddGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sddSizeNumeric)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sddNumberNumeric)).EndInit();
			this.eucGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.eucSizeNumeric)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eucNoNumeric)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.cosineGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cosineSizeNumeric)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cosineNumberNumeric)).EndInit();
			this.panel9.ResumeLayout(false);
			this.panel11.ResumeLayout(false);
			this.emGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.emNumberNumeric)).EndInit();
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Builds the dialog and runs it as the application's main form rather than as a modal
		/// dialog.
		/// </summary>
		public static void aMain(String[] args) 
		{
		
			AutomaticReportDialog f = new AutomaticReportDialog();
		
			Application.Run(f);
		}

		private void eucBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Disabling the group greys out all its child controls but leaves their values
			// untouched, so the property getters still return them.
			this.eucGroup.Enabled = this.eucBox.Checked;
		}

		private void sddBox_CheckedChanged(object sender, System.EventArgs e)
		{
			this.sddGroup.Enabled = this.sddBox.Checked;
		}

		private void cosineBox_CheckedChanged(object sender, System.EventArgs e)
		{
			this.cosineGroup.Enabled = this.cosineBox.Checked;
		}

		private void emBox_CheckedChanged(object sender, System.EventArgs e)
		{
			this.emGroup.Enabled = this.emBox.Checked;
		}

		private void guessEucBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Inverted on purpose: a checked Best Guess box locks the manual count, and clearing
			// it lets the user enter one.
			this.eucNoNumeric.Enabled = !this.guessEucBox.Checked;
		}

		private void sddGuessBox_CheckedChanged(object sender, System.EventArgs e)
		{
			this.sddNumberNumeric.Enabled = !this.sddGuessBox.Checked;
		}

		private void cosineGuessBox_CheckedChanged(object sender, System.EventArgs e)
		{
			this.cosineNumberNumeric.Enabled = !this.cosineGuessBox.Checked;
		}

		private void emGuessBox_CheckedChanged(object sender, System.EventArgs e)
		{
			this.emNumberNumeric.Enabled = !this.emGuessBox.Checked;
		}

		private void changeFileButton_Click(object sender, System.EventArgs e)
		{
			//open dialog
			SaveFileDialog sd = new SaveFileDialog();
			// Two filter entries; FilterIndex is 1-based, so 1 preselects the html entry.
			sd.Filter = "SeqExpress files (*.html)|*.html| All files (*.*)|*.*";
			sd.FilterIndex = 1;
			// If the user cancels the save dialog, the path field keeps its previous text,
			// initially the built-in default path.
			if(sd.ShowDialog() == DialogResult.OK) 
			{
				this.fileText.Text = sd.FileName;			
			}
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Because Enabled cascades to children, this greys out every method box and group
			// under groupBox1 at once. Their Checked states are kept, which is why the Use
			// properties also test checkBox1.
			this.groupBox1.Enabled = this.checkBox1.Checked;
		}
	}
}
