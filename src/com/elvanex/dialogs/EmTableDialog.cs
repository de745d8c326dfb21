/*
 * Shows an EM run's components in a details list, one row per component. updateView rebuilds all
 * rows from the run's P, v and u arrays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.elvanex.process;

namespace com.elvanex.dialogs
{
	/// <summary>
	/// Lists the components of an EM run: mixing weight, standard deviation and mean profile.
	/// </summary>
	public class EmTableDialog : Form
	{
		private ListView table = new ListView();

		public EmTableDialog()
		{
			table.Dock = DockStyle.Fill;
			table.View = View.Details;
			table.GridLines = true;
			table.FullRowSelect = true;
			table.Columns.Add("Component", 70, HorizontalAlignment.Left);
			table.Columns.Add("Mixing", 70, HorizontalAlignment.Left);
			table.Columns.Add("Std dev", 70, HorizontalAlignment.Left);
			table.Columns.Add("Mean", 300, HorizontalAlignment.Left);
			Controls.Add(table);
			ClientSize = new Size(520, 300);
			Text = "EM components";
		}

		public void updateView(EM em)
		{
			// BeginUpdate holds off repainting until every row is in place.
			table.BeginUpdate();
			table.Items.Clear();
			// There is one row per entry of P, numbered from 1; v[j] and u[j] must exist for each
			// j.
			for (int j = 0; j < em.P.Length; j++)
			{
				string[] mean = new string[em.u[j].Length];
				for (int k = 0; k < mean.Length; k++) mean[k] = em.u[j][k].ToString("0.###");
				// Values are rounded to at most three decimals, so 0.12345 shows as 0.123. The
				// entries of u[j] are joined by spaces.
				table.Items.Add(new ListViewItem(new string[] {"" + (j + 1), em.P[j].ToString("0.###"), em.v[j].ToString("0.###"), string.Join(" ", mean)}));
			}
			table.EndUpdate();
		}
	}
}
