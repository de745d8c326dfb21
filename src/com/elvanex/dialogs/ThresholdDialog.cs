/*
 * A fixed-size modal dialog offering three similarity measures and a numeric threshold. After
 * ShowDialog returns, the caller reads Measure and Threshold, which come straight from the combo
 * box and the numeric box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.elvanex.dialogs
{
	/// <summary>
	/// Chooses the similarity measure and its threshold for a similarity search.
	/// </summary>
	public class ThresholdDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// The order must match the items added to measureBox, because Measure casts the selected
		/// index straight to this enum: index 2, "Cosine similarity", gives COSINE.
		/// </summary>
		public enum SimiliaryMeasure {EUCLEDIAN, CHIDISTANCE, COSINE};

		private ComboBox measureBox = new ComboBox();
		private NumericUpDown thresholdBox = new NumericUpDown();

		public ThresholdDialog()
		{
			Label ml = new Label(), tl = new Label();
			Button ok = new Button(), cancel = new Button();
			ml.SetBounds(8, 11, 72, 20);
			ml.Text = "Measure:";
			measureBox.SetBounds(80, 8, 200, 21);
			measureBox.DropDownStyle = ComboBoxStyle.DropDownList;
			measureBox.Items.AddRange(new object[] {"Euclidean distance (<=)", "Chi proportional distance (<=)", "Cosine similarity (>=)"});
			// The DropDownList style and index 0 make the box start on Euclidean distance, so
			// Measure has a valid value even if the user changes nothing.
			measureBox.SelectedIndex = 0;
			tl.SetBounds(8, 39, 72, 20);
			tl.Text = "Threshold:";
			thresholdBox.SetBounds(80, 36, 200, 20);
			thresholdBox.DecimalPlaces = 3;
			thresholdBox.Increment = 0.1M;
			// -1 is the lowest cosine similarity, so any cosine threshold fits; distances use the
			// large upper bound.
			thresholdBox.Minimum = -1;
			thresholdBox.Maximum = 1000000;
			thresholdBox.Value = 1;
			ok.SetBounds(124, 68, 75, 23);
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			cancel.SetBounds(205, 68, 75, 23);
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] {ml, measureBox, tl, thresholdBox, ok, cancel});
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(288, 100);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Search by Similarity";
		}

		public SimiliaryMeasure Measure
		{
			get { return (SimiliaryMeasure)measureBox.SelectedIndex; }
		}

		public double Threshold
		{
			// Converts from decimal; the value has at most three decimal places, such as 0.125.
			get { return (double)thresholdBox.Value; }
		}
	}
}
