/*
 * Draws a concept hierarchy as a nested treemap, starting at currentConcept and splitting each
 * concept's area along alternating axes between the concept's own label strip and its navigable
 * child relations, in proportion to score plus one, down to depth 4. The map is drawn into an
 * off-screen bitmap that is rebuilt only when replotData is set by model events, resizing or
 * navigation. Each drawn rectangle is recorded by index in five parallel lists, and the mouse
 * handlers hit-test those lists. A click highlights the hit rectangle. A double click animates a
 * zoom from that rectangle to the whole control, re-roots the map at its concept and passes its
 * relation to the selection model.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using org.welvano.ontology.model;

namespace org.welvano.ontology.widget
{
	/// <summary>
	/// Summary description for OntologyWidget.
	/// </summary>
	///
	public class OntologyTreeMapWidget : System.Windows.Forms.UserControl, IOntologyBrowser, IScoreBrowser, IConceptBrowser, ISelectionBrowser
	{
		/// <summary>
		/// Chooses what doAnimation draws: 1 paints the cached map with an outline of newRectangle,
		/// and 2 also lays a grey overlay over newRectangle outside oldRectangle.
		/// </summary>
		protected int AnimationStage=-1;
		/// <summary>
		/// Overlay for stage 2, created at control size on first use; navigateTo sets it to null so
		/// each navigation makes a new one.
		/// </summary>
		protected Bitmap OverLayBitmap = null;
		protected ArrayList relationList;

		/// <summary>
		/// Axis of the root split in drawConcepts: true divides the root's width into columns,
		/// false its height into rows. A double click copies the hit rectangle's orientation here
		/// so the zoomed map keeps that layout, and a selection change resets it to false.
		/// </summary>
		protected bool STARTORIENTATION=false;

		public GraphSelectionModel selectionModel;
		/// <summary>
		/// Indexes into the parallel lists of the rectangles to highlight, or null for none; every
		/// replot clears it because the indexes belong to the old layout.
		/// </summary>
		protected int[] selectedItems;
		protected Relation currentRelation;

		/// <summary>
		/// An alpha of 50 out of 255 makes fills translucent, so nested rectangles painted over
		/// their parents darken with depth.
		/// </summary>
		protected Brush unselectedBrush = new SolidBrush( Color.FromArgb( 50, Color.Blue ) );
		protected Brush selectedBrush = new SolidBrush( Color.FromArgb( 50, Color.Red ) );

		/// <summary>
		/// rectangleList, conceptList, orientationList, magnificationList and relationList are
		/// parallel: entry i of each describes the same drawn rectangle, and all five are appended
		/// together in drawConcepts.
		/// </summary>
		protected ArrayList rectangleList;
		protected Rectangle oldRectangle;
		protected Rectangle newRectangle;
		protected ArrayList conceptList;
		protected ArrayList orientationList;
		protected ArrayList magnificationList;

		/// <summary>
		/// Cached rendering of the map; it is redrawn only when replotData is true, and animation
		/// frames paint over a copy of it.
		/// </summary>
		protected Graphics offScreenDC;
		protected Bitmap   offScreenBmp;

		protected EventHandler parentHandler;		

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Ensures the parent's Resize event is hooked only once.
		/// </summary>
		protected bool addedParentResize=false;
		protected bool replotData=true;
		/// <summary>
		/// While true, Paint draws animation frames and mouse-up selection is ignored.
		/// </summary>
		protected bool animating=false;


		/// <summary>
		/// Only marks the map dirty; the next paint rebuilds the bitmap with the new scores.
		/// </summary>
		public void scoreConsumer(ScoreModel sm, ScoreModelEventArgs args)
		{
			replotData = true;
			this.Invalidate();
		}
		
		/// <summary>
		/// Unregisters from the previous model so only the current one notifies this control; a
		/// null model is allowed and gives every concept weight 1.
		/// </summary>
		public void setScoreModel(ScoreModel sm)
		{
			if( scoreModel != null )
				scoreModel.removeConsumer( this );
			scoreModel = sm;
			if( sm == null )
				return;
			scoreModel.addConsumer( this );
		}
		
		/// <summary>
		/// Events that name the relation already shown are ignored, so the map is rebuilt only when
		/// the selected relation changes. With a relation the map is rooted at the event's concept,
		/// and without one at the concept model's concept; Refresh repaints at once.
		/// </summary>
		public void selectionConsumer(GraphSelectionModel gsm, GraphSelectionEventArgs args)
		{	
			if( currentRelation == args.Relation )
				return;
			
			currentRelation = args.Relation;
			if( currentRelation != null )
			{
				currentConcept = args.Concept;
			}
			else
				currentConcept = conceptModel.Concept;
			
			selectedItems = null;
			STARTORIENTATION=false;
			replotData = true;
			this.Refresh();
		}
		
		/// <summary>
		/// The argument must not be null, because addConsumer is called on it unconditionally.
		/// </summary>
		public void setSelectionModel(GraphSelectionModel gm)
		{	
			if( selectionModel != null )
				selectionModel.removeConsumer( this );
			selectionModel = gm;
			selectionModel.addConsumer( this );
		}
		
		/// <summary>
		/// Resets the map to the model's concept and clears the relation and the highlight; no
		/// repaint is requested here, so the next paint replots.
		/// </summary>
		public void setConceptModel( ConceptModel cm )
		{
			if( conceptModel != null )
				conceptModel.removeConsumer( this );
			conceptModel = cm;
			conceptModel.addConsumer( this );
			selectedItems = null;
			currentConcept = conceptModel.Concept;
			currentRelation = null;
			replotData = true;
		}
		
		/// <summary>
		/// Only modifications of a concept trigger a replot; other change reasons are ignored.
		/// </summary>
		public void changeConsumer( ConceptModel sender, GraphChangedEventArgs args)
		{
			if( args.ConceptChanged && args.Reason == GraphChangedEventArgs.REASON.MODIFIED)
			{
				replotData = true;
				this.Invalidate();
			}
		}
		
		public Relation getRelation()
		{
			return currentRelation;
		}
		
		protected ArrayList forwardHistory;
		protected ArrayList backwardHistory;

		protected ConceptModel conceptModel;
		protected ScoreModel scoreModel;
		public Concept currentConcept;

		protected int TotalFreq=0;
		
		public OntologyTreeMapWidget()
		{
			InitializeComponent();
			this.Paint += new PaintEventHandler( doPaint );
			this.MouseUp += new MouseEventHandler( doSelection );
			this.MouseDown += new MouseEventHandler( navigationSelection );
			// With these three styles doPaint draws the whole control into a buffer without a
			// separate background erase.
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
		}

		/// <summary>
		/// Acts only on the second press of a double click; by then the first click's MouseUp has
		/// filled selectedItems through doSelection.
		/// </summary>
		protected void navigationSelection( object sender, MouseEventArgs e)
		{
			if( e.Clicks != 2 )
				return;
			if( selectedItems == null || selectedItems.Length==0)
				return;

			Concept tmpConcept = null;
			Relation tmpRelation = null;
			
			Rectangle tmpRectangle=new Rectangle(0,0,0,0);
			Rectangle r = new Rectangle( e.X - 1, e.Y - 1, 2, 2 );
			tmpRectangle = r;
			bool orien = false;
			// Searches from last to first because children are appended after their parent and the
			// hatched remainder after the children, so the first hit is the innermost rectangle.
			for( int i = rectangleList.Count; i > 0;i--)
			{
				int j = i -1;
				Rectangle tr = (Rectangle)rectangleList[ j ];
				if( tr.IntersectsWith( r ) )
				{
					Concept tc = ((Concept)conceptList[ j ]);
					Relation rel = (Relation)relationList[j];
					orien = (bool)orientationList[ j ];
					int level = 1;
					if( level > 0 )
					{
						tmpConcept = tc;
						tmpRelation = rel;
						tmpRectangle = tr;
						STARTORIENTATION = orien;
						break;
					}
				}
			}			
			if( tmpConcept!=null)
				navigateTo( conceptModel.Concept, tmpConcept, tmpRectangle, new Rectangle( 0, 0, this.Width, this.Height ) );
			// The root rectangle is recorded with a null relation, so only hits on deeper
			// rectangles update the selection model.
			if( tmpRelation != null )
			{
				currentRelation = tmpRelation;
				selectionModel.setSelection( currentRelation );
			}
		}		
		
		/// <summary>
		/// Each step i from 1 to 9 places newRectangle i/10 of the way from fromRectangle to
		/// toRectangle with integer division; for example, X going from 100 to 0 gives
		/// (0*3+100*7)/10 = 70 at i = 3. Refresh paints synchronously, so every frame is shown and
		/// the call blocks until both passes end.
		/// </summary>
		public void navigateTo(Concept fromConcept, Concept toConcept, Rectangle fromRectangle, Rectangle toRectangle)
		{
			if( toConcept == null )
				return;
			
			animating = true;

			OverLayBitmap = null;
			AnimationStage = 1;
			int count = 10;
			for( int i = 1; i < count; i++ )
			{
				int tx = (toRectangle.X * i + fromRectangle.X * (count-i))/count;
				int ty= (toRectangle.Y * i + fromRectangle.Y * (count-i))/count;
				int tw= (toRectangle.Width * i + fromRectangle.Width * (count-i))/count;
				int th= (toRectangle.Height * i + fromRectangle.Height * (count-i))/count;
				newRectangle = new Rectangle( tx,ty,tw,th );

				this.Refresh();
			}
			AnimationStage = 1;
			this.Refresh();
			oldRectangle = fromRectangle;
			count = 10;
			for( int i = 1; i < count; i++ )
			{
				int tx = (toRectangle.X * i + fromRectangle.X * (count-i))/count;
				int ty= (toRectangle.Y * i + fromRectangle.Y * (count-i))/count;
				int tw= (toRectangle.Width * i + fromRectangle.Width * (count-i))/count;
				int th= (toRectangle.Height * i + fromRectangle.Height * (count-i))/count;
				newRectangle = new Rectangle( tx,ty,tw,th );

				this.Refresh();
			}

			// Clears the flag and the per-layout state, then flags a replot so the final Refresh
			// draws the map rooted at toConcept.
			animating=false;
			currentConcept = toConcept;
			selectedItems = null;
			conceptList = new ArrayList();
			magnificationList = new ArrayList();
			selectedItems = null;
			replotData = true;
			this.Refresh();
			
		}
		
		protected void doPaint(object source, PaintEventArgs e)
		{
			if(animating)
				doAnimation( e.Graphics );
			else
				doDraw( e.Graphics );
		}

		protected void doAnimation(Graphics g)
		{
			if ( AnimationStage == 1 )
			{
				g.FillRectangle( Brushes.White, 0, 0, this.Width, this.Height );
				g.DrawImage( offScreenBmp, 0, 0 );
				g.DrawRectangle( Pens.Black, newRectangle );
			}
			else if ( AnimationStage == 2 )
			{
				// Allocated once per navigation, at the control's size at that moment.
				if ( OverLayBitmap == null )
					OverLayBitmap = new Bitmap( this.Width, this.Height, this.CreateGraphics() );

				Graphics graph = Graphics.FromImage( OverLayBitmap );
				// Cyan serves as a key colour: after MakeTransparent everything filled cyan,
				// oldRectangle included, becomes see-through, leaving grey only where newRectangle
				// lies outside oldRectangle.
				graph.FillRectangle( Brushes.Cyan, 0, 0, this.Width, this.Height );
				graph.FillRectangle( Brushes.LightGray, newRectangle );
				graph.FillRectangle( Brushes.Cyan, oldRectangle );
				OverLayBitmap.MakeTransparent( Color.Cyan );
				g.FillRectangle( Brushes.White, 0, 0, this.Width, this.Height );
				g.DrawImage( offScreenBmp, 0, 0 );
				g.DrawImage( OverLayBitmap, 0, 0 );
				g.DrawRectangle( Pens.Black, newRectangle );
			}
		}
		
		protected void doDraw(Graphics g)
		{
			if( replotData )
			{
				// Sized to the control when the replot happens; OnResize sets replotData so the
				// bitmap follows the control's size.
				offScreenBmp = new Bitmap( this.Width, this.Height, g );
				offScreenDC =  Graphics.FromImage( offScreenBmp );

				offScreenDC.FillRectangle( Brushes.LightGray, 0, 0, this.Width, this.Height );
				rectangleList = new ArrayList();
				conceptList = new ArrayList();
				magnificationList = new ArrayList();
				relationList = new ArrayList();
				orientationList = new ArrayList();
				// Root call: the whole client area, depth 0, maximum depth 4.
				drawConcepts( offScreenDC, currentConcept, null, 0,0, this.Width, this.Height, STARTORIENTATION, 0, 4 );
				selectedItems = null;

				replotData = false;
			}

			g.DrawImage( offScreenBmp, 0,0 );

			
			
			// Every fill is drawn before any outline so the red outlines stay on top.
			if( selectedItems != null )
			{
				for( int i = 0; i < selectedItems.Length; i++ )
				{
					Rectangle rr = (Rectangle)rectangleList[ selectedItems[ i ] ];
					g.FillRectangle( selectedBrush, rr );
				}
				for( int i = 0; i < selectedItems.Length; i++ )
				{
					Rectangle rr = (Rectangle)rectangleList[ selectedItems[ i ] ];
					g.DrawRectangle( Pens.Red, rr );
				}
			}
			
		}
		
		/// <summary>
		/// Returns c and, recursively, every concept with a navigable relation pointing to c.
		/// navChecker, keyed by Acc and shared across the recursion, stops revisits, so cycles end
		/// and each concept appears at most once; an already visited c yields an empty list.
		/// </summary>
		protected static ArrayList getParentConcepts( Concept c , System.Collections.Hashtable navChecker )
		{
			ArrayList vl = new ArrayList();
			if( navChecker.ContainsKey( c.Acc ) )
				return vl;
			else
				navChecker.Add( c.Acc, null );
			vl.Add( c );
			for(int j = 0; j < c.Relations.Length; j++ )
			{	
				if( c.Relations[ j ].fromConcept != null &&
					c.Relations[ j ].toConcept == c )
				{
					if( c.Relations[ j ].IsNavigable )
					{
						vl.AddRange( getParentConcepts( c.Relations[ j ].fromConcept, navChecker ) );
					}
				}
			}
			return vl;
		}

		protected void drawConcepts( Graphics g,
				Concept 	startConcept,
				Relation 	rel,
				int 		xpos,
				int			ypos,
				int 		nwidth,
				int 		nheight,
				bool 		vertical,
				int 		depth,
				int 		maxDepth )
		{
			// Depth past maxDepth stops. At exactly maxDepth the concept is drawn as a solid blue
			// leaf filling its whole rectangle, with no children.
			if( depth > maxDepth )
				return;
			if( startConcept == null )
				return;
			double split;
			double totalScore = 0f;
			double currScore;

			// Weights are score plus one, so a concept scoring 0 still gets space. Example with
			// vertical split and nwidth 120 after the inset: own weight 2 and children weighing 1
			// and 3 give a total of 6, a 40-pixel label strip and child columns of 20 and 60.
			currScore = 1;
			if( scoreModel != null )
				currScore = ((double)scoreModel.getScore( startConcept )) + 1;

			totalScore += ((double)currScore);

			int childConcepts = 0;
			double tmpScore;
			for( int k = 0; k < startConcept.Relations.Length; k++ )
			{
				tmpScore = 1;
				if( scoreModel != null )			
					tmpScore = ((double)scoreModel.getScore( startConcept.Relations[ k ].toConcept )) + 1;
				// Relations include those pointing at this concept, so only outgoing navigable
				// ones count as children.
				if( startConcept.Relations[ k ].fromConcept.Equals( startConcept ) && 
					startConcept.Relations[ k ].IsNavigable && tmpScore!=0 )
				{
					totalScore += ((double)tmpScore);
					childConcepts++;
				}
			}

			int[] QQQ = new int[ childConcepts ];

			
			// Thickness of the black border bars: 4 pixels at the root, 2 at depth 1 and 1 deeper.
			int reduce = 1;
			Pen p = Pens.Black;
			
			if( depth == 0 )
			{
				reduce = 4;
			}
			if( depth == 1 )
			{
				reduce = 2;
			}

	
			if( depth == maxDepth )
				g.FillRectangle( Brushes.Blue, xpos, ypos, nwidth, nheight );
			else
				g.FillRectangle( unselectedBrush, xpos, ypos, nwidth, nheight );
			
			if( vertical )
			{
				g.FillRectangle( Brushes.Black, xpos, nheight + ypos-reduce, nwidth, reduce );
				g.FillRectangle( Brushes.Black, xpos + nwidth - reduce, ypos, reduce, nheight );				
				g.DrawLine( Pens.Black, xpos, ypos, xpos + nwidth, ypos );
				g.DrawLine( Pens.Black, xpos, nheight + ypos, nwidth + xpos, nheight + ypos );
			}
			else
			{
				g.FillRectangle( Brushes.Black, xpos, ypos, reduce, nheight );
				g.FillRectangle( Brushes.Black, xpos, ypos, nwidth, reduce );

				g.DrawLine( Pens.Black, xpos, ypos, xpos, nheight + ypos );
				g.DrawLine( Pens.Black, xpos + nwidth, ypos, xpos + nwidth, ypos + nheight );
			}
			
			// One-pixel inset on the split axis so the label strip and children start inside the
			// border line.
			if( vertical )
			{
				xpos++;
				nwidth--;
			}
			else
			{
				ypos++;
				nheight--;
			}
			
			
			// split the image horizontally or vertically
			if( vertical )
				split = xpos;
			else
				split = ypos;

			// this gets redone later...
			double csplit = 0;
			if( vertical )
			{
				if( currScore != 0)
				{
					csplit = nwidth * ((double)currScore) / ((double)totalScore);
					if( depth == maxDepth )
						csplit = nwidth;
					// A label is drawn only if its strip is wider than 4 pixels and the text,
					// wrapped to the strip, fits inside with the border.
					if( csplit > 4 )
					{
						if( g.MeasureString( startConcept.Name, this.Font, (int)csplit ).Height + reduce < nheight )
						{
							RectangleF tmpf = new RectangleF(  xpos, ypos, (float)((int)csplit), nheight );
							g.DrawString( startConcept.Name, this.Font, Brushes.Black, tmpf );
						}			
					}
					
					split += csplit;
				}
			}
			else
			{
				if( currScore != 0 )
				{
					csplit = nheight * ((double)currScore) / ((double)totalScore);
					if( depth == maxDepth )
						csplit = nheight;
					if( csplit > 4 )
					{
						if( g.MeasureString( startConcept.Name, this.Font, nwidth ).Height + reduce < ((int)csplit) )
						{
							RectangleF tmpf = new RectangleF(  xpos, ypos, nwidth, (float)((int)csplit) );
							g.DrawString( startConcept.Name, this.Font, Brushes.Black, tmpf );
						}			
					}			
					split += csplit;
				}
				
			}
			
			// Records the whole inset rectangle, not only the label strip; the children recorded
			// after it are found first by the reverse hit search.
			rectangleList.Add( new Rectangle( xpos, ypos, nwidth, nheight ) );
			conceptList.Add( startConcept );
			orientationList.Add( vertical );
			relationList.Add( rel );
			if( depth == maxDepth )
			{
				magnificationList.Add( true );
			}
			else
			{
				magnificationList.Add( false );
				// first half of half map
				double widthRemaining = ((double)currScore) / totalScore;
				// Total size of the child strips too thin to draw.
				double widthRemainingD = 0;
				tmpScore = 1;
				for( int k = 0; k < startConcept.Relations.Length; k++ )
				{
					tmpScore = 1;
					if( scoreModel != null )			
						tmpScore = ((double)scoreModel.getScore( startConcept.Relations[ k ].toConcept )) + 1;
					if( startConcept.Relations[ k ].fromConcept.Equals( startConcept ) && 
						startConcept.Relations[ k ].IsNavigable && tmpScore!=0 )
					{
						double tsplit=0;
						double perc = ((double)tmpScore)/totalScore;
						widthRemaining +=  perc;;
						if( vertical )
							tsplit =perc * nwidth;
						else
							tsplit =perc * nheight;
						// Children of 4 pixels or less are skipped without advancing split, so
						// later children pack into their space and the unused length collects at
						// the far end.
						if( tsplit > 4 )
						{
							// Orientation alternates: a column-split parent gives each child a
							// full-height column whose own children are stacked as rows.
							if( vertical )
								drawConcepts( g,
											startConcept.Relations[ k ].toConcept,
											startConcept.Relations[ k ],
											(int)split,
											ypos,
											(int)(tsplit),
											nheight, false,	depth + 1, maxDepth );
							else
								drawConcepts( g,
											startConcept.Relations[ k ].toConcept,
											startConcept.Relations[ k ],
											xpos,
											(int)split,
											nwidth,
											(int)(tsplit), true,depth+1,maxDepth );
							split = split + tsplit;
						}
						else
						{
							widthRemainingD += tsplit;
						}
					}
				}
				// second half of half map
				if( widthRemainingD != 0 )
				{
					int qq =(int)split;
					if( vertical )
					{
						bool QQ = true;
						for(int pq=qq;pq<=xpos+nwidth-2;pq++)
						{
							if(QQ)
								g.DrawLine(Pens.Blue,pq,ypos+1,pq,nheight-1+ypos);
							else
								g.DrawLine(Pens.Black,pq,ypos+1,pq,nheight-1+ypos);
							QQ = !QQ;
						}
					}
					else
					{
						bool QQ=true;
						for(int pq=qq;pq<=ypos+nheight-2;pq++)
						{
							if(QQ)
								g.DrawLine(Pens.Blue,xpos+1,pq,xpos+nwidth-1,pq);
							else
								g.DrawLine(Pens.Black,xpos+1,pq,xpos+nwidth-1,pq);
							QQ = !QQ;
						}
					}
					if( vertical )
					{
						rectangleList.Add( new Rectangle( qq, ypos+1, nwidth - (qq - xpos), nheight-1 ) );
						conceptList.Add(  startConcept );
						magnificationList.Add( true );
						orientationList.Add( vertical );
						relationList.Add( rel );
					}
					else
					{
						rectangleList.Add( new Rectangle( xpos+1, qq, nwidth-1, nheight - (qq-ypos) ) );
						conceptList.Add(  startConcept );
						magnificationList.Add( true );
						orientationList.Add( vertical );
						relationList.Add( rel );
					}
				}
				else
				{}
			}
		}
		

		protected void doSelection(object sender, MouseEventArgs e)
		{
			if(animating)
				return;
			ArrayList v = new ArrayList();
			
			// Hit-tests a 2-by-2 box around the pointer, innermost first, and keeps at most one
			// index; a click on nothing leaves an empty array, which clears the highlight.
			Rectangle r = new Rectangle( e.X - 1, e.Y - 1, 2, 2 );
			for( int i = rectangleList.Count; i > 0;i-- )
			{
				int j = i -1;
				if( ((Rectangle)rectangleList[ j ]).IntersectsWith( r ) )
				{
					v.Add( j );
					break;
				}
			}
		
			selectedItems = new int[ v.Count ];
			Array.Copy( v.ToArray(), 0, selectedItems, 0, selectedItems.Length );
			this.Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			// The parent's Resize event is hooked on the first resize that finds a parent.
			if( this.Parent != null && ! addedParentResize)
			{

				parentHandler = new EventHandler( ParentOnResize );
				this.Parent.Resize += parentHandler;
				addedParentResize = true;
			}
			replotData=true;
			base.OnResize (e);
			replotData=true;
			this.Invalidate();
			replotData = true;
			
		}

		/// <summary>
		/// Keeps the control at least 300 by 300 pixels and otherwise makes it fill the parent,
		/// anchoring only to the edges that still fit. Once the control has no parent, the handler
		/// unhooks itself from the sender.
		/// </summary>
		public void ParentOnResize(object sender, EventArgs e)
		{
            if (this.Parent == null)
				((Control)sender).Resize -= this.parentHandler;
			else
			{
				int minh=300;
				int minw=300;
				if( this.Parent.Height < minh && this.Parent.Width < minw )
				{
					this.Size = new Size( minw, minh );
					this.Anchor = AnchorStyles.Left | AnchorStyles.Top;
				}
				else
				{
					if( this.Parent.Height < minh )
					{
						this.Size = new Size( this.Width, minh );
						this.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					}
					else if( this.Parent.Width < minw )
					{
						this.Size = new Size( minw, this.Height );
						this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
					}
					else
					{
						this.Size = new Size( this.Parent.Width, this.Parent.Height );
						this.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
					}
				}
				this.Invalidate();
			}
		}


		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on explicit disposal; the base class handles
			// the rest in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
		base.Dispose( disposing );
		}
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// OntologyTreeMap
			// 
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
