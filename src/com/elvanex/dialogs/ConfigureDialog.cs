/*
 * Presents a fixed-size "Transform Data" dialog whose check boxes and radio buttons the caller
 * presets and reads back through boolean properties. Each master check box (scale 0-1, normalise,
 * apply rankings, proportionally adjust) enables its dependent radio buttons. It does this both
 * when the caller sets the property and when the user clicks, through the CheckedChanged handlers
 * at the end. Paired radio buttons are kept opposite: the handlers flip the partner whenever both
 * in a pair match. Accept and Cancel close the dialog with DialogResult OK or Cancel, and Enter
 * and Escape map to them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace com.elvanex.dialogs
{
    /// <summary>
    /// Summary description for ConfigureDialog.
    /// </summary>
    public class ConfigureDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button CFAcceptButton;
        private System.Windows.Forms.Button CFCancelButton;
        private System.Windows.Forms.CheckBox logBox;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton normaliseGeneButton;
        private System.Windows.Forms.RadioButton normaliseExperimentButton;
        private System.Windows.Forms.CheckBox normaliseButton;
        private System.Windows.Forms.CheckBox zeroNormalButton;
        private System.Windows.Forms.RadioButton zeroMeanButton;
        private System.Windows.Forms.RadioButton sdOneButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox proportionalTransformationBox;
        private System.Windows.Forms.CheckBox applyRankingBox;
        private System.Windows.Forms.RadioButton localRankingBox;
        private System.Windows.Forms.RadioButton globalRankingBox;
        private System.Windows.Forms.CheckBox proportionBothBox;
        private System.Windows.Forms.RadioButton proportionGeneBox;
        private System.Windows.Forms.RadioButton proportionExperimentBox;
        /// <summary>
        /// Setting true checks zero mean and clears the SD-of-1 choice, and false does the reverse,
        /// so this setter never leaves the pair both checked or both clear.
        /// </summary>
        public bool ZeroMeanOnly
        {
            get
            {
                return zeroMeanButton.Checked;
            }
            set
            {
                zeroMeanButton.Checked = value;
                sdOneButton.Checked = !value;
            }
        }

        /// <summary>
        /// Mirror of ZeroMeanOnly: true selects zero mean with SD of 1 and clears plain zero mean.
        /// </summary>
        public bool ZeroMeanAndSd
        {
            get
            {
                return sdOneButton.Checked;
            }
            set
            {
                zeroMeanButton.Checked = !value;
                sdOneButton.Checked = value;
            }
        }

        /// <summary>
        /// Checking also enables the two zero-mean radio buttons, which start disabled. Setting
        /// Checked raises zeroNormalButton_CheckedChanged, which calls this setter again with the
        /// same value. That second assignment changes nothing, so no further event fires and the
        /// recursion stops after one round.
        /// </summary>
        public bool ZeroNormalise
        {
            get
            {
                return zeroNormalButton.Checked;
            }
            set
            {
                zeroNormalButton.Checked = value;
                zeroMeanButton.Enabled = value;
                sdOneButton.Enabled = value;
            }
        }

        /// <summary>
        /// True selects By Gene and clears By Experiment.
        /// </summary>
        public bool NormaliseByGene
        {
            get
            {
                return normaliseGeneButton.Checked;
            }
            set
            {
                normaliseExperimentButton.Checked = !value;
                normaliseGeneButton.Checked = value;
            }
        }
        /// <summary>
        /// Works like ZeroNormalise: it checks Scale between 0-1, enables or disables the By Gene
        /// and By Experiment choices, and re-enters once through normaliseButton_CheckedChanged.
        /// </summary>
        public bool Normalise
        {
            get
            {
                return normaliseButton.Checked;
            }
            set
            {
                normaliseButton.Checked = value;
                normaliseExperimentButton.Enabled = value;
                normaliseGeneButton.Enabled = value;
            }
        }
        /// <summary>
        /// Checking enables the local and global ranking choices. Local ranking is checked by
        /// default, so globalRank reads false until global is picked.
        /// </summary>
        public bool rankSelected
        {
            get { return applyRankingBox.Checked; }
            set
            {
                applyRankingBox.Checked = value;
                localRankingBox.Enabled = value;
                globalRankingBox.Enabled = value;
            }
        }
        public bool globalRank
        {
            get { return globalRankingBox.Checked; }
            set { globalRankingBox.Checked = value; }
        }
        public bool logSelected
        {
            get { return logBox.Checked; }
            set { logBox.Checked = value; }
        }
        /// <summary>
        /// Reads Per Experiment; Per Gene is checked by default, so this is false unless changed.
        /// </summary>
        public bool tissueSelected
        {
            get { return proportionExperimentBox.Checked; }
            set { proportionExperimentBox.Checked = value; }
        }

        public bool independenceSelected
        {
            get { return proportionBothBox.Checked; }
            set { proportionBothBox.Checked = value; }
        }


        /// <summary>
        /// The one-dimension, per experiment and per gene options are enabled only while
        /// proportional adjustment is checked; proportionalTransformationBox_CheckedChanged applies
        /// the same rule when the user clicks.
        /// </summary>
        public bool proportionalSelected
        {
            get { return proportionalTransformationBox.Checked; }
            set
            {
                proportionalTransformationBox.Checked = value;
                proportionBothBox.Enabled = value;
                proportionExperimentBox.Enabled = value;
                proportionGeneBox.Enabled = value;
            }
        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ConfigureDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not during finalization,
            // when other managed objects may already be gone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.logBox = new System.Windows.Forms.CheckBox();
            this.proportionalTransformationBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.proportionExperimentBox = new System.Windows.Forms.RadioButton();
            this.proportionGeneBox = new System.Windows.Forms.RadioButton();
            this.proportionBothBox = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.globalRankingBox = new System.Windows.Forms.RadioButton();
            this.localRankingBox = new System.Windows.Forms.RadioButton();
            this.applyRankingBox = new System.Windows.Forms.CheckBox();
            this.CFAcceptButton = new System.Windows.Forms.Button();
            this.CFCancelButton = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.sdOneButton = new System.Windows.Forms.RadioButton();
            this.zeroMeanButton = new System.Windows.Forms.RadioButton();
            this.zeroNormalButton = new System.Windows.Forms.CheckBox();
            this.normaliseButton = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.normaliseGeneButton = new System.Windows.Forms.RadioButton();
            this.normaliseExperimentButton = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // logBox
            // 
            this.logBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.logBox.Location = new System.Drawing.Point(16, 24);
            this.logBox.Name = "logBox";
            this.logBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.logBox.Size = new System.Drawing.Size(232, 24);
            this.logBox.TabIndex = 0;
            this.logBox.Text = "Apply Logs";
            this.logBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // proportionalTransformationBox
            // 
            this.proportionalTransformationBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.proportionalTransformationBox.Location = new System.Drawing.Point(16, 24);
            this.proportionalTransformationBox.Name = "proportionalTransformationBox";
            this.proportionalTransformationBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.proportionalTransformationBox.Size = new System.Drawing.Size(240, 24);
            this.proportionalTransformationBox.TabIndex = 2;
            this.proportionalTransformationBox.Text = "Proportionally Adjust";
            this.proportionalTransformationBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.proportionalTransformationBox.CheckedChanged += new System.EventHandler(this.proportionalTransformationBox_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.proportionExperimentBox,
                                                                                    this.proportionGeneBox,
                                                                                    this.proportionBothBox,
                                                                                    this.proportionalTransformationBox});
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(296, 136);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(264, 160);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Proportional Transformation";
            // 
            // proportionExperimentBox
            // 
            this.proportionExperimentBox.Enabled = false;
            this.proportionExperimentBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.proportionExperimentBox.Location = new System.Drawing.Point(120, 88);
            this.proportionExperimentBox.Name = "proportionExperimentBox";
            this.proportionExperimentBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.proportionExperimentBox.Size = new System.Drawing.Size(136, 24);
            this.proportionExperimentBox.TabIndex = 15;
            this.proportionExperimentBox.Text = "Per Experiment";
            this.proportionExperimentBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // proportionGeneBox
            // 
            this.proportionGeneBox.Checked = true;
            this.proportionGeneBox.Enabled = false;
            this.proportionGeneBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.proportionGeneBox.Location = new System.Drawing.Point(120, 56);
            this.proportionGeneBox.Name = "proportionGeneBox";
            this.proportionGeneBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.proportionGeneBox.Size = new System.Drawing.Size(136, 24);
            this.proportionGeneBox.TabIndex = 14;
            this.proportionGeneBox.TabStop = true;
            this.proportionGeneBox.Text = "Per Gene";
            this.proportionGeneBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // proportionBothBox
            // 
            this.proportionBothBox.Enabled = false;
            this.proportionBothBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.proportionBothBox.Location = new System.Drawing.Point(16, 120);
            this.proportionBothBox.Name = "proportionBothBox";
            this.proportionBothBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.proportionBothBox.Size = new System.Drawing.Size(240, 32);
            this.proportionBothBox.TabIndex = 3;
            this.proportionBothBox.Text = "Only adjust one dimension";
            this.proportionBothBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.globalRankingBox,
                                                                                    this.localRankingBox,
                                                                                    this.applyRankingBox});
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(296, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(264, 120);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Scale Transformations";
            // 
            // globalRankingBox
            // 
            this.globalRankingBox.Enabled = false;
            this.globalRankingBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.globalRankingBox.Location = new System.Drawing.Point(56, 88);
            this.globalRankingBox.Name = "globalRankingBox";
            this.globalRankingBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.globalRankingBox.Size = new System.Drawing.Size(184, 24);
            this.globalRankingBox.TabIndex = 14;
            this.globalRankingBox.Text = "Global Ranking";
            this.globalRankingBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // localRankingBox
            // 
            this.localRankingBox.Checked = true;
            this.localRankingBox.Enabled = false;
            this.localRankingBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.localRankingBox.Location = new System.Drawing.Point(56, 56);
            this.localRankingBox.Name = "localRankingBox";
            this.localRankingBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.localRankingBox.Size = new System.Drawing.Size(184, 24);
            this.localRankingBox.TabIndex = 13;
            this.localRankingBox.TabStop = true;
            this.localRankingBox.Text = "Local Ranking";
            this.localRankingBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // applyRankingBox
            // 
            this.applyRankingBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.applyRankingBox.Location = new System.Drawing.Point(8, 24);
            this.applyRankingBox.Name = "applyRankingBox";
            this.applyRankingBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.applyRankingBox.Size = new System.Drawing.Size(232, 24);
            this.applyRankingBox.TabIndex = 12;
            this.applyRankingBox.Text = "Apply Rankings";
            this.applyRankingBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.applyRankingBox.CheckedChanged += new System.EventHandler(this.applyRankingBox_CheckedChanged);
            // 
            // CFAcceptButton
            // 
            this.CFAcceptButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CFAcceptButton.Location = new System.Drawing.Point(320, 320);
            this.CFAcceptButton.Name = "CFAcceptButton";
            this.CFAcceptButton.Size = new System.Drawing.Size(104, 32);
            this.CFAcceptButton.TabIndex = 7;
            this.CFAcceptButton.Text = "Accept";
            // 
            // CFCancelButton
            // 
            this.CFCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CFCancelButton.Location = new System.Drawing.Point(440, 320);
            this.CFCancelButton.Name = "CFCancelButton";
            this.CFCancelButton.Size = new System.Drawing.Size(104, 32);
            this.CFCancelButton.TabIndex = 8;
            this.CFCancelButton.Text = "Cancel";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.sdOneButton,
                                                                                    this.zeroMeanButton,
                                                                                    this.zeroNormalButton,
                                                                                    this.normaliseButton,
                                                                                    this.panel1});
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(8, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(264, 216);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Normalisations";
            // 
            // sdOneButton
            // 
            this.sdOneButton.Enabled = false;
            this.sdOneButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sdOneButton.Location = new System.Drawing.Point(64, 184);
            this.sdOneButton.Name = "sdOneButton";
            this.sdOneButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.sdOneButton.Size = new System.Drawing.Size(184, 24);
            this.sdOneButton.TabIndex = 5;
            this.sdOneButton.Text = "Zero Mean and SD of 1";
            this.sdOneButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sdOneButton.CheckedChanged += new System.EventHandler(this.sdOneButton_CheckedChanged);
            // 
            // zeroMeanButton
            // 
            this.zeroMeanButton.Checked = true;
            this.zeroMeanButton.Enabled = false;
            this.zeroMeanButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.zeroMeanButton.Location = new System.Drawing.Point(64, 152);
            this.zeroMeanButton.Name = "zeroMeanButton";
            this.zeroMeanButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.zeroMeanButton.Size = new System.Drawing.Size(184, 24);
            this.zeroMeanButton.TabIndex = 4;
            this.zeroMeanButton.TabStop = true;
            this.zeroMeanButton.Text = "Zero Mean";
            this.zeroMeanButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.zeroMeanButton.CheckedChanged += new System.EventHandler(this.zeroMeanButton_CheckedChanged);
            // 
            // zeroNormalButton
            // 
            this.zeroNormalButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.zeroNormalButton.Location = new System.Drawing.Point(16, 128);
            this.zeroNormalButton.Name = "zeroNormalButton";
            this.zeroNormalButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.zeroNormalButton.Size = new System.Drawing.Size(232, 24);
            this.zeroNormalButton.TabIndex = 3;
            this.zeroNormalButton.Text = "Normalise";
            this.zeroNormalButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.zeroNormalButton.CheckedChanged += new System.EventHandler(this.zeroNormalButton_CheckedChanged);
            // 
            // normaliseButton
            // 
            this.normaliseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.normaliseButton.Location = new System.Drawing.Point(16, 24);
            this.normaliseButton.Name = "normaliseButton";
            this.normaliseButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.normaliseButton.Size = new System.Drawing.Size(232, 24);
            this.normaliseButton.TabIndex = 2;
            this.normaliseButton.Text = "Scale between 0-1";
            this.normaliseButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.normaliseButton.CheckedChanged += new System.EventHandler(this.normaliseButton_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.normaliseGeneButton,
                                                                                 this.normaliseExperimentButton});
            this.panel1.Location = new System.Drawing.Point(24, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(232, 72);
            this.panel1.TabIndex = 6;
            // 
            // normaliseGeneButton
            // 
            this.normaliseGeneButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.normaliseGeneButton.Location = new System.Drawing.Point(32, 8);
            this.normaliseGeneButton.Name = "normaliseGeneButton";
            this.normaliseGeneButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.normaliseGeneButton.Size = new System.Drawing.Size(184, 24);
            this.normaliseGeneButton.TabIndex = 0;
            this.normaliseGeneButton.Text = "By Gene";
            this.normaliseGeneButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.normaliseGeneButton.CheckedChanged += new System.EventHandler(this.normaliseGeneButton_CheckedChanged);
            // 
            // normaliseExperimentButton
            // 
            this.normaliseExperimentButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.normaliseExperimentButton.Location = new System.Drawing.Point(32, 40);
            this.normaliseExperimentButton.Name = "normaliseExperimentButton";
            this.normaliseExperimentButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.normaliseExperimentButton.Size = new System.Drawing.Size(184, 24);
            this.normaliseExperimentButton.TabIndex = 1;
            this.normaliseExperimentButton.Text = "By Experiment";
            this.normaliseExperimentButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.normaliseExperimentButton.CheckedChanged += new System.EventHandler(this.normaliseExperimentButton_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.logBox});
            this.groupBox4.Location = new System.Drawing.Point(8, 232);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(264, 64);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Logs";
            // 
            // ConfigureDialog
            // 
            this.AcceptButton = this.CFAcceptButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.CFCancelButton;
            this.ClientSize = new System.Drawing.Size(578, 368);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBox4,
                                                                          this.groupBox3,
                                                                          this.CFCancelButton,
                                                                          this.CFAcceptButton,
                                                                          this.groupBox2,
                                                                          this.groupBox1});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureDialog";
            this.Text = "Transform Data";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void normaliseButton_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Normalise = normaliseButton.Checked;
        }

        private void zeroNormalButton_CheckedChanged(object sender, System.EventArgs e)
        {
            this.ZeroNormalise = zeroNormalButton.Checked;
        }

        /// <summary>
        /// Each radio-pair handler flips the partner only when both match, so the partner's change
        /// does not loop back: after the flip the states differ and the re-raised handler does
        /// nothing. Example: zero mean goes from checked to clear while SD of 1 is clear; both are
        /// false, so SD of 1 becomes true.
        /// </summary>
        private void zeroMeanButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (zeroMeanButton.Checked == sdOneButton.Checked)
                sdOneButton.Checked = !zeroMeanButton.Checked;
        }

        private void sdOneButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (zeroMeanButton.Checked == sdOneButton.Checked)
                zeroMeanButton.Checked = !sdOneButton.Checked;
        }

        private void normaliseGeneButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (normaliseGeneButton.Checked == normaliseExperimentButton.Checked)
                normaliseExperimentButton.Checked = !normaliseGeneButton.Checked;
        }

        private void normaliseExperimentButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (normaliseGeneButton.Checked == normaliseExperimentButton.Checked)
                normaliseGeneButton.Checked = !normaliseExperimentButton.Checked;
        }

        private void proportionalTransformationBox_CheckedChanged(object sender, System.EventArgs e)
        {
            proportionBothBox.Enabled = proportionalTransformationBox.Checked;
            proportionExperimentBox.Enabled = proportionalTransformationBox.Checked;
            proportionGeneBox.Enabled = proportionalTransformationBox.Checked;
        }

        private void applyRankingBox_CheckedChanged(object sender, System.EventArgs e)
        {
            localRankingBox.Enabled = applyRankingBox.Checked;
            globalRankingBox.Enabled = applyRankingBox.Checked;
        }
    }
}
