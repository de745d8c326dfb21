using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.elvanex
{
	/// <summary>
	/// Summary description for HierachyMethodDialog.
	/// </summary>
	public class HierachyMethodDialog : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Stays null until InitializeComponent creates it; Dispose checks for that.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HierachyMethodDialog()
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
			// Managed components are freed only when called from Dispose, not from the finalizer.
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
			this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(300,300);
			this.Text = "HierachyMethodDialog";
		}
		#endregion
	}
}
