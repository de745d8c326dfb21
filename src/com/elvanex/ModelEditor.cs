using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using org.welvano.ontology;
using org.welvano.ontology.model;
using org.welvano.ontology.widget;

namespace com.elvanex
{
	/// <summary>
	/// Summary description for ModelEditor.
	/// </summary>
	public class ModelEditor : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Empty editor panel with only designer setup and disposal of designer components.
		/// </summary>
		public ModelEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ModelEditor
			// 
			this.Name = "ModelEditor";
			this.Size = new System.Drawing.Size(400, 280);

		}
		#endregion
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
			base.Dispose ( disposing );
		}
	}
}
