using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.elvanex.model;
using com.elvanex.stats;

namespace com.elvanex.widget
{
	/// <summary>
	/// A view of Data (rows experiments, columns genes) that marks the genes of the current selection.
	/// Views paint into the area inside Padding and a margin.
	/// </summary>
	public class DataView : UserControl
	{
		public Matrix Data;
		public Selection Selected;

		public DataView()
		{
			Size = new Size(500, 400);
			BackColor = Color.White;
			DoubleBuffered = true;
			ResizeRedraw = true;
		}

		/// <summary>
		/// A selection made for other data (before a reload) marks nothing.
		/// </summary>
		public virtual void selectionConsumer(object source, SelectionEventArgs args)
		{
			Selected = args.Selection != null && args.Selection.Length == Data.NumberOfColumns ? args.Selection : null;
			Invalidate();
		}

		protected bool isSelected(int gene)
		{
			return Selected != null && Selected[gene];
		}

		protected Color colour(int gene)
		{
			return isSelected(gene) ? Selected.getColor(gene) : Color.LightGray;
		}

		/// <summary>
		/// The genes, the selected ones last so they are drawn on top.
		/// </summary>
		protected IEnumerable<int> genes()
		{
			for (int pass = 0; pass < 2; pass++)
				for (int g = 0; g < Data.NumberOfColumns; g++)
					if (isSelected(g) == (pass == 1)) yield return g;
		}

		public static float scale(double v, double min, double max, float pixels)
		{
			return max == min ? 0 : (float)((v - min) / (max - min) * pixels);
		}

		protected double[] gene(int g)
		{
			double[] v = new double[Data.NumberOfRows];
			for (int i = 0; i < v.Length; i++) v[i] = Data.getValue(i, g);
			return v;
		}

		/// <summary>
		/// A profile's points across the experiments in r, on the scale of all the data.
		/// </summary>
		protected PointF[] profile(double[] v, RectangleF r)
		{
			MatrixStats ms = Data.Statistics;
			PointF[] p = new PointF[v.Length];
			for (int i = 0; i < v.Length; i++)
				p[i] = new PointF(r.X + scale(i, 0, v.Length - 1, r.Width), r.Bottom - scale(v[i], ms.getMin(), ms.getMax(), r.Height));
			return p;
		}

		protected void names(Graphics g, RectangleF r)
		{
			for (int i = 0; i < Data.NumberOfRows; i++)
				g.DrawString(Data.RowNames[i], Font, Brushes.Black, r.X + scale(i, 0, Data.NumberOfRows - 1, r.Width), r.Bottom);
		}

		/// <summary>
		/// Per experiment, over the genes of s: the mean, the mean less and plus one standard
		/// deviation, the lowest and the highest value.
		/// </summary>
		public static double[][] profileStats(Matrix m, Selection s)
		{
			double[][] r = new double[5][];
			for (int k = 0; k < 5; k++) r[k] = new double[m.NumberOfRows];
			for (int i = 0; i < m.NumberOfRows; i++)
			{
				double sd = 0;
				r[3][i] = double.MaxValue;
				r[4][i] = double.MinValue;
				for (int g = 0; g < s.Length; g++)
					if (s[g])
					{
						r[0][i] += m.getValue(i, g) / s.NoSelected;
						r[3][i] = Math.Min(r[3][i], m.getValue(i, g));
						r[4][i] = Math.Max(r[4][i], m.getValue(i, g));
					}
				for (int g = 0; g < s.Length; g++)
					if (s[g]) sd += Math.Pow(m.getValue(i, g) - r[0][i], 2) / s.NoSelected;
				r[1][i] = r[0][i] - Math.Sqrt(sd);
				r[2][i] = r[0][i] + Math.Sqrt(sd);
			}
			return r;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Data != null)
				paint(e.Graphics, new Rectangle(Padding.Left + 30, Padding.Top + 20, Width - Padding.Horizontal - 80, Height - Padding.Vertical - 40));
		}

		protected virtual void paint(Graphics g, Rectangle r)
		{
		}
	}

	/// <summary>
	/// The data as a table, genes by experiments; a click on a column header sorts by it.
	/// </summary>
	public class GeneTable : DataView
	{
		ListView list = new ListView();
		int[] order;

		public GeneTable()
		{
			list.View = View.Details;
			list.Dock = DockStyle.Fill;
			list.FullRowSelect = true;
			list.ColumnClick += delegate(object s, ColumnClickEventArgs e) { sortBy(e.Column); };
			Controls.Add(list);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			list.Columns.Add("Gene", 100);
			foreach (string n in Data.RowNames) list.Columns.Add(n, 80);
			sortBy(0);
		}

		/// <summary>
		/// Lists the genes by name (column 0) or by their value in an experiment, largest first.
		/// </summary>
		public void sortBy(int column)
		{
			order = new int[Data.NumberOfColumns];
			double[] keys = new double[order.Length];
			for (int g = 0; g < order.Length; g++)
			{
				order[g] = g;
				if (column > 0) keys[g] = -Data.getValue(column - 1, g);
			}
			if (column > 0) Array.Sort(keys, order); else Array.Sort((string[])Data.Headers.Clone(), order);
			fill();
		}

		public override void selectionConsumer(object source, SelectionEventArgs args)
		{
			base.selectionConsumer(source, args);
			fill();
		}

		void fill()
		{
			list.BeginUpdate();
			list.Items.Clear();
			foreach (int g in order)
			{
				ListViewItem it = list.Items.Add(Data.Headers[g]);
				if (isSelected(g)) it.BackColor = Selected.getColor(g);
				for (int e = 0; e < Data.NumberOfRows; e++) it.SubItems.Add(Data.getValue(e, g).ToString());
			}
			list.EndUpdate();
		}
	}

	/// <summary>
	/// A histogram of each experiment's values, the selected genes' counts over all genes'.
	/// </summary>
	public class DistributionView : DataView
	{
		/// <summary>
		/// How many genes of s (all when null) fall in each of bins equal bins from min to max in
		/// one experiment; max falls in the last bin.
		/// </summary>
		public static int[] histogram(Matrix m, int row, Selection s, int bins, double min, double max)
		{
			int[] h = new int[bins];
			for (int g = 0; g < m.NumberOfColumns; g++)
				if (s == null || s[g]) h[Math.Min(bins - 1, (int)scale(m.getValue(row, g), min, max, bins))]++;
			return h;
		}

		protected override void paint(Graphics g, Rectangle r)
		{
			MatrixStats ms = Data.Statistics;
			float h = (float)r.Height / Data.NumberOfRows, w = r.Width / 20f;
			for (int i = 0; i < Data.NumberOfRows; i++)
			{
				int[] all = histogram(Data, i, null, 20, ms.getMin(), ms.getMax());
				int[] sel = histogram(Data, i, Selected ?? new Selection(Data.NumberOfColumns), 20, ms.getMin(), ms.getMax());
				Brush b = new SolidBrush(Selected == null ? Color.Red : Selected.PrincipleColor);
				for (int k = 0; k < 20; k++)
				{
					float y = r.Y + (i + 1) * h, ha = scale(all[k], 0, all.Max(), h - 15), hs = scale(sel[k], 0, all.Max(), h - 15);
					g.FillRectangle(Brushes.LightGray, r.X + k * w, y - ha, w - 1, ha);
					g.FillRectangle(b, r.X + k * w, y - hs, w - 1, hs);
				}
				g.DrawString(Data.RowNames[i], Font, Brushes.Black, r.X, r.Y + i * h);
			}
			g.DrawString(ms.getMin() + " .. " + ms.getMax(), Font, Brushes.Black, r.X, r.Bottom);
		}
	}

	/// <summary>
	/// Experiment X against experiment Y, a point per gene.
	/// </summary>
	public class ScatterView : DataView
	{
		public int X, Y = 1;

		public ScatterView()
		{
			Padding = new Padding(0, 25, 0, 0);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			for (int k = 0; k < 2; k++)
			{
				ComboBox b = new ComboBox();
				b.DropDownStyle = ComboBoxStyle.DropDownList;
				b.Left = k * 130;
				b.Items.AddRange(Data.RowNames);
				b.SelectedIndex = k == 0 ? X : Y;
				bool x = k == 0;
				b.SelectedIndexChanged += delegate {
					if (x) X = b.SelectedIndex; else Y = b.SelectedIndex;
					Invalidate();
				};
				Controls.Add(b);
			}
		}

		public PointF point(int g, RectangleF r)
		{
			MatrixStats ms = Data.Statistics;
			return new PointF(r.X + scale(Data.getValue(X, g), ms.getMin(), ms.getMax(), r.Width), r.Bottom - scale(Data.getValue(Y, g), ms.getMin(), ms.getMax(), r.Height));
		}

		protected override void paint(Graphics g, Rectangle r)
		{
			g.DrawRectangle(Pens.Black, r);
			foreach (int i in genes())
			{
				PointF p = point(i, r);
				g.FillEllipse(new SolidBrush(colour(i)), p.X - 3, p.Y - 3, 6, 6);
			}
		}
	}

	/// <summary>
	/// A line per gene across the experiments.
	/// </summary>
	public class ParallelView : DataView
	{
		protected override void paint(Graphics g, Rectangle r)
		{
			foreach (int i in genes())
				g.DrawLines(new Pen(colour(i)), profile(gene(i), r));
			names(g, r);
		}
	}

	/// <summary>
	/// The values as colours from blue (lowest) to red (highest), a row per gene; selected genes
	/// are marked at the left.
	/// </summary>
	public class SpectrumView : DataView
	{
		protected override void paint(Graphics g, Rectangle r)
		{
			MatrixStats ms = Data.Statistics;
			float w = (float)r.Width / Data.NumberOfRows, h = (float)r.Height / Data.NumberOfColumns;
			for (int e = 0; e < Data.NumberOfRows; e++)
			{
				g.DrawString(Data.RowNames[e], Font, Brushes.Black, r.X + e * w, r.Y - 15);
				for (int i = 0; i < Data.NumberOfColumns; i++)
				{
					int c = (int)scale(Data.getValue(e, i), ms.getMin(), ms.getMax(), 255);
					g.FillRectangle(new SolidBrush(Color.FromArgb(c, 0, 255 - c)), r.X + e * w, r.Y + i * h, w, h);
					if (isSelected(i)) g.FillRectangle(new SolidBrush(colour(i)), r.X - 10, r.Y + i * h, 8, h);
				}
			}
		}
	}

	/// <summary>
	/// The profiles of the selection (of all genes with Show All) as a cloud, with its mean,
	/// variance and highest/lowest bands as CloudCustomizer sets them.
	/// </summary>
	public class CloudView : DataView
	{
		CloudCustomizer options = new CloudCustomizer();

		public CloudView()
		{
			Padding = new Padding(options.Width, 0, 0, 0);
			options.itemChanged += delegate { Invalidate(); };
			Controls.Add(options);
		}

		protected override void paint(Graphics g, Rectangle r)
		{
			int a = options.Intensity * 255 / 100;
			foreach (int i in genes())
				if (options.ShowAll || isSelected(i))
					g.DrawLines(new Pen(Color.FromArgb(a, colour(i))), profile(gene(i), r));
			names(g, r);
			if (Selected == null || Selected.NoSelected == 0) return;
			double[][] s = profileStats(Data, Selected);
			if (options.ShowVariance) band(g, r, s[1], s[2], a);
			if (options.ShowMaxMin) band(g, r, s[3], s[4], a);
			if (options.DetailMean) g.DrawLines(new Pen(Color.Black, 2), profile(s[0], r));
		}

		void band(Graphics g, Rectangle r, double[] lo, double[] hi, int a)
		{
			PointF[] p = profile(hi, r).Concat(profile(lo, r).Reverse()).ToArray();
			Color c = Color.FromArgb(a, Selected.PrincipleColor);
			if (options.DrawLine) g.DrawPolygon(new Pen(c, 2), p);
			else g.FillPolygon(options.DrawFill ? (Brush)new SolidBrush(c) : new System.Drawing.Drawing2D.LinearGradientBrush(r, c, Color.Transparent, 90f), p);
		}
	}

	/// <summary>
	/// For each cluster of Set, the profiles of its genes and their mean (black).
	/// </summary>
	public class ClusterView : DataView
	{
		public SelectionSet Set;

		protected override void paint(Graphics g, Rectangle r)
		{
			Selection[] cl = Set.InnerSelections;
			int cols = (int)Math.Ceiling(Math.Sqrt(cl.Length)), rows = (cl.Length + cols - 1) / cols;
			float w = (float)r.Width / cols, h = (float)r.Height / rows;
			for (int k = 0; k < cl.Length; k++)
			{
				RectangleF c = new RectangleF(r.X + k % cols * w, r.Y + k / cols * h + 15, w - 20, h - 35);
				g.DrawString(cl[k].DisplayName + " (" + cl[k].NoSelected + ")", Font, Brushes.Black, c.X, c.Y - 15);
				foreach (int i in genes())
					if (cl[k][i]) g.DrawLines(new Pen(colour(i)), profile(gene(i), c));
				g.DrawLines(new Pen(Color.Black, 3), profile(profileStats(Data, cl[k])[0], c));
			}
		}
	}
}
