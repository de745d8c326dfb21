/*
 * Draws a per-column comparison of two row selections from a matrix as stacked strips of
 * translucent bands. The Model setter stores the matrix, drops cached statistics and sets
 * replotData. The Paint handler calls doDraw, which rebuilds a cached bitmap only when replotData
 * is set. The rebuild runs calculateCoordinates, which first runs calculateVariance if no
 * statistics are cached, then maps every value onto one shared pixel scale. XGroup and YGroup must
 * be assigned before the first paint after Model is set, and a resize also forces a rebuild.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.elvanex.widget
{
	public class BarCodeComparerPanel : System.Windows.Forms.UserControl
	{
		protected EventHandler parentHandler;
		/// <summary>
		/// replotData marks offScreenBmp as stale: the Model setter and OnResize set it, and doDraw
		/// clears it once the bitmap has been rebuilt.
		/// </summary>
		protected bool replotData = false, isFirstOpen = false, isSecondOpen = false, isThirdOpen = false;
		protected stats.Matrix model;
		/// <summary>
		/// Row selections indexed by row number. Only assigning Model clears the cached statistics,
		/// so Model must be reassigned after these change for new values to be computed.
		/// </summary>
		public model.Selection XGroup, YGroup;
		protected bool addedParentResize = false;
		/// <summary>
		/// Composite image reused by every paint until replotData is set again; it is disposed when
		/// replaced and in Dispose.
		/// </summary>
		private Bitmap offScreenBmp;
		private Bitmap screenOne, screenTwo, screenThree, screenFour, screenFive;

		protected Pen mainFillPen = new Pen(Color.FromArgb(10, Color.Green));
		protected Pen mainFillPen2 = new Pen(Color.FromArgb(10, Color.Blue));
		/// <summary>
		/// Horizontal margin: every strip is Width - 2*xOffset pixels wide, and that width is also
		/// the span of the value scale.
		/// </summary>
		protected int xOffset = 20;
		protected int yOffset = 20;
		protected int barOffset = 10;

		protected int[] screenOrder = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };

		protected String[] screenNames = new String[] { "A", "B", "A-B", "AnB", "AuB", "A'", "B'", "A-B'", "AnB'", "AuB'" };

		/// <summary>
		/// One entry per matrix column: statistics in data units, and the same values converted to
		/// strip pixels.
		/// </summary>
		protected StatsObject[] statsObjects;
		protected DrawingObject[] drawingObjects;

		private System.ComponentModel.Container components = null;

		public BarCodeComparerPanel()
		{
			InitializeComponent();

			this.Paint += new PaintEventHandler(doPaint);
		}

		protected void doPaint(Object source, PaintEventArgs e)
		{
			// With no model the control paints nothing of its own.
			if(model == null) 
				return;

			doDraw(e.Graphics);
		}

		public stats.Matrix Model
		{
			get
			{
				return model;
			}

			set
			{
				// A null value is ignored and the previous model stays.
				if(value == null)
					return;

				model = value;
				// Clearing the statistics makes the next rebuild recompute them from the new
				// matrix.
				statsObjects = null;

				this.replotData = true;
			}

		}

		protected bool moveUp(int item)
		{
			return true;
		}

		protected void doDraw(Graphics g)
		{
			if(replotData) 
			{
				calculateCoordinates();

				if(offScreenBmp != null)
					offScreenBmp.Dispose();

				// Screen graphics are used only so the bitmaps match the display, and they are
				// disposed at the end of the rebuild.
				Graphics screenGraphics = this.CreateGraphics();
				offScreenBmp = new Bitmap(this.Width, this.Height, screenGraphics);
				Graphics offScreenGraphics = Graphics.FromImage(offScreenBmp);

				// Fills the whole bitmap except a one-pixel margin.
				offScreenGraphics.FillRectangle(Brushes.Gray, 1, 1, this.Width - 2, this.Height - 2);

				Brush stepOne = new SolidBrush(Color.FromArgb(12, Color.Black));
				Pen stepTwo = new Pen(Color.FromArgb(12, Color.Black));
				Pen stepThree = new Pen(Color.FromArgb(12, Color.White));

				// Eight slots share the height between the margins, for example Height 420 and
				// yOffset 20 give 380/8 = 47 pixels per strip.
				int mainHeight = (this.Height - yOffset*2)/8;

				screenOne = new Bitmap(this.Width - xOffset*2, mainHeight, screenGraphics);
				screenTwo = new Bitmap(this.Width - xOffset*2, mainHeight, screenGraphics);
				screenThree = new Bitmap(this.Width - xOffset*2, mainHeight, screenGraphics);
				screenFour = new Bitmap(this.Width - xOffset*2, mainHeight, screenGraphics);
				screenFive = new Bitmap(this.Width - xOffset*2, mainHeight, screenGraphics);

				Graphics gOne = Graphics.FromImage(screenOne);
				Graphics gTwo = Graphics.FromImage(screenTwo);
				Graphics gThree = Graphics.FromImage(screenThree);
				Graphics gFour = Graphics.FromImage(screenFour);
				Graphics gFive = Graphics.FromImage(screenFive);

				for(int i = 0; i < drawingObjects.Length; i++)
				{
					// Stops after index 10, so at most eleven columns are drawn.
					if(i > 10)
						break;

					// Abs and the +1 keep the brush rectangle at least one pixel wide, which
					// LinearGradientBrush needs. The triangular blend puts the end colour at the
					// midpoint and the start colour at both edges.
					Rectangle r = new Rectangle(0, 0, Math.Abs(drawingObjects[i].xFirstRadius) + 1, mainHeight);
					System.Drawing.Drawing2D.LinearGradientBrush b = new System.Drawing.Drawing2D.LinearGradientBrush(r, Color.FromArgb(12, Color.Black), Color.FromArgb(12, Color.Gray), 0f, false );
					b.SetBlendTriangularShape( .5f, 1.0f );

					Rectangle r2 = new Rectangle(0, 0, Math.Abs(drawingObjects[i].yFirstRadius) + 1, mainHeight);
					System.Drawing.Drawing2D.LinearGradientBrush b2 = new System.Drawing.Drawing2D.LinearGradientBrush(r2, Color.FromArgb(12, Color.White), Color.FromArgb(12, Color.Gray), 0f, false );
					b2.SetBlendTriangularShape( .5f, 1.0f );

					System.Drawing.Drawing2D.LinearGradientBrush b3 = new System.Drawing.Drawing2D.LinearGradientBrush(r2, Color.FromArgb(12, Color.Black), Color.FromArgb(12, Color.Gray), 0f, false );
					b3.SetBlendTriangularShape( .5f, 1.0f );

					// Each X value paints a band one standard deviation wide, centred on its
					// pixel, into strips one, three and four. The alpha of 12 lets overlapping
					// bands add up, so clustered values show darker.
					for(int x = 0; x < drawingObjects[i].upperX.Length; x++)
					{
						gFour.FillRectangle(b, drawingObjects[i].upperX[x] - drawingObjects[i].xFirstRadius/2, 0, drawingObjects[i].xFirstRadius + 1, mainHeight);
						gThree.FillRectangle(b, drawingObjects[i].upperX[x] - drawingObjects[i].xFirstRadius/2, 0, drawingObjects[i].xFirstRadius + 1, mainHeight);
						gOne.FillRectangle(b, drawingObjects[i].upperX[x] - drawingObjects[i].xFirstRadius/2, 0, drawingObjects[i].xFirstRadius + 1, mainHeight);
					}

					for(int x = 0; x < drawingObjects[i].lowerX.Length; x++)
					{
						gFour.FillRectangle(b, drawingObjects[i].lowerX[x] - drawingObjects[i].xFirstRadius/2, 0, drawingObjects[i].xFirstRadius + 1, mainHeight);
						gThree.FillRectangle(b, drawingObjects[i].lowerX[x] - drawingObjects[i].xFirstRadius/2, 0, drawingObjects[i].xFirstRadius + 1, mainHeight);
						gOne.FillRectangle(b, drawingObjects[i].lowerX[x] - drawingObjects[i].xFirstRadius/2, 0, drawingObjects[i].xFirstRadius + 1, mainHeight);
					}
					
					// Y values go to strips two and four with the dark brush b3 and to strip three
					// with the white-tinted b2, so X and Y stay apart in the shared strip three.
					for(int x = 0; x < drawingObjects[i].upperY.Length; x++)
					{
						gFour.FillRectangle(b3, drawingObjects[i].upperY[x] - drawingObjects[i].yFirstRadius/2, 0, drawingObjects[i].yFirstRadius + 1, mainHeight);
						gThree.FillRectangle(b2, drawingObjects[i].upperY[x] - drawingObjects[i].yFirstRadius/2, 0, drawingObjects[i].yFirstRadius + 1, mainHeight);
						gTwo.FillRectangle(b3, drawingObjects[i].upperY[x] - drawingObjects[i].yFirstRadius/2, 0, drawingObjects[i].yFirstRadius + 1, mainHeight);
					}

					for(int x = 0; x < drawingObjects[i].lowerY.Length; x++)
					{
						gFour.FillRectangle(b3, drawingObjects[i].lowerY[x] - drawingObjects[i].yFirstRadius/2, 0, drawingObjects[i].yFirstRadius + 1, mainHeight);
						gThree.FillRectangle(b2, drawingObjects[i].lowerY[x] - drawingObjects[i].yFirstRadius/2, 0, drawingObjects[i].yFirstRadius + 1, mainHeight);
						gTwo.FillRectangle(b3, drawingObjects[i].lowerY[x] - drawingObjects[i].yFirstRadius/2, 0, drawingObjects[i].yFirstRadius + 1, mainHeight);
					}

					b.Dispose();
					b2.Dispose();
					b3.Dispose();
				}

				int aOne = yOffset, aTwo = aOne + mainHeight, aThree = aTwo + mainHeight + barOffset,
					aFour = aThree + mainHeight, aFive = aFour + mainHeight + barOffset, aSix = aFive +  mainHeight, aSeven = aSix + mainHeight + barOffset, aEight = aSeven + mainHeight;

				// These reassignments stack the four strips with no barOffset gap. With yOffset 20
				// and height 47 they start at 20, 67, 114 and 161.
				aTwo = yOffset;
				aFour = aTwo + mainHeight;
				aSix = aFour + mainHeight;
				aEight = aSix + mainHeight;

				offScreenGraphics.DrawImage(screenOne, xOffset, aTwo, this.Width - xOffset*2, mainHeight);
				offScreenGraphics.DrawImage(screenTwo, xOffset, aFour, this.Width - xOffset*2, mainHeight);
				offScreenGraphics.DrawImage(screenThree, xOffset, aSix, this.Width - xOffset*2, mainHeight);
				offScreenGraphics.DrawImage(screenFour, xOffset, aEight, this.Width - xOffset*2, mainHeight);

				gOne.Dispose();
				gTwo.Dispose();
				gThree.Dispose();
				gFour.Dispose();
				gFive.Dispose();
				screenOne.Dispose();
				screenTwo.Dispose();
				screenThree.Dispose();
				screenFour.Dispose();
				screenFive.Dispose();
				stepOne.Dispose();
				stepTwo.Dispose();
				stepThree.Dispose();
				offScreenGraphics.Dispose();
				screenGraphics.Dispose();
				replotData = false;

			}			

			// Only the cached image is reused; the labels and polygon below are drawn again on
			// every paint.
			g.DrawImage(offScreenBmp, 0, 0);

			// Same formula as mainHeight, so each label lines up with the top of its strip.
			int step1 = (this.Height - yOffset*2)/8;

			g.DrawString("A", this.Font, Brushes.Black, 2, yOffset);
			g.DrawString("B", this.Font, Brushes.Black, 2, yOffset + step1);
			g.DrawString("AnB", this.Font, Brushes.Black, 2, yOffset + step1 + step1);
			g.DrawString("AuB", this.Font, Brushes.Black, 2, yOffset + step1 + step1 + step1);

			// A fixed eight-point polygon at absolute pixel positions that do not change with the
			// control size.
			Point[] centerPoints = {
                                   new Point(30, 30),
                                   new Point(50, 100),
								   new Point(70, 170),
                                   new Point(140, 170),
                                   new Point(210, 170),
                                   new Point(190, 100),
								   new Point(170, 30),
								   new Point(100, 30)};

			// Surround colours match the points by index, so the fourth and eighth points are
			// black and the rest white.
			Color[] surroundingPoints = {Color.White, Color.White, Color.White, Color.Black, Color.White, Color.White, Color.White, Color.Black};

			System.Drawing.Drawing2D.PathGradientBrush myPathGradientBrush = new System.Drawing.Drawing2D.PathGradientBrush(centerPoints);
			myPathGradientBrush.CenterPoint = new Point(130, 100);
			myPathGradientBrush.CenterColor = Color.Black;
			myPathGradientBrush.SurroundColors = surroundingPoints;

			g.FillPolygon(myPathGradientBrush, centerPoints);
		}

		public void calculateCoordinates()
		{
			// A resize rebuild reaches this with cached statistics, so only the pixel conversion
			// is redone.
			if(statsObjects == null)
				calculateVariance();

			this.drawingObjects = new DrawingObject[statsObjects.Length];

			// The scale covers both groups of every column. This gives one pixel scale for every
			// strip.
			double m = Math.Max(statsObjects[0].xmax, statsObjects[0].ymax);
			// Index 0 is read before the loop, so the model must have at least one column.
			double n = Math.Min(statsObjects[0].xmin, statsObjects[0].ymin);

			for(int i = 1; i < this.statsObjects.Length; i++) 
			{
				if(m < statsObjects[i].xmax)
					m = statsObjects[i].xmax;

				if(m < statsObjects[i].ymax)
					m = statsObjects[i].ymax;

				if(n > statsObjects[i].xmin)
					n = statsObjects[i].xmin;
				
				if(n > statsObjects[i].ymin)
					n = statsObjects[i].ymin;
			}

			double w = this.Width - xOffset*2;

			for(int i = 0; i < drawingObjects.Length; i++) 
			{
				this.drawingObjects[i] = new DrawingObject();
				// A value v maps to w*(v-n)/(m-n). With n=0, m=10 and w=400, a mean of 2.5 becomes
				// pixel 100.
				drawingObjects[i].xPoint = (int)(w*(statsObjects[i].xmean - n)/(m - n));
				drawingObjects[i].yPoint = (int)(w*(statsObjects[i].ymean - n)/(m - n));
				// Pixel width of one standard deviation, taken as pixel(mean+sd) minus
				// pixel(mean). With the scale above, sd 1 gives 40.
				drawingObjects[i].xFirstRadius = (int)(w*(statsObjects[i].xmean + statsObjects[i].xvariance - n)/(m - n)) - drawingObjects[i].xPoint;
				drawingObjects[i].yFirstRadius = (int)(w*(statsObjects[i].ymean + statsObjects[i].yvariance - n)/(m - n)) - drawingObjects[i].yPoint;

				drawingObjects[i].xMin = (int)(w*(statsObjects[i].xmin - n)/(m - n));
				drawingObjects[i].xMax = (int)(w*(statsObjects[i].xmax - n)/(m - n));
				drawingObjects[i].yMin = (int)(w*(statsObjects[i].ymin - n)/(m - n));
				drawingObjects[i].yMax = (int)(w*(statsObjects[i].ymax - n)/(m - n));

				// Values are sorted, so counting from the front until one exceeds the mean gives
				// how many are at or below it. Sorted {1, 2, 6} with mean 3 gives lowerX 2 and
				// upperX 1.
				int lowerX = 0, lowerY = 0, t = 0;

				while(t < statsObjects[i].orderedX.Length)
				{
					if(statsObjects[i].orderedX[t] > statsObjects[i].xmean)
						break;

					lowerX++;
					t++;
				}
				t = 0;
				while(t < statsObjects[i].orderedY.Length)
				{
					if(statsObjects[i].orderedY[t] > statsObjects[i].ymean)
						break;

					lowerY++;
					t++;
				}

				drawingObjects[i].lowerX = new int[lowerX];
				drawingObjects[i].upperX = new int[statsObjects[i].orderedX.Length - lowerX];
				drawingObjects[i].lowerY = new int[lowerY];
				drawingObjects[i].upperY = new int[statsObjects[i].orderedY.Length - lowerY];

				for(t = 0; t < drawingObjects[i].lowerX.Length; t++)
					drawingObjects[i].lowerX[t] = (int)(w*(statsObjects[i].orderedX[t] - n)/(m - n));

				// Upper entries continue in the sorted array from index lowerX.
				for(t = 0; t < drawingObjects[i].upperX.Length; t++)
				{
					drawingObjects[i].upperX[t] = (int)(w*(statsObjects[i].orderedX[t + lowerX] - n)/(m - n));
				}

				for(t = 0; t < drawingObjects[i].lowerY.Length; t++)
					drawingObjects[i].lowerY[t] = (int)(w*(statsObjects[i].orderedY[t] - n)/(m - n));

				for(t = 0; t < drawingObjects[i].upperY.Length; t++)
				{
					drawingObjects[i].upperY[t] = (int)(w*(statsObjects[i].orderedY[t + lowerY] - n)/(m - n));
				}
			}
		}

		/// <summary>
		/// Computes, per column, the mean, min, max, sorted values and sample standard deviation of
		/// the rows selected in XGroup and of those in YGroup. The matrix is read as
		/// model[row][column].
		/// </summary>
		protected void calculateVariance()
		{
			this.statsObjects = new StatsObject[model.NumberOfColumns];

			for(int i = 0; i < statsObjects.Length; i++)
			{
				statsObjects[i] = new StatsObject();
				// Arrays are sized by NoSelected, and XRef grows once per selected row, so
				// NoSelected must equal the number of true entries.
				statsObjects[i].orderedX = new double[XGroup.NoSelected];
				statsObjects[i].orderedY = new double[YGroup.NoSelected];
			}

			bool z = true, k = true;
			int XRef = 0, YRef = 0;

			for(int i = 0; i < model.NumberOfColumns; i++) 
			{
				XRef = 0; YRef = 0;
				z = true; k = true;
				for(int j = 0; j < XGroup.Length; j++) 
				{
					if(XGroup[j]) 
					{
						statsObjects[i].orderedX[XRef++] = model[j][i];
						// The first selected value seeds min and max, so the field's default of 0
						// never takes part in the comparison.
						if(z)
						{
							z = false;
							statsObjects[i].xmin = model[j][i];
							statsObjects[i].xmax = model[j][i];
						}
						else
						{
							if(statsObjects[i].xmin > model[j][i])
								statsObjects[i].xmin = model[j][i];
							if(statsObjects[i].xmax < model[j][i])
								statsObjects[i].xmax = model[j][i];
						}

						// The mean first collects a sum, starting from 0 in the newly created
						// object, and is divided by the count later.
						statsObjects[i].xmean += model[j][i];
					}
				}

				for(int j = 0; j < YGroup.Length; j++) 
				{
					if(YGroup[j]) 
					{
						statsObjects[i].orderedY[YRef++] = model[j][i];
						if(k)
						{
							k = false;
							statsObjects[i].ymin = model[j][i];
							statsObjects[i].ymax = model[j][i];
						}
						else
						{
							if(statsObjects[i].ymin > model[j][i])
								statsObjects[i].ymin = model[j][i];
							if(statsObjects[i].ymax < model[j][i])
								statsObjects[i].ymax = model[j][i];
						}
						statsObjects[i].ymean += model[j][i];
					}
				}
				
			}


			for(int i = 0; i < statsObjects.Length; i++) 
			{
				statsObjects[i].xmean /= XGroup.NoSelected;
				statsObjects[i].ymean /= YGroup.NoSelected;
			}

			for(int i = 0; i < statsObjects.Length; i++)
			{
				// Sorting happens after the sums and extremes are taken and before
				// calculateCoordinates splits the values at the mean.
				System.Array.Sort(statsObjects[i].orderedX);
				System.Array.Sort(statsObjects[i].orderedY);
			}

			
			// A second pass is needed because the squared deviations use the finished means.
			for(int i = 0; i < model.NumberOfColumns; i++) 
			{
				for(int j = 0; j < XGroup.Length; j++) 
				{
					if(XGroup[j])
						statsObjects[i].xvariance += Math.Pow(model[j][i] - statsObjects[i].xmean, 2);
				}

				for(int j = 0; j < YGroup.Length; j++) 
				{
					if(YGroup[j])
						statsObjects[i].yvariance += Math.Pow(model[j][i] - statsObjects[i].ymean, 2);
				}
				
			}

			for(int i = 0; i < statsObjects.Length; i++) 
			{
				// Stores the sample standard deviation in the variance fields. Values 2, 4 and 6
				// have mean 4 and squared deviations summing to 8; 8/2 = 4, and its square root
				// gives 2. With one selected row, 0/0 gives NaN.
				statsObjects[i].xvariance = Math.Sqrt(statsObjects[i].xvariance/(this.XGroup.NoSelected - 1));
				statsObjects[i].yvariance = Math.Sqrt(statsObjects[i].yvariance/(this.YGroup.NoSelected - 1));
			}
		}

		protected override void OnResize(EventArgs e)
		{
			// The flag makes the panel subscribe to its parent's Resize only once.
			if(this.Parent != null && !addedParentResize)
			{
				parentHandler = new EventHandler(ParentOnResize);
				this.Parent.Resize += parentHandler;
				addedParentResize = true;
			}

			base.OnResize(e);

			// The cached bitmap has the old size, so the next paint must rebuild it.
			this.replotData = true;

			this.Invalidate();
		}

		public void ParentOnResize(object sender, EventArgs e)
		{
			// When the panel has been detached from its parent, it unsubscribes.
			if(Parent == null)
			{
				((Control)sender).Resize -= parentHandler;
			}
			else
			{
				// Below 300 pixels in a dimension the panel keeps a fixed size there and drops
				// that side's anchor. For a parent 250 high and 500 wide, the height becomes 300,
				// the width stays and the anchors are top, left and right.
				int minHeight = 300;
				int minWidth = 300;

				if(this.Parent.Height < minHeight && Parent.Width < minWidth)
				{
					this.Size = new Size(minWidth, minHeight);
					this.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				}
				else if(this.Parent.Height < minHeight)
				{
					this.Size = new Size(this.Width, minHeight);
					this.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				}
				else if(this.Parent.Width < minWidth)
				{
					this.Size = new Size(minWidth, this.Height);
					this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
				}
				else
				{
					// When the parent is large enough in both dimensions, the panel takes the
					// parent's full size.
					this.Size = new Size(this.Parent.Width, this.Parent.Height);
					this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				}

				this.Invalidate();
			}

		}

		/// <summary>
		/// Releases the component container and the cached composite bitmap along with the control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(offScreenBmp != null)
				{
					offScreenBmp.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Standalone entry that loads a matrix for a fixed list of trace strings and shows the
		/// panel in a form; STAThread is needed by Windows Forms.
		/// </summary>
		[STAThread] static void aMain()
		{
			com.elvanex.connection.SageConnection connection = new com.elvanex.connection.SageConnection();
			string[] traces = new string[] { "4582", "4583", "4584", "4585", "4586", "4587", "4588", "4589" };
			stats.Matrix data = connection.getData(traces);

			com.elvanex.model.Selection xs = new com.elvanex.model.Selection(data.NumberOfRows);
			com.elvanex.model.Selection ys = new com.elvanex.model.Selection(data.NumberOfRows);

			// Rows alternate between the groups: even starts false, so row 0 goes to ys, row 1 to
			// xs, and so on.
			bool even = false;
			for(int i = 0; i < xs.Length; ++i) 
			{
				if(even)
					xs[i] = true;
				else
					ys[i] = true;

				even = !even;
			}

			System.Windows.Forms.Form f = new System.Windows.Forms.Form();

			BarCodeComparerPanel gp = new BarCodeComparerPanel();
			// Model can be set before the groups because statistics are computed only at the first
			// paint.
			gp.Model = data;
			gp.XGroup = xs;
			gp.YGroup = ys;
			gp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			System.Windows.Forms.Panel p = new System.Windows.Forms.Panel();
			p.Controls.Add(gp);
			p.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			f.Controls.Add(p);
			Application.Run(f);
		}

		/// <summary>
		/// Statistics of one column for each group, in data units.
		/// </summary>
		public class StatsObject
		{
			public double xmean, xmin, xmax, xvariance;
			public double ymean, yvariance, ymin, ymax;
			public double[] orderedX, orderedY;
		}

		/// <summary>
		/// Pixel positions of one column's statistics across the strip width.
		/// </summary>
		public class DrawingObject
		{
			public int xPoint, yPoint, xFirstRadius, yFirstRadius;
			public int xMin, xMax, yMin, yMax;
			/// <summary>
			/// Sorted pixel positions, split at the group mean into values at or below it and
			/// values above it.
			/// </summary>
			public int[] lowerX, upperX, upperY, lowerY;
		}
	}
}
