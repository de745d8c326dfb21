/*
 * A small fixed dialog, centred on its parent, with one text box and OK/Cancel buttons. Enter and
 * Escape act as those buttons, and SelectionName presets the box's text or reads it back after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.elvanex.widget
{
	/// <summary>
	/// Asks for one line of text: a selection name, or a search keyword.
	/// </summary>
	public class RenameSelectionDialog : System.Windows.Forms.Form
	{
		private TextBox nameBox = new TextBox();

		public RenameSelectionDialog()
		{
			Button ok = new Button(), cancel = new Button();
			nameBox.SetBounds(8, 8, 272, 20);
			ok.SetBounds(124, 36, 75, 23);
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			cancel.SetBounds(205, 36, 75, 23);
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] {nameBox, ok, cancel});
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(288, 68);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Rename Selection";
		}

		/// <summary>
		/// The text is passed through exactly as typed, with no trimming, and it may be empty.
		/// </summary>
		public string SelectionName
		{
			get { return nameBox.Text; }
			set { nameBox.Text = value; }
		}
	}
}
