/*
 * Builds a fixed-size dialog and exposes its fields as string properties. HeaderValues must be set
 * before HeaderName can select anything, because the drop-down list only accepts its own items.
 * The OK button closes the form with DialogResult.OK.
 */
namespace com.elvanex.dialogs
{
	using System.Windows.Forms;

	/// <summary>
	/// Asks for one filter: its name, the header it acts on, the operator symbol and the value.
	/// </summary>
	public class NewFilterDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		protected System.Windows.Forms.Label label2;
		protected System.Windows.Forms.TextBox nameBox;
		private System.Windows.Forms.ComboBox headerBox;
		protected System.Windows.Forms.ComboBox operatorBox;
		protected System.Windows.Forms.ComboBox valueBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		public NewFilterDialog()
		{
			InitializeComponent();
			// Index 5 selects ">", the last of the six operators that InitializeComponent has just
			// added.
			operatorBox.SelectedIndex = 5;
		}

		public string[] HeaderValues
		{
			set
			{
				headerBox.Items.Clear();
				headerBox.Items.AddRange(value);
			}
		}

		public string HeaderName
		{
			get { return (string)headerBox.SelectedItem; }
			set { headerBox.SelectedItem = value; }
		}

		public string FilterName
		{
			get { return nameBox.Text; }
			set { nameBox.Text = value; }
		}

		public string OperatorName
		{
			get { return (string)operatorBox.SelectedItem; }
			set { operatorBox.SelectedItem = value; }
		}

		public string ValueName
		{
			// Returns Text rather than the selected item, so a typed value such as "2.5" comes
			// back as well as a listed one.
			get { return valueBox.Text; }
			set { valueBox.Text = value; }
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.nameBox = new System.Windows.Forms.TextBox();
			this.headerBox = new System.Windows.Forms.ComboBox();
			this.operatorBox = new System.Windows.Forms.ComboBox();
			this.valueBox = new System.Windows.Forms.ComboBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Size = new System.Drawing.Size(48, 20);
			this.label1.Text = "Name";
			this.nameBox.Location = new System.Drawing.Point(72, 16);
			this.nameBox.Size = new System.Drawing.Size(320, 20);
			this.nameBox.Text = "Filter";
			this.label2.Location = new System.Drawing.Point(16, 56);
			this.label2.Size = new System.Drawing.Size(48, 20);
			this.label2.Text = "Keep";
			this.headerBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.headerBox.Location = new System.Drawing.Point(72, 56);
			this.headerBox.Size = new System.Drawing.Size(144, 21);
			this.operatorBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.operatorBox.Items.AddRange(new object[] {"=", "!=", "<", "<=", ">=", ">"});
			this.operatorBox.Location = new System.Drawing.Point(224, 56);
			this.operatorBox.Size = new System.Drawing.Size(48, 21);
			this.valueBox.Items.AddRange(new object[] {"Mean", "Mean+StdDev", "Mean-StdDev", "Mean+2*StdDev", "Mean-2*StdDev"});
			this.valueBox.Location = new System.Drawing.Point(280, 56);
			this.valueBox.Size = new System.Drawing.Size(112, 21);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(72, 96);
			this.okButton.Size = new System.Drawing.Size(88, 24);
			this.okButton.Text = "OK";
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(248, 96);
			this.cancelButton.Size = new System.Drawing.Size(88, 24);
			this.cancelButton.Text = "Cancel";
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(408, 136);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label1, this.nameBox, this.label2, this.headerBox, this.operatorBox, this.valueBox, this.okButton, this.cancelButton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "New Filter";
			this.ResumeLayout(false);
		}
	}
}
