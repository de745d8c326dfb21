/*
 * Shows a borderless, centred splash form with an embedded image and version text while it probes
 * SageConnection and RProjectCom. A five-second timer drives it: the first tick runs
 * CheckConnections on the UI thread, and a later tick after the check has finished closes the
 * form. Callers read IsDatabaseAvailable and IsRAvailable once the form has closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.elvanex.connection;

namespace com.elvanex.dialogs
{
	/// <summary>
	/// Summary description for SplashScreen.
	/// </summary>
	public class SplashScreen : System.Windows.Forms.Form
	{

		private	void timer1_Tick(object sender, System.EventArgs e)
		{
			// amChecking is never cleared, so CheckConnections runs at most once. The form then
			// closes on the first tick after doneChecking is set, about five seconds after the
			// check.
			if(doneChecking)
				Close();
			else if(!amChecking)
				CheckConnections();
		}
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;

		private System.ComponentModel.IContainer components;
		protected bool isDatabaseAvailable = false;
		protected bool amChecking = false;
		protected bool doneChecking = false;
		protected bool isRAvailable = false;

		public SplashScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			try
			{
				// Every resource name is printed to the console before the image is loaded. If
				// loading fails, the exception is logged and the splash shows only the label.
				System.Reflection.Assembly a = System.Reflection.Assembly.GetAssembly(this.GetType());
				string[] names = a.GetManifestResourceNames();
				for(int i=0;i<names.Length;i++)
					Console.WriteLine(names[i]);
				System.IO.Stream s = a.GetManifestResourceStream("com.elvanex.Resources.Newsplash.gif");
				pictureBox1.Image = new System.Drawing.Bitmap(s);
			}
			catch(Exception e)
			{
				Console.WriteLine("Unable to get icon as "+e);
			}
			label1.Text = "SeqExpress "+Version.getClientVersion();
			Text = "SeqExpress "+Version.getClientVersion();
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

		public void CheckConnections()
		{
			amChecking = true;
			try
			{
				// The database counts as available only when getGroups returns a non-null result.
				SageConnection sc = new SageConnection();
				object groups = sc.getGroups();
				sc.Close();
				if(groups != null)
				{
					isDatabaseAvailable = true;
				}

				RProjectCom r = new RProjectCom();
				if(r.isAvailable)
				{
					isRAvailable = true;
				}
				r.Close();
				r = null;
				GC.Collect();
				r = null;
				// Reached only when neither probe threw; after an exception the catch below marks
				// the check as done, so a later tick still closes the form.
				doneChecking = true;
			}
			catch(Exception e)
			{
				Console.WriteLine(e);
				doneChecking = true;
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 5000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(360, 285);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Palatino Linotype", 20.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.IndianRed;
			this.label1.Location = new System.Drawing.Point(0, 290);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(360, 32);
			this.label1.TabIndex = 1;
			this.label1.Text = "SeqExpress 1.2";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SplashScreen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.ClientSize = new System.Drawing.Size(360, 322);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label1,
																		  this.pictureBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SeqExpress 1.2";
			this.ResumeLayout(false);

		}
		#endregion
		public bool IsDatabaseAvailable
		{
			get
			{
				return isDatabaseAvailable;
			}
		}
		public bool IsRAvailable
		{
			get
			{
				return isRAvailable;
			}
		}
	}
}
