/*
 * Shows the progress of a ChiDistance run and lets the user cancel it. The constructor describes
 * the run from the measure's mode and sizes the progress bar from the run's total. The run's
 * progress events drive the bar through onProgression. The form hides itself when a selection
 * arrives or when Cancel is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elvanex.command;
using com.elvanex.process;
using com.elvanex.widget;


namespace com.elvanex.dialogs
{
	public class DistanceCalculationDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label ProgressLabel;
		private System.Windows.Forms.Label DialogLabel;
		private System.Windows.Forms.Button CancelcdButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected static int runNumber = 1;
		protected ChiDistance chiDistance;

        public DistanceCalculationDialog(ChiDistance chi)
		{
			// Must run before the label and bar below are touched, because it is what creates
			// them.
			InitializeComponent();
			String text = null;
			if(chi.Mode == ThresholdDialog.SimiliaryMeasure.EUCLEDIAN)
			{
				text = "You are performing a distance calculation of "+chi.getMaxProgression()+" genes against all genes ("+chi.Selected.Length+") with a threshold of "+chi.Threshold;
			}
			else if(chi.Mode == ThresholdDialog.SimiliaryMeasure.CHIDISTANCE)
			{
				text = "You are performing a chi proportional distance calculation of "+chi.getMaxProgression()+" genes against all genes ("+chi.Selected.Length+") with a threshold of "+chi.Threshold;
			}
			else
			{
				text = "You are performing a cosine measure (vector angle) calculation of "+chi.getMaxProgression()+" genes against all genes ("+chi.Selected.Length+") with a threshold of "+chi.Threshold;
			}
			
			this.DialogLabel.Text = text;
			// The total is cast to int, so any fractional part is dropped before it becomes the
			// bar's upper bound.
			this.progressBar1.Maximum = (int) chi.getMaxProgression();
			this.chiDistance = chi;
		}
		/// <summary>
		/// On a selection event, hides the dialog and adds the selection to the shared selection
		/// table held by CommandObjectManager.
		/// </summary>
		public void SelectionConsumer(Object sender, SelectionEventArgs args)
		{
			
			this.Visible = false;
			CommandObjectManager.getHandle().getSelectionTable().addSelection(args.Selection);
		}
		public void onProgression(object sender, EventArgs e)
		{
			// Events from any other kind of sender are ignored.
			if(sender is ChiDistance)
			{
				ChiDistance chiD  =(ChiDistance) sender;
				if(chiD.Done)
				{
					// When the run reports Done, the bar is filled to its maximum whatever the
					// last progress value was.
					progressBar1.Value = progressBar1.Maximum;
					ProgressLabel.Text = "Done";
				} 
				else 
				{
					// ProgressBar.Value throws ArgumentOutOfRangeException outside
					// Minimum..Maximum, so getProgress must stay within the total given to the
					// constructor.
					progressBar1.Value = (int) chiD.getProgress();
					ProgressLabel.Text = ""+progressBar1.Value+" of "+progressBar1.Maximum;
				}

			}

		}

        #region Windows Form Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.ProgressLabel = new System.Windows.Forms.Label();
			this.DialogLabel = new System.Windows.Forms.Label();
			this.CancelcdButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point (8, 104);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(520, 16);
			this.progressBar1.Step = 1;
			this.progressBar1.TabIndex = 0;
			// 
			// ProgressLabel
			// 
			this.ProgressLabel.Location = new System.Drawing.Point (216, 128);
			this.ProgressLabel.Name = "ProgressLabel";
			this.ProgressLabel.Size = new System.Drawing.Size (80, 24);
			this.ProgressLabel.TabIndex = 1;
			// 
			// DialogLabel
			// 
			this.DialogLabel.Location = new System.Drawing.Point (24, 16);
			this.DialogLabel.Name = "DialogLabel";
			this.DialogLabel.Size = new System.Drawing.Size (480, 48);
			this.DialogLabel.TabIndex = 2;
			// 
			// CancelcdButton
			// 
			this.CancelcdButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelcdButton.Location = new System.Drawing.Point (200, 152);
			this.CancelcdButton.Name = "CancelcdButton";
			this.CancelcdButton.Size = new System.Drawing.Size (128, 32);
			this.CancelcdButton.TabIndex = 3;
			this.CancelcdButton.Text = "Cancel";
			this.CancelcdButton.Click += new System.EventHandler(this.CancelcdButton_Click);
			// 
			// DistanceCalculationDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelcdButton;
			this.ClientSize = new System.Drawing.Size (536, 206);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.CancelcdButton,
																		  this.DialogLabel,
																		  this.ProgressLabel,
																		  this.progressBar1});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
      this.Name = "DistanceCalculationDialog";
			this.Text = "DistanceCalculationDialog";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Asks the running calculation to abort and hides the dialog; the button's DialogResult is
		/// Cancel, and it is also the form's CancelButton, so Escape triggers it too.
		/// </summary>
		private void CancelcdButton_Click (object sender, System.EventArgs e)
		{
			this.chiDistance.RequestAbort();
			this.Visible = false;
		}
	}
}
