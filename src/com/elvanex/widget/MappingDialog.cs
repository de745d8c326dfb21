/*
 * A fixed dialog with two drop-down lists. The caller sets SourceList, TargetList, their example
 * arrays and the label texts before showing it. OnLoad then fills each box with "item (e.g.
 * example)" entries and selects the first one. After OK, SOURCE and TARGET map the chosen indices
 * back to the plain list strings.
 */
using System;
using System.Windows.Forms;

namespace com.elvanex.widget
{
	/// <summary>
	/// Asks which source id type maps onto which target feature; each choice is shown with an example value.
	/// </summary>
	public class MappingDialog : Form
	{
		public string[] SourceList, TargetList, SourceExamples, TargetExamples;
		private Label sourceLabel = new Label(), targetLabel = new Label();
		private ComboBox sourceBox = new ComboBox(), targetBox = new ComboBox();

		public MappingDialog()
		{
			sourceLabel.SetBounds(10, 10, 280, 18);
			sourceBox.SetBounds(10, 30, 280, 20);
			targetLabel.SetBounds(10, 60, 280, 18);
			targetBox.SetBounds(10, 80, 280, 20);
			// DropDownList allows no typed text, so the selection is always an index into the
			// filled list, which is what SOURCE and TARGET rely on.
			sourceBox.DropDownStyle = targetBox.DropDownStyle = ComboBoxStyle.DropDownList;
			Button ok = new Button(), cancel = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(130, 115, 75, 24);
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(215, 115, 75, 24);
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new System.Drawing.Size(300, 150);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Controls.AddRange(new Control[] {sourceLabel, sourceBox, targetLabel, targetBox, ok, cancel});
		}

		public string SourceLabel { set { sourceLabel.Text = value; } }
		public string TargetLabel { set { targetLabel.Text = value; } }
		public string SOURCE { get { return SourceList[sourceBox.SelectedIndex]; } }
		public string TARGET { get { return TargetList[targetBox.SelectedIndex]; } }

		protected override void OnLoad(EventArgs e)
		{
			fill(sourceBox, SourceList, SourceExamples);
			fill(targetBox, TargetList, TargetExamples);
			base.OnLoad(e);
		}

		/// <summary>
		/// examples needs an entry for every item, with entry i matching item i; an empty items
		/// array makes setting SelectedIndex to 0 throw.
		/// </summary>
		static void fill(ComboBox box, string[] items, string[] examples)
		{
			for (int i = 0; i < items.Length; i++)
				box.Items.Add(items[i] + "  (e.g. " + examples[i] + ")");
			box.SelectedIndex = 0;
		}
	}
}
