using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using com.elvanex.chromosome.model;

namespace com.elvanex.chromosome.widget {
	/// <summary>
	/// Paints one chromosome as a bar with its gene tags, along the height (VERTICAL) or the width. The bar runs
	/// yOffset in from both ends and xOffset in from the side; scale is the length the full bar stands for (-1: the
	/// chromosome's own). A click sets selectedPoint to the position under the mouse and raises selectionHandler.
	/// </summary>
	public class ChromosomeViewer : Control {
		public Chromosome Chromosome;
		public int scale = -1, tickInc, xOffset = 10, yOffset = 10, selectedPoint;
		public bool ShowScale, VERTICAL = true;
		public string status;
		public ArrayList tags = new ArrayList();
		public event EventHandler selectionHandler;

		public ChromosomeViewer() {
			BackColor = Color.White;
			DoubleBuffered = ResizeRedraw = true;
		}

		double ratio {
			get { return ((VERTICAL ? Height : Width) - yOffset*2)/(double)(scale == -1 ? Chromosome.Length : scale); }
		}

		Point at(double along, int across) {
			int a = (int)(yOffset + along*ratio);
			return VERTICAL ? new Point(xOffset + across, a) : new Point(a, xOffset + across);
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			if (Chromosome == null) return;
			Graphics g = e.Graphics;
			Point s = at(0, 0), t = at(Chromosome.Length, 8);
			g.FillRectangle(Brushes.LightGray, Rectangle.FromLTRB(s.X, s.Y, Math.Max(t.X, s.X + 1), Math.Max(t.Y, s.Y + 1)));
			g.DrawString(Chromosome.name, Font, Brushes.Black, VERTICAL ? new Point(0, 0) : new Point(0, xOffset + 10));
			if (ShowScale && tickInc > 0)
				for (int b = 0; b <= Chromosome.Length; b += tickInc) {
					g.DrawLine(Pens.Black, at(b, -4), at(b, 0));
					g.DrawString(b.ToString(), Font, Brushes.Black, at(b, -18));
				}
			foreach (GeneTag tag in tags) {
				g.DrawLine(Pens.Red, at(tag.position, -3), at(tag.position, 11));
				g.DrawString(tag.name, Font, Brushes.DarkRed, at(tag.position, 12));
			}
			if (status != null) g.DrawString(status, Font, Brushes.Gray, 0, Height - Font.Height);
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			if (Chromosome == null) return;
			selectedPoint = (int)Math.Max(0, ((VERTICAL ? e.Y : e.X) - yOffset)/ratio);
			if (selectionHandler != null) selectionHandler(this, EventArgs.Empty);
		}
	}
}
