using System;
using System.Drawing;
using System.Windows.Forms;
using com.elvanex.connection;

namespace com.elvanex.import
{
	/// <summary>
	/// A wizard step: the step's own controls above a bar with Back, Next (Finish on the last step)
	/// and Cancel. Next moves on only when performTransition allows it.
	/// </summary>
	public class WizardMainForm : Form
	{
		public TextDataConnection connection;
		public Form NextForm;
		public bool IsLast;
		protected WizardMainForm previous;
		private Panel buttonPanel=new Panel();
		private Button backButton=new Button();
		private Button nextButton=new Button();
		private Button cancelButton=new Button();
		private bool barAdded;

		public WizardMainForm()
		{
			backButton.Text="< Back";
			backButton.DialogResult=DialogResult.Retry;
			nextButton.Click+=new EventHandler(nextButton_Click);
			cancelButton.Text="Cancel";
			cancelButton.DialogResult=DialogResult.Cancel;
			backButton.Location=new Point(60,8);
			nextButton.Location=new Point(140,8);
			cancelButton.Location=new Point(230,8);
			buttonPanel.Controls.AddRange(new Control[] {backButton, nextButton, cancelButton});
			buttonPanel.Height=40;
			buttonPanel.Dock=DockStyle.Bottom;
			Controls.Add(buttonPanel);
			AcceptButton=nextButton;
			CancelButton=cancelButton;
		}

		/// <summary>
		/// Called by Next; a step returns false to stay where it is.
		/// </summary>
		protected virtual bool performTransition()
		{
			return true;
		}

		private void nextButton_Click(object sender, EventArgs e)
		{
			if (performTransition())
				DialogResult=DialogResult.OK;
		}

		/// <summary>
		/// The steps size themselves to their own controls, so the button bar is added below them.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (!barAdded)
				ClientSize=new Size(ClientSize.Width, ClientSize.Height+buttonPanel.Height);
			barAdded=true;
			base.OnLoad(e);
		}

		/// <summary>
		/// Shows this step and those after it in turn, each handing connection on. Returns true when
		/// the last step finished, false on Cancel.
		/// </summary>
		public bool showWizard()
		{
			WizardMainForm f=this;
			while (true)
			{
				f.backButton.Enabled=f.previous!=null;
				f.nextButton.Text=f.IsLast ? "Finish" : "Next >";
				DialogResult r=f.ShowDialog();
				if (r==DialogResult.Retry)
					f=f.previous;
				else if (r!=DialogResult.OK)
					return false;
				else if (f.IsLast)
					return true;
				else
				{
					WizardMainForm n=(WizardMainForm)f.NextForm;
					n.connection=f.connection;
					n.previous=f;
					f=n;
				}
			}
		}
	}
}
