/*
 * Draws the weight matrix probControl.Weights[gene, model] as horizontal bands, one per model in
 * probOrder order. Each band holds a column CELL pixels wide per gene in geneOrder order, and
 * rotated gene names sit below the bands. setProbabilityControl sizes the control from the matrix,
 * and both selection setters subscribe so that any selection change repaints. All setters must
 * therefore run before the first paint or click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.elvanex.widget.prob
{
	/// <summary>
	/// Graph view of a probability model: one band per model, in the model order, with a bar per
	/// gene, in the gene order, as high as the gene's weight in that model. Clicking a gene or a
	/// model label selects it.
	/// </summary>
	public class ProbabilityVisualisationPanel : Control
	{
		/// <summary>
		/// LEFT is the margin for model labels, CELL the width of one gene column, BAND the height
		/// of one model band, and BOTTOM the room under the bands for gene names.
		/// </summary>
		const int LEFT = 70, CELL = 16, BAND = 60, BOTTOM = 90;
		protected ProbabilityModelControl probControl;
		protected SelectionModel geneSelection, probSelection;
		protected OrderedSelectionModel geneOrder, probOrder;

		public ProbabilityVisualisationPanel()
		{
			BackColor = Color.White;
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public void setProbabilityControl(ProbabilityModelControl pc)
		{
			probControl = pc;
			// For example, 20 genes and 3 models give a size of 70 + 320 + 10 = 400 by 180 + 90 =
			// 270.
			Size = new Size(LEFT + pc.Weights.GetLength(0) * CELL + 10, pc.Weights.GetLength(1) * BAND + BOTTOM);
		}

		public void setGeneSelectionModel(SelectionModel sm)
		{
			geneSelection = sm;
			sm.SelectionChangedHandler += new SelectionEventHandler(selectionChanged);
		}

		public void setProbSelectionModel(SelectionModel sm)
		{
			probSelection = sm;
			sm.SelectionChangedHandler += new SelectionEventHandler(selectionChanged);
		}

		public void setGeneOrderModel(OrderedSelectionModel om)
		{
			geneOrder = om;
		}

		public void setProbOrderModel(OrderedSelectionModel om)
		{
			probOrder = om;
		}

		protected void selectionChanged(object sender, SelectionEventArgs args)
		{
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Integer division maps pixels to slots: x = 102 gives column (102 - 70) / 16 = 2, and
			// y = 130 gives band 2. The band is only checked left of LEFT; to the right of it the
			// column alone decides, so clicking a gene name below the bands also selects that
			// gene.
			int k = (e.X - LEFT) / CELL, b = e.Y / BAND;
			if (e.X < LEFT && b < probOrder.SelectionOrder.Length)
				probSelection.setSelected(probOrder.SelectionOrder[b]);
			else if (e.X >= LEFT && k < geneOrder.SelectionOrder.Length)
				geneSelection.setSelected(geneOrder.SelectionOrder[k]);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			float[,] w = probControl.Weights;
			int[] genes = geneOrder.SelectionOrder, models = probOrder.SelectionOrder;
			for (int b = 0; b < models.Length; b++) {
				int top = b * BAND, m = models[b];
				if (probSelection.isSelected(m))
					g.FillRectangle(Brushes.LightYellow, 0, top, Width, BAND);
				g.DrawString("Model " + probControl.getModelName(m), Font, Brushes.Black, 2, top + BAND / 2 - 6);
				g.DrawLine(Pens.Gray, LEFT, top + BAND - 2, LEFT + genes.Length * CELL, top + BAND - 2);
				for (int k = 0; k < genes.Length; k++) {
					// A weight of 0.5 gives a bar 26 of the 52 available pixels high, rising from
					// a baseline 2 pixels above the band's bottom.
					int h = (int)(w[genes[k], m] * (BAND - 8));
					g.FillRectangle(geneSelection.isSelected(genes[k]) ? Brushes.Red : Brushes.SteelBlue,
						LEFT + k * CELL + 1, top + BAND - 2 - h, CELL - 2, h);
				}
			}
			for (int k = 0; k < genes.Length; k++) {
				// Each name starts at the right edge of its column and is turned 90 degrees so it
				// runs downward; ResetTransform clears the shift and turn before the next name.
				g.TranslateTransform(LEFT + (k + 1) * CELL, models.Length * BAND + 2);
				g.RotateTransform(90);
				g.DrawString(probControl.getGeneName(genes[k]), Font, Brushes.Black, 0, 0);
				g.ResetTransform();
			}
		}
	}
}
