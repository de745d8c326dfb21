/*
 * Draws the values of two selected row groups for each matrix column as translucent vertical bands
 * on a cached off-screen bitmap. Setting Model clears the cached statistics. The next paint runs
 * calculateCoordinates, which calls calculateVariance once per model to get each column's mean,
 * min, max, mean absolute deviation and sorted values, then maps them to pixels on one scale
 * shared by both groups. doDraw renders those pixels into the bitmap only while replotData is set;
 * otherwise it just repaints the cached picture. Resizes of the panel, or of its parent through
 * ParentOnResize, set replotData or change the size, so the picture is rebuilt at the new
 * dimensions.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;
using com.elvanex.util;
using com.elvanex.command;
using com.elvanex.connection;
using Matrix = com.elvanex.stats.Matrix;


namespace com.elvanex.widget
{
    /// <summary>
    /// Panel that plots, for each matrix column, how the values of two row selections (XGroup and
    /// YGroup) spread around their means. Model, XGroup and YGroup must all be set before the first
    /// paint; groups changed later take effect when Model is set again.
    /// </summary>
    public class MatrixVariancePanel : UserControl
    {

        /// <summary>
        /// Kept so that ParentOnResize can remove this exact delegate from the parent's Resize
        /// event.
        /// </summary>
        protected System.EventHandler parentHandler;
        /// <summary>
        /// Ensures the parent's Resize event is subscribed to only once, however often OnResize
        /// runs.
        /// </summary>
        protected bool addedParentResize = false;
        /// <summary>
        /// When true, the next doDraw recomputes pixel coordinates and rebuilds offScreenBmp. The
        /// Model setter and OnResize set it, and doDraw clears it after a rebuild.
        /// </summary>
        protected bool replotData;
        protected Matrix model;

        public Selection XGroup, YGroup;

        /// <summary>
        /// Cached picture that doDraw copies onto the control on every paint.
        /// </summary>
        private Bitmap offScreenBmp;
        protected System.Drawing.Pen mainFillPen = new System.Drawing.Pen(Color.FromArgb(10, Color.Green));
        protected System.Drawing.Pen mainFillPen2 = new System.Drawing.Pen(Color.FromArgb(10, Color.Blue));

        /// <summary>
        /// Twice these offsets are subtracted from the control size to get the drawing width; the
        /// computed pixel positions themselves are not shifted by them.
        /// </summary>
        protected int xOffset = 20;
        protected int yOffset = 20;

        protected Library ASet, BSet;
        protected double[] AMean, AVariance, BMean, BVariance;

        /// <summary>
        /// One entry per matrix column, built by calculateVariance for each model set and reused by
        /// later layouts.
        /// </summary>
        protected StatsObject[] statsObjects;

        /// <summary>
        /// Parallel to statsObjects: entry i holds column i's values in pixels and is rebuilt on
        /// every calculateCoordinates call.
        /// </summary>
        protected DrawingObject[] drawingObjects;

        /// <summary>
        /// Statistics for one matrix column. The x fields come from XGroup rows and the y fields
        /// from YGroup rows. The variance fields hold the mean absolute deviation, and the ordered
        /// arrays hold the selected values sorted ascending.
        /// </summary>
        public class StatsObject
        {
            public double xmean = 0;
            public double xmin = 0;
            public double xmax = 0;
            public double xvariance = 0;

            public double ymean = 0;
            public double yvariance = 0;
            public double ymin = 0;
            public double ymax = 0;

            public double[] orderedX;
            public double[] orderedY;
        }

        /// <summary>
        /// Pixel form of one StatsObject. The lower arrays hold values at or below the group mean,
        /// and the upper arrays hold values above it.
        /// </summary>
        public class DrawingObject
        {
            public int xPoint = 0;
            public int yPoint = 0;

            public int xFirstRadius = 0;
            public int yFirstRadius = 0;

            public int xMin = 0;
            public int xMax = 0;

            public int yMin = 0;
            public int yMax = 0;

            public int[] lowerX;
            public int[] upperX;

            public int[] upperY;
            public int[] lowerY;
        }



        /// <summary>
        /// Only wires painting; nothing appears until Model, XGroup and YGroup are set.
        /// </summary>
        public MatrixVariancePanel()
        {

            InitializeComponent();

            this.Paint += new PaintEventHandler(doPaint);
        }

        public Matrix Model
        {
            get
            {
                return model;
            }
            set
            {
                // A null assignment is ignored and keeps the previous model and its cached
                // statistics.
                if (value == null) return;
                model = value;
                // Clearing the statistics makes the next calculateCoordinates call rerun
                // calculateVariance. The setter does not invalidate, so the new data shows at the
                // next paint.
                statsObjects = null;
                replotData = true;
            }
        }

        protected void doPaint(object source, System.Windows.Forms.PaintEventArgs e)
        {
            // Without a model nothing is painted, so doDraw never sees a null bitmap or null
            // statistics.
            if (model == null) return;
           doDraw(e.Graphics);
        }

        protected void doDraw(Graphics g)
        {
            if (replotData)
            {
                calculateCoordinates();
                // The bitmap is sized to the control at this moment, so a later size change needs
                // replotData set again to avoid a stale picture.
                offScreenBmp = new Bitmap(this.Width, this.Height, this.CreateGraphics());
                Graphics offScreenDC = Graphics.FromImage((Image)offScreenBmp);
                // Background fill inset by one pixel on each side.
                offScreenDC.FillRectangle(Brushes.Gray, 1, 1, this.Width - 2, this.Height - 2);

                Brush b = new SolidBrush(Color.FromArgb(12, Color.Black));

                Pen blackP = new Pen(Color.FromArgb(12, Color.Black));
                Pen whiteP = new Pen(Color.FromArgb(12, Color.White));

               
                /// DRAW OVALS
                for (int i = 0; i < drawingObjects.Length; i++)
                {
                    if (i > -1) break;

                    int widthX = drawingObjects[i].xMax - drawingObjects[i].xMin;
                    int heightY = drawingObjects[i].yMax - drawingObjects[i].yMin;
                    if (widthX == 0 || heightY == 0) continue;

                    GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
                    gp.AddEllipse(
                        drawingObjects[i].xMin, drawingObjects[i].yMin,
                        drawingObjects[i].xMax - drawingObjects[i].xMin,
                        drawingObjects[i].yMax - drawingObjects[i].yMin
                        );

                    System.Drawing.Drawing2D.PathGradientBrush pgb = new System.Drawing.Drawing2D.PathGradientBrush(gp);

                    pgb.CenterPoint = new Point(
                        drawingObjects[i].xPoint,
                        drawingObjects[i].yPoint
                        );
                    pgb.CenterColor = Color.FromArgb(12, 255, 0, 0);

                    Color[] colors = { Color.FromArgb(12, 255, 255, 0) };
                    pgb.SurroundColors = colors;

                    float xScale =
                        (float)(drawingObjects[i].xFirstRadius) /
                        (float)(drawingObjects[i].xMax - drawingObjects[i].xMin);
                    float yScale =
                        (float)(drawingObjects[i].yFirstRadius) /
                        (float)(drawingObjects[i].yMax - drawingObjects[i].yMin);

                    if (xScale > 1) xScale = 1;
                    if (xScale < 0) xScale = 0;
                    if (yScale > 1) yScale = 1;
                    if (yScale < 0) yScale = 0;

                    pgb.FocusScales = new PointF(
                        xScale, yScale);


                    offScreenDC.FillEllipse(pgb,
                        drawingObjects[i].xMin,
                        drawingObjects[i].yMin,
                        drawingObjects[i].xMax - drawingObjects[i].xMin,
                        drawingObjects[i].yMax - drawingObjects[i].yMin
                        );
                }


                // A quarter of the height, which sets up three stacked bands. For example, with
                // Height 400 the bands start at y 0, 100 and 200, each 100 pixels tall, and the
                // bottom quarter keeps the gray background.
                int halfHeight = this.Height / 4;

                for (int i = 0; i < drawingObjects.Length; i++)
                {
                    // The gradient spans one deviation width. Math.Abs keeps the rectangle width
                    // positive if the radius came out negative.
                    Rectangle r =
                        new Rectangle(0, 0, Math.Abs(drawingObjects[i].xFirstRadius) + 1, halfHeight);

                    LinearGradientBrush lgb
                        = new System.Drawing.Drawing2D.LinearGradientBrush
                        (r, Color.FromArgb(12, Color.Black), Color.FromArgb(12, Color.Gray), 0f);

                    // Triangular blend: the end color, gray, peaks at the middle of the span and
                    // fades to the start color at both edges.
                    lgb.SetBlendTriangularShape(0.5f, 1.0f);


                    Rectangle r2 =
                        new Rectangle(0, 0, drawingObjects[i].yFirstRadius + 1, halfHeight);

                    LinearGradientBrush lgb2
                        = new System.Drawing.Drawing2D.LinearGradientBrush
                        (r, Color.FromArgb(12, Color.White), Color.FromArgb(12, Color.Gray), 0f);

                    lgb2.SetBlendTriangularShape(0.5f, 1.0f);

                    // Each X value above the mean draws one rectangle in the top band and one in
                    // the second band. The rectangle starts half a radius left of the value's
                    // pixel and is radius+1 wide; for example, value pixel 104 with radius 26
                    // gives left edge 91 and width 27. At alpha 12, overlapping rectangles add up,
                    // so clusters of values show darker.
                    for (int j = 0; j < drawingObjects[i].upperX.Length; j++)
                    {
                        offScreenDC.FillRectangle(
                           lgb,
                            drawingObjects[i].upperX[j] - drawingObjects[i].xFirstRadius / 2,
                            0,
                            drawingObjects[i].xFirstRadius + 1,
                            halfHeight
                            );
                        offScreenDC.FillRectangle(
                            lgb,
                            drawingObjects[i].upperX[j] - drawingObjects[i].xFirstRadius / 2,
                            halfHeight,
                            drawingObjects[i].xFirstRadius + 1,
                            halfHeight
                            );
                    }

                    // X values at or below the mean are drawn exactly like those above it, so the
                    // lower/upper split does not change the picture here.
                    for (int j = 0; j < drawingObjects[i].lowerX.Length; j++)
                    {
                        offScreenDC.FillRectangle(
                           lgb,
                            drawingObjects[i].lowerX[j] - drawingObjects[i].xFirstRadius / 2,
                            0,
                            drawingObjects[i].xFirstRadius + 1,
                            halfHeight
                            );
                        offScreenDC.FillRectangle(
                            lgb,
                            drawingObjects[i].lowerX[j] - drawingObjects[i].xFirstRadius / 2,
                            halfHeight,
                            drawingObjects[i].xFirstRadius + 1,
                            halfHeight
                            );
                    }

                    // Each Y value draws in the top band with the white-based brush, so both
                    // groups overlay there, and in the third band with the black-based brush.
                    for (int j = 0; j < drawingObjects[i].upperY.Length; j++)
                    {
                        offScreenDC.FillRectangle(
                            lgb2,
                            drawingObjects[i].upperY[j] - drawingObjects[i].yFirstRadius / 2,
                            0,
                            drawingObjects[i].yFirstRadius + 1,
                            halfHeight
                            );
                        offScreenDC.FillRectangle(
                            lgb,
                            drawingObjects[i].upperY[j] - drawingObjects[i].yFirstRadius / 2,
                            halfHeight * 2,
                            drawingObjects[i].yFirstRadius + 1,
                            halfHeight
                            );
                    }

                    for (int j = 0; j < drawingObjects[i].lowerY.Length; j++)
                    {
                        offScreenDC.FillRectangle(
                            lgb2,
                            drawingObjects[i].lowerY[j] - drawingObjects[i].yFirstRadius / 2,
                            0,
                            drawingObjects[i].yFirstRadius + 1,
                            halfHeight
                            );
                        offScreenDC.FillRectangle(
                            lgb,
                            drawingObjects[i].lowerY[j] - drawingObjects[i].yFirstRadius / 2,
                            halfHeight * 2,
                            drawingObjects[i].yFirstRadius + 1,
                            halfHeight
                            );
                    }
                }

                g.DrawLine(Pens.Black, 0, halfHeight, this.Width, halfHeight);
                g.DrawLine(Pens.Black, 0, halfHeight * 2, this.Width, halfHeight * 2);
                
                // Later paints skip the rebuild and only copy the cached bitmap until the model or
                // size changes.
                replotData = false;
            }
            g.DrawImage((Image)offScreenBmp, 0, 0);
        }

        /// <summary>
        /// Turns the statistics into pixel positions. It needs model, XGroup and YGroup set and at
        /// least one column, because it reads statsObjects[0] directly.
        /// </summary>
        public void calculateCoordinates()
        {
            // Statistics are computed once for each model set, then reused by later layouts.
            if (statsObjects == null) calculateVariance();

            // Replaced on every call, so coordinates always match the current Width.
            drawingObjects = new DrawingObject[statsObjects.Length];

            // Starting from column 0, the loop finds the overall min and max across every column
            // for each group.
            double max = statsObjects[0].xmax;
            double min = statsObjects[0].xmin;
            double minY = statsObjects[0].ymin;
            double maxY = statsObjects[0].ymax;

            for (int i = 1; i < statsObjects.Length; i++)
            {
                if (max < statsObjects[i].xmax) max = statsObjects[i].xmax;
                if (maxY < statsObjects[i].ymax) maxY = statsObjects[i].ymax;
                if (min > statsObjects[i].xmin) min = statsObjects[i].xmin;
                if (minY > statsObjects[i].ymin) minY = statsObjects[i].ymin;
            }

            // For example, Width 300 with xOffset 20 leaves 260 pixels.
            double width = this.Width - xOffset * 2;
            double height = this.Height - yOffset * 2;

            // we need same scales in X and Y, over the range of both
            height = width;
            // Example: an X range of 2..8 and a Y range of 0..10 both become 0..10, so one data
            // unit covers the same number of pixels for each group.
            max = Math.Max(max, maxY);
            min = Math.Min(min, minY);
            maxY = max;
            minY = min;

            for (int i = 0; i < drawingObjects.Length; i++)
            {
                drawingObjects[i] = new DrawingObject();
                // Linear map from the value range to 0..width. With width 260 on range 0..10, a
                // mean of 4 maps to (int)(260*4/10) = 104. When max equals min the divisor is
                // zero.
                drawingObjects[i].xPoint = (int)(width * (statsObjects[i].xmean - min) / (max - min));
                drawingObjects[i].yPoint = (int)(height * (statsObjects[i].ymean - minY) / (maxY - minY));
                // The pixel width of one deviation above the mean.
                drawingObjects[i].xFirstRadius = (int)(width * (statsObjects[i].xmean + statsObjects[i].xvariance - min) / (max - min)) - drawingObjects[i].xPoint;
                // Computed like xFirstRadius. With width 260 on range 0..10, mean 4 and deviation
                // 1 give (int)(260*5/10) - 104 = 130 - 104 = 26 pixels. Both ends are truncated
                // separately, so the result can be a pixel off width*deviation/range.
                drawingObjects[i].yFirstRadius = (int)(height * (statsObjects[i].ymean + statsObjects[i].yvariance - minY) / (maxY - minY)) - drawingObjects[i].yPoint;

                // Pixel extent of each group's values in this column.
                drawingObjects[i].xMin = (int)(width * (statsObjects[i].xmin - min) / (max - min));
                drawingObjects[i].xMax = (int)(width * (statsObjects[i].xmax - min) / (max - min));
                drawingObjects[i].yMin = (int)(height * (statsObjects[i].ymin - minY) / (maxY - minY));
                drawingObjects[i].yMax = (int)(height * (statsObjects[i].ymax - minY) / (maxY - minY));

                // Counts the leading sorted values not above the mean; the sort in
                // calculateVariance lets the loops stop at the first larger value. For example,
                // sorted {1, 2, 6} with mean 3 gives a count of 2, and a value equal to the mean
                // is counted as lower.
                int numberInXMinus = 0;
                int numberInYMinus = 0;

                for (int j = 0; j < statsObjects[i].orderedX.Length; j++)
                {
                    if (statsObjects[i].orderedX[j] > statsObjects[i].xmean)
                    { break; }
                    numberInXMinus++;
                }

                for (int j = 0; j < statsObjects[i].orderedY.Length; j++)
                {
                    if (statsObjects[i].orderedY[j] > statsObjects[i].ymean)
                    {
                        break;
                    }
                    numberInYMinus++;
                }


                drawingObjects[i].lowerX = new int[numberInXMinus];
                // The upper arrays take the remaining values, so lower and upper together always
                // cover every selected value; the upper array is empty if no value exceeds the
                // mean.
                drawingObjects[i].upperX = new int[statsObjects[i].orderedX.Length - numberInXMinus];
                drawingObjects[i].lowerY = new int[numberInYMinus];
                drawingObjects[i].upperY = new int[statsObjects[i].orderedY.Length - numberInYMinus];

                for (int j = 0; j < drawingObjects[i].lowerX.Length; j++)
                    drawingObjects[i].lowerX[j] = (int)
                        (width * (statsObjects[i].orderedX[j] - min) / (max - min));

                // Upper entries read from the sorted array at an offset of the lower count, so
                // index 0 here is the first value above the mean.
                for (int j = 0; j < drawingObjects[i].upperX.Length; j++)
                {
                    drawingObjects[i].upperX[j] = (int)
                        (width * (statsObjects[i].orderedX[j + numberInXMinus] - min) / (max - min));

                }

                for (int j = 0; j < drawingObjects[i].lowerY.Length; j++)
                    drawingObjects[i].lowerY[j] = (int)
                        (height * (statsObjects[i].orderedY[j] - minY) / (maxY - minY));

                for (int j = 0; j < drawingObjects[i].upperY.Length; j++)
                {
                    drawingObjects[i].upperY[j] = (int)
                        (height * (statsObjects[i].orderedY[j + numberInYMinus] - minY) / (maxY - minY));

                }

            }
        }

        /// <summary>
        /// Fills statsObjects with one entry per model column. For each column it scans the XGroup
        /// and YGroup positions, collecting, bounding and summing the values of selected entries.
        /// It then derives means, sorts the collected values, and averages their absolute distance
        /// from the mean.
        /// </summary>
        protected void calculateVariance()
        {
            statsObjects = new StatsObject[model.NumberOfColumns];
            
            for (int i = 0; i < statsObjects.Length; i++)
            {
                statsObjects[i] = new StatsObject();
                // Sized by NoSelected, which has to equal the number of true entries in the group:
                // with more true entries, orderedX[xcount++] runs past the end, and with fewer,
                // zeros stay in the array and take part in the sort.
                statsObjects[i].orderedX = new double[XGroup.NoSelected];
                statsObjects[i].orderedY = new double[YGroup.NoSelected];
            }

            bool first = true, firstYear = true;

            int xcount = 0, ycount = 0;

            for (int mg = 0; mg < model.NumberOfColumns; mg++)
            {

                xcount = 0;
                ycount = 0;
                // The flags and counters are reset per column, so min and max are taken from each
                // column's own values.
                first = true;
                firstYear = true;

                for (int ds = 0; ds < XGroup.Length; ds++)
                {
                    if (XGroup[ds])
                    {
                        // Reads model[ds][mg], the value at selection position ds in column mg.
                        statsObjects[mg].orderedX[xcount++] = model[ds][mg];

                        if (first)
                        {
                            statsObjects[mg].xmin = model[ds][mg];
                            statsObjects[mg].xmax = model[ds][mg];
                            first = false;
                        }
                        else
                        {
                            if (statsObjects[mg].xmin > model[ds][mg])
                                statsObjects[mg].xmin = model[ds][mg];
                            if (statsObjects[mg].xmax < model[ds][mg])
                                statsObjects[mg].xmax = model[ds][mg];

                        }

                        statsObjects[mg].xmean += model[ds][mg];
                    }
                }

                for (int ds = 0; ds < YGroup.Length; ds++)
                {
                    if (YGroup[ds])
                    {
                        statsObjects[mg].orderedY[ycount++] = model[ds][mg];

                        if (firstYear)
                        {
                            statsObjects[mg].ymin = model[ds][mg];
                            statsObjects[mg].ymax = model[ds][mg];
                            firstYear = false;
                        }
                        else
                        {
                            if (statsObjects[mg].ymin > model[ds][mg])
                                statsObjects[mg].ymin = model[ds][mg];
                            if (statsObjects[mg].ymax < model[ds][mg])
                                statsObjects[mg].ymax = model[ds][mg];
                        }

                        statsObjects[mg].ymean += model[ds][mg];
                    }
                }
            }

            for (int i = 0; i < statsObjects.Length; i++)
            {
                // The sums become means by dividing by the selected count. If a group has no
                // selected entries this is 0.0/0, which gives NaN.
                statsObjects[i].xmean /= XGroup.NoSelected;
                statsObjects[i].ymean /= YGroup.NoSelected;
            }

            for (int i = 0; i < statsObjects.Length; i++)
            {
                // Ascending order is what lets calculateCoordinates split each array at the mean
                // with a single forward scan.
                Array.Sort<double>(statsObjects[i].orderedX);
                Array.Sort<double>(statsObjects[i].orderedY);
            }

            for (int mg = 0; mg < model.NumberOfColumns; mg++)
            {
                for (int ds = 0; ds < XGroup.Length; ds++)
                {
                    // This runs as a second pass because it needs the finished mean. It adds the
                    // absolute distance of each selected value from that mean, not the squared
                    // distance.
                    if (XGroup[ds]) statsObjects[mg].xvariance += Math.Abs(model[ds][mg] - statsObjects[mg].xmean);
                }

                for (int ds = 0; ds < YGroup.Length; ds++)
                {
                    if (YGroup[ds]) statsObjects[mg].yvariance += Math.Abs(model[ds][mg] - statsObjects[mg].ymean);
                }

            }

            for (int i = 0; i < statsObjects.Length; i++)
            {
                // Example: values 1, 2 and 6 have mean 3 and absolute deviations 2, 1 and 3, so
                // the stored value is 6/3 = 2.
                statsObjects[i].xvariance /= XGroup.NoSelected;
                statsObjects[i].yvariance /= YGroup.NoSelected;
            }
        }

        
        /// <summary>
        /// On the first resize that finds a parent, also subscribes to the parent's Resize so that
        /// the panel follows it.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (Parent != null && !addedParentResize)
            {
                parentHandler = new System.EventHandler(this.ParentOnResize);
                Parent.Resize += parentHandler;
                addedParentResize = true;
            }


            base.OnResize(e);

            // Any size change discards the cached bitmap, which was built at the old size, and
            // repaints.
            replotData = true;
            this.Invalidate();
        }




        public void ParentOnResize(Object sender, EventArgs e)
        {
            // Once the panel is removed from its parent, it unhooks itself.
            if (this.Parent == null)
            {
                ((System.Windows.Forms.Control)sender).Resize -= parentHandler;
                return;
            }

           

            // 300 pixels is the smallest width and height the panel takes. When the parent is
            // smaller in a dimension, the panel keeps 300 there and drops the anchor on that far
            // side.
            int heightL = 300;
            int widthW = 300;
            // Example: a parent 250 wide and 400 tall fails only the width test, so the third
            // branch keeps the panel 300 wide at its current height, anchored top, bottom and
            // left.
            if (this.Parent.Height < heightL && this.Parent.Width < widthW)
            {
                this.Size = new Size(widthW, heightL);
                this.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            }
            else if (this.Parent.Height < heightL)
            {
                this.Size = new Size(this.Width, heightL);
                this.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            }
            else if (this.Parent.Width < widthW)
            {
                this.Size = new Size(widthW, this.Height);
                this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            }
            else
            {
                // A parent at least 300 by 300 is filled at the parent's own size.
                this.Size = new Size(this.Parent.Width, this.Parent.Height);
                this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }
            // If the size actually changed, the Size setter has already raised Resize, so OnResize
            // has set replotData. Otherwise this only repaints the cached bitmap.
            this.Invalidate();
        }



        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }



        #endregion

        [STAThread]
        private static void aMain()
        {
            SageConnection sc = new SageConnection();
            string[] exp = { "4582",
                             "4583", 
                             "4584", 
                             "4585", 
                             "4586", 
                             "4587", 
                             "4588", 
                             "4589" };
            Matrix model = sc.getData(exp);


            Selection xSelection = new Selection(model.NumberOfRows);
            Selection ySelection = new Selection(model.NumberOfRows);

            bool first = false;
            for (int i = 0; i < xSelection.Length; i++)
            {
                if (first) xSelection[i] = true;
                else ySelection[i] = true;
                first = !first;
            }


            Form f = new Form();
            MatrixVariancePanel p = new MatrixVariancePanel();
            p.Model = model;
            p.XGroup = xSelection;
            p.YGroup = ySelection;
            p.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Panel ip = new Panel();
            ip.Controls.Add((Control)p);
            ip.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            f.Controls.Add(ip);
            Application.Run(f);
        }
    }
}
