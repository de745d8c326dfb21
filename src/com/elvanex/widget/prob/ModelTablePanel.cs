/*
 * Fills a details ListView once, when the control is created, from the probability control and the
 * two order models, so all five setters must be called before that. Selecting rows turns them into
 * gene indices through each row's Tag. Clicking a header turns it into a model index through the
 * model order. Both results are passed on to the selection models; nothing here listens to those
 * models for changes.
 */
using System;
using System.Windows.Forms;
using com.elvanex.stats;

namespace com.elvanex.widget.prob
{
	/// <summary>
	/// Table view of a probability model: a column per model, in the model order; the first rows
	/// hold the models' parameters, then a row per gene, in the gene order, with its weights.
	/// Picking rows selects those genes; clicking a column header selects that model.
	/// </summary>
	public class ModelTablePanel : UserControl
	{
		protected ListView table = new ListView();
		protected ProbabilityModelControl probControl;
		protected SelectionModel geneSelection, probSelection;
		protected OrderedSelectionModel geneOrder, probOrder;

		public ModelTablePanel()
		{
			Dock = DockStyle.Fill;
			table.Dock = DockStyle.Fill;
			table.View = View.Details;
			table.FullRowSelect = true;
			table.SelectedIndexChanged += new EventHandler(rowsSelected);
			table.ColumnClick += new ColumnClickEventHandler(columnClicked);
			Controls.Add(table);
		}

		public void setProbabilityControl(ProbabilityModelControl pc)
		{
			probControl = pc;
		}

		public void setGeneSelectionModel(SelectionModel sm)
		{
			geneSelection = sm;
		}

		public void setProbSelectionModel(SelectionModel sm)
		{
			probSelection = sm;
		}

		public void setGeneOrderModel(OrderedSelectionModel om)
		{
			geneOrder = om;
		}

		public void setProbOrderModel(OrderedSelectionModel om)
		{
			probOrder = om;
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			int[] models = probOrder.SelectionOrder;
			table.Columns.Add("Gene", 100, HorizontalAlignment.Left);
			foreach (int m in models)
				table.Columns.Add("Model " + probControl.getModelName(m), 110, HorizontalAlignment.Left);
			// The number of parameter rows comes from the first model in the order, so every other
			// model needs at least as many sub-objects.
			object[] first = ((EMSubModel)probControl.Model[models[0]]).getSubObjects();
			for (int p = 0; p < first.Length; p++) {
				ListViewItem item = table.Items.Add("parameter " + p);
				foreach (int m in models)
					item.SubItems.Add(((EMSubModel)probControl.Model[m]).getSubObjects()[p].ToString());
			}
			foreach (int g in geneOrder.SelectionOrder) {
				ListViewItem item = table.Items.Add(probControl.getGeneName(g));
				// Only gene rows get a Tag; parameter rows have none, which is how rowsSelected
				// tells the two apart.
				item.Tag = g;
				foreach (int m in models)
					item.SubItems.Add(probControl.Weights[g, m].ToString("0.000"));
			}
		}

		protected void rowsSelected(object sender, EventArgs args)
		{
			System.Collections.ArrayList genes = new System.Collections.ArrayList();
			foreach (ListViewItem item in table.SelectedItems)
				if (item.Tag is int) genes.Add(item.Tag);
			// Selecting only parameter rows passes an empty array.
			geneSelection.setSelected((int[])genes.ToArray(typeof(int)));
		}

		protected void columnClicked(object sender, ColumnClickEventArgs args)
		{
			// Column 0 holds the gene names, so column c shows model models[c - 1].
			if (args.Column > 0)
				probSelection.setSelected(probOrder.SelectionOrder[args.Column - 1]);
		}
	}
}
