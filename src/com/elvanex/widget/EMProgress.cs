/*
 * Plots each component's mean curve u[j] across its columns in one shared frame, with thin lines
 * at u[j] plus and minus v[j] and a legend of P[j] and v[j] on the right. setValues stores the
 * three arrays and repaints. ParentOnResize is meant to be hooked to a parent's resize event and
 * keeps the same margin on the right and bottom as on the left and top. A component whose v is NaN
 * is left out of both the scale and the drawing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.elvanex.widget
{
	/// <summary>
	/// Draws the mixture of an EM run: the mean profile of each component across the columns, its
	/// band of one standard deviation, and its mixing weight.
	/// </summary>
	public class EMProgress : Control
	{
		protected double[] P;
		protected double[] v;
		protected double[][] u;

		public EMProgress()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
			BackColor = Color.White;
		}

		public void ParentOnResize(object sender, EventArgs e)
		{
			// Subtracting twice the offset leaves an equal gap on the far side: with Left 10 in a
			// 400-wide parent the width is 380, so the right edge sits at 390.
			if (Parent != null)
				Size = new Size(Parent.ClientSize.Width - 2 * Left, Parent.ClientSize.Height - 2 * Top);
		}

		public void setValues(double[] P, double[] v, double[][] u)
		{
			// P, v and u are all read by component index j, so they need the same number of
			// components.
			this.P = P;
			this.v = v;
			this.u = u;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// At least two columns are needed, since x is spread over u[j].Length - 1 intervals.
			if (u == null || u.Length == 0 || u[0].Length < 2) return;
			double min = double.MaxValue, max = double.MinValue;
			// The range spans every mean plus and minus its v[j]: means from 2 to 5 with v = 1
			// give min 1 and max 6.
			for (int j = 0; j < u.Length; j++)
				for (int k = 0; k < u[j].Length && !double.IsNaN(v[j]); k++)
				{
					min = Math.Min(min, u[j][k] - v[j]);
					max = Math.Max(max, u[j][k] + v[j]);
				}
			// If every component was skipped, or the range is flat or NaN, this test fails and
			// nothing is drawn, which avoids a division by zero below.
			if (!(max > min)) return;
			int left = 10, right = Width - 130, top = 10, h = Height - 20;
			e.Graphics.DrawRectangle(Pens.Gray, left, top, right - left, h);
			for (int j = 0; j < u.Length; j++)
			{
				if (double.IsNaN(v[j])) continue;
				Color c = ColorMap.getColor(j);
				PointF[] mid = new PointF[u[j].Length], hi = new PointF[u[j].Length], lo = new PointF[u[j].Length];
				for (int k = 0; k < u[j].Length; k++)
				{
					float x = left + (right - left) * k / (u[j].Length - 1f);
					// y grows downward, so max maps to top and min to top + h: with min 1, max 6
					// and h 100, a mean of 6 is drawn at top and 1 at top + 100.
					mid[k] = new PointF(x, (float)(top + h * (max - u[j][k]) / (max - min)));
					hi[k] = new PointF(x, (float)(top + h * (max - u[j][k] - v[j]) / (max - min)));
					lo[k] = new PointF(x, (float)(top + h * (max - u[j][k] + v[j]) / (max - min)));
				}
				using (Pen pen = new Pen(c, 2), thin = new Pen(c, 1))
				{
					e.Graphics.DrawLines(pen, mid);
					e.Graphics.DrawLines(thin, hi);
					e.Graphics.DrawLines(thin, lo);
				}
				using (Brush b = new SolidBrush(c))
					e.Graphics.DrawString((j + 1) + ": P=" + P[j].ToString("0.###") + " sd=" + v[j].ToString("0.###"), Font, b, right + 5, top + 14 * j);
			}
		}
	}
}
