using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.elvanex.widget
{
	/// <summary>
	/// Paints a hierarchy as a dendrogram: leaves in Order (numbered from 1) along the bottom, the
	/// members of each merge of Merge (a negative entry -(c+1) is leaf c, a positive entry s+1 the
	/// cluster of step s) joined at the height of its Distance.
	/// </summary>
	public class Dendogram : Control
	{
		public int xoffset = 10;
		public int labelOffset = 50;
		public int[] Order;
		public int[][] Merge;
		public float[] Distance;
		public string[] Labels;

		public Dendogram()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackColor = Color.White;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Order == null || Merge == null || Distance == null || Order.Length == 0)
				return;
			Graphics g = e.Graphics;
			float step = (Width - 2 * xoffset) / (float)Order.Length;
			float bottom = Height - labelOffset, top = 10;
			float max = 0;
			foreach (float d in Distance)
				max = Math.Max(max, d);
			if (max <= 0)
				max = 1;
			float[] leafX = new float[Order.Length];
			for (int i = 0; i < Order.Length; i++)
			{
				int leaf = Order[i] - 1;
				leafX[leaf] = xoffset + step * (i + 0.5f);
				string label = Labels != null && leaf < Labels.Length ? Labels[leaf] : Order[i].ToString();
				g.DrawString(label, Font, Brushes.Black, new RectangleF(leafX[leaf] - step / 2, bottom + 2, step, labelOffset - 2));
			}
			PointF[] node = new PointF[Merge.Length];
			for (int s = 0; s < Merge.Length; s++)
			{
				float y = bottom - (bottom - top) * Distance[s] / max;
				float left = float.MaxValue, right = float.MinValue;
				foreach (int m in Merge[s])
				{
					PointF a = point(m, leafX, node, bottom);
					g.DrawLine(Pens.Black, a.X, a.Y, a.X, y);
					left = Math.Min(left, a.X);
					right = Math.Max(right, a.X);
				}
				g.DrawLine(Pens.Black, left, y, right, y);
				node[s] = new PointF((left + right) / 2, y);
			}
		}

		static PointF point(int m, float[] leafX, PointF[] node, float bottom)
		{
			return m < 0 ? new PointF(leafX[-m - 1], bottom) : node[m - 1];
		}
	}
}
