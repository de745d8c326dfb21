/*
 * Shows the progress of a running EM calculation and lets the user stop it or toggle a table view.
 * The constructor hooks the run's progress and state events. Progress goes through changeData,
 * which blocks on Invoke to run updateData on the UI thread; there the label, the table dialog
 * when visible, and the EMProgress chart are refreshed from the run's P, v and u. State changes
 * are re-posted to the UI thread: Aborted tears the dialog down and Stopped relabels the button
 * Finish.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using com.elvanex.process;
using com.elvanex.model;

namespace com.elvanex.widget {
	/// <summary>
	/// Summary description for EMDialog.
	/// </summary>
	public class EMDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owned by this dialog: hidden and disposed on abort or when button1 is clicked.
		/// </summary>
		protected com.elvanex.dialogs.EmTableDialog tableDialog =
			new com.elvanex.dialogs.EmTableDialog();

		private delegate void InvokeMethod(EM em);

		/// <summary>
		/// Matches EMProgress.setValues so P, v and u can be marshalled to that control's thread.
		/// </summary>
		private delegate void setProgressValues(double[] P, double[] v, double[][] u);
		
		private EMProgress emProgress;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label EMLabel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public EM currentEM;
		protected System.Threading.Thread currentThread;
		/// <summary>
		/// Set once button1 is clicked so that later progress events are ignored while the run
		/// winds down.
		/// </summary>
		protected bool stopping = false;
		/// <summary>
		/// Tracks whether the table dialog is shown; only button2 toggles it.
		/// </summary>
		protected bool viewText = false;

		public EMDialog(EM em) {
			InitializeComponent();
			currentEM = em;
			Label = "Starting EM";
			emProgress.ParentOnResize(null, EventArgs.Empty);
			em.progressHandler += new CalculationProgressEventHandler(ProgressOccurred);
			button1.Text = "Abort";
			em.stateHandler += new StateChangedEventHandler(emStateChanged);
		}

		//progress event handling delegate
		
		public void emStateChanged(ProcessState sender, StateChangedEventArgs args)
		{
			// State events may arrive off the UI thread, so the handler re-posts itself
			// asynchronously and returns.
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new StateChangedEventHandler(emStateChanged), new object[] {sender, args});
				return;
			}
			if(args.ToState == States.Aborted)
			{
				this.Visible = false;
				tableDialog.Hide();
				tableDialog.Dispose();
				Dispose();
			}
			else if(args.ToState == States.Stopped)
			{
				button1.Text = "Finish";
				EM em = ((EM)sender);
				EMLabel.Text = "Distributions have converged after " + em.NoIterations + " iterations";
				this.Cursor = Cursors.Arrow;
			}
			
		}
		/// <summary>
		/// Invoke blocks the calling thread until updateData has finished on the UI thread.
		/// </summary>
		public void changeData(EM em) {
			object[] parms = {em};
			this.Invoke(new InvokeMethod(updateData), parms);
		}

		public void updateData(com.elvanex.process.EM em) {
			EMLabel.Text = "Showing iteration no " + em.NoIterations;
			if(em.currentState == States.Stopped)
			{
				EMLabel.Text = "Distributions have converged after " + em.NoIterations + " iterations";
				this.Cursor = Cursors.Arrow;
			}

			//write data to form
			object[] modParms = {em.P, em.v, em.u
								};
			
			if(tableDialog.Visible)
			{
				tableDialog.updateView(em);
			}
				// The chart gets its own Invoke with the run's current P, v and u arrays.
				emProgress.Invoke(new setProgressValues(emProgress.setValues), modParms);
		}
		
		/// <summary>
		/// Ignores senders that are not EM runs and anything arriving after stopping is set.
		/// </summary>
		public void ProgressOccurred (object sender, EventArgs arg) {
			if (stopping)
				return;
			if (sender is EM) {
				emProgress.ParentOnResize(null, EventArgs.Empty);
				EM em = (EM)sender;
				changeData(em);
			}
		}
		
		public String Label {
			get { return EMLabel.Text; }
			set { EMLabel.Text = value; }
		}

		// This allows users of EMDialog to send
		// their own data to it.
		public void setValues(double[] p, double[] v, double[][] m)
		{
			emProgress.setValues(p, v, m);
			emProgress.Invalidate();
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.emProgress = new EMProgress();
			this.EMLabel = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.groupBox1.Controls.Add(this.panel1);
			this.groupBox1.Controls.Add(this.EMLabel);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(544, 416);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Expectation Maximisation Progress";
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.emProgress);
			this.panel1.Location = new System.Drawing.Point(8, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(528, 344);
			this.panel1.TabIndex = 0;
			this.emProgress.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.emProgress.Location = new System.Drawing.Point(8, 8);
			this.emProgress.Name = "emProgress";
			this.emProgress.Size = new System.Drawing.Size(528, 344);
			this.emProgress.TabIndex = 0;
			this.EMLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.EMLabel.Location = new System.Drawing.Point(16, 376);
			this.EMLabel.Name = "EMLabel";
			this.EMLabel.Size = new System.Drawing.Size(520, 24);
			this.EMLabel.TabIndex = 1;
			this.button1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.button1.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.button1.Location = new System.Drawing.Point(448, 440);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(96, 24);
			this.button1.TabIndex = 1;
			this.button1.Text = "Stop";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.button2.Location = new System.Drawing.Point(48, 440);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(96, 24);
			this.button2.TabIndex = 2;
			this.button2.Text = "View Table";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(560, 470);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.groupBox1);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "EMDialog";
			this.Text = "EMDialog";
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Stops the run and hides both windows; an abort is requested only if the run has not
		/// reached Stopped, as when the button still reads Abort rather than Finish.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			stopping = true;
			currentEM.Stop();
			button1.Enabled = false;
			this.Visible = false;
			tableDialog.Hide();
			tableDialog.Dispose();
			if(!(currentEM.currentState == States.Stopped))
			currentEM.RequestAbort();
		}

		/// <summary>
		/// Refreshes the table on opening only when at least one iteration exists, so an empty run
		/// is not drawn.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			if(!viewText)
			{
				button2.Text = "Hide Table";
				viewText = true;
				tableDialog.Show();
				if(currentEM != null && currentEM.NoIterations != 0)
					tableDialog.updateView(currentEM);
			}
			else
			{
				button2.Text = "Show Table";
				viewText = false;
				tableDialog.Hide();
			}
		}

	}
}
