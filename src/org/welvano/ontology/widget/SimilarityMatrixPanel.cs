/*
 * A WinForms control that draws a matrix of the current concept's classified instances (rows)
 * against the other concepts their products are also classified under (columns). Setting
 * CurrentConcept runs initCalc, which builds RelatedMatrix, sorts rows and columns, derives
 * per-column and per-row scores and labels, then calls calcMinDimensions to turn the scores into
 * pixel sizes. GridXScores and GridYScores are shared by doDraw, the tooltip and the click
 * handlers, which walk them to map a mouse position to a column and a row. Clicks replace the
 * selection arrays and raise events. Parent resizes recompute the minimum size and the anchoring.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using org.welvano.ontology;
using org.welvano.ontology.model;

namespace org.welvano.ontology.widget
{
	public class SimilarityMatrixPanel : UserControl {	
		/// <summary>
		/// Create a new SimilarityMatrixPanel
		/// </summary>
		public SimilarityMatrixPanel() : base() {
			InitializeComponent();
			this.Paint += new PaintEventHandler(doPaint);
			this.MouseUp += new MouseEventHandler(doSelection);
			this.MouseMove += new MouseEventHandler(mouseMoved);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
		}		
		
		/// <summary>
		/// Maps a relation depth to a colour: a negative depth gives white, depth 0 gives black,
		/// and depths past the table clamp to its last entry. For example, depth 3 gives the brush
		/// for (0,100,255).
		/// </summary>
		public Brush getGradientBrush(int depth) {
			if (depth < 0) 
					return Brushes.White;
			if (depth >= GradientBrush.Length)
					return GradientBrush[GradientBrush.Length - 1];
			return GradientBrush[depth];
		}
		
		protected bool addedParentResize = false;
		public event EventHandler cellSelectionHandler;
		public event EventHandler rowSelectionHandler;
		public event EventHandler columnDoubleClickedHandler;
		public event EventHandler cellDoubleClickedHandler;
		
		/// <summary>
		/// Column entities: index i here matches the first index of RelatedMatrix and the index i
		/// of xScores, GridXScores, XLabels and horitzonalMarks.
		/// </summary>
		public Concept[] RelatedConcepts;
		/// <summary>
		/// Row entities: index j here matches the second index of RelatedMatrix and the index j of
		/// yScores, GridYScores and YLabels.
		/// </summary>
		public ClassifiedInstance[] RelatedInstances;
		
		/// <summary>
		/// RelatedMatrix[i,j] is true when related concept i is among the classifications of the
		/// product of row instance j.
		/// </summary>
		protected bool[,] RelatedMatrix;
		protected float[] xScores;
		protected float[] yScores;
		/// <summary>
		/// Pixel width of each column, computed from xScores in calcMinDimensions. It stays null
		/// until that method runs, and the mouse handlers test for null before hit-testing.
		/// </summary>
		protected int[] GridXScores;
		protected int[] GridYScores;
		public string[] XLabels;
		public string[] YLabels;
		
		public Concept currentConcept;
		
		private IContainer components;
		private ToolTip mainToolTip;
		
		/// <summary>
		/// Twelve brushes indexed by depth, running from black through blue and cyan to white.
		/// </summary>
		public Brush[] GradientBrush = {	
			Brushes.Black,new SolidBrush(Color.FromArgb(0,0,255)),new SolidBrush(Color.FromArgb(0,50,255)),
		new SolidBrush(Color.FromArgb(0,100,255)), new SolidBrush(Color.FromArgb(0,150,255)),
		new SolidBrush(Color.FromArgb(0,200,255)),new SolidBrush(Color.FromArgb(0,255,255)),
		new SolidBrush(Color.FromArgb(50,255,255)), new SolidBrush(Color.FromArgb(100,255,255)),
		new SolidBrush(Color.FromArgb(150,255,255)),new SolidBrush(Color.FromArgb(200,255,255)),
		new SolidBrush(Color.FromArgb(255,255,255)) };

/// <summary>
/// Total pixel width and height of all columns and rows. They mark the grid's right and bottom
/// edges for painting and hit-testing.
/// </summary>
int GridWidth = 0;
int GridHeight = 0;
		
		protected Graphics	offScreenDC;
		protected Bitmap		offScreenBmp;
		protected float xFactor = 1, yFactor=1;
		/// <summary>
		/// The grid's top-left corner is at (xoffset, yoffset). Header strips headerSize pixels
		/// deep sit just outside each of the grid's four edges.
		/// </summary>
		int headerSize = 15;
		int xoffset = 30;
		int yoffset  = 30;
		protected int minHeight = 300;
		protected int minWidth = 300;
		/// <summary>
		/// Set on a concept change and on resize, so doDraw allocates any missing selection arrays
		/// before drawing.
		/// </summary>
		protected bool replotData = true;
		
		/// <summary>
		/// Per column, the findDepth result that picks the colour of the bar above the header. A
		/// value of -1 means no path was found, and no bar is drawn.
		/// </summary>
		protected int[] horitzonalMarks;
		
		private void InitializeComponent() {
			this.components = new Container();
			this.mainToolTip = new ToolTip(this.components);
			this.Name = "SimilarityMatrixPanel";
			this.MouseDown += new MouseEventHandler(this.doubleClicked);
		}
		
		/// <summary>
		/// Finds the column by adding column widths from xoffset until the pointer is left of a
		/// column's right edge. With widths 40 and 60, X=100 passes 70 and stops at 130, giving
		/// column 1. A pointer beyond every column leaves the index at 0.
		/// </summary>
		protected void mouseMoved(Object source, MouseEventArgs args) {
			try {
			if(GridXScores == null || xScores == null) return;
				int X = 0;
				int x = xoffset;
				int i;
				for (i = 0; i < GridXScores.Length; i++) {
					x += GridXScores[i];
					if(args.X < x) {
						X = i;
						break;
					}
				}
				
				// The same cumulative walk, done vertically over the row heights.
				int Y = yoffset;
				int y = 0;
				for (int j = 0; j < GridYScores.Length; j++) {
					Y += GridYScores[j];
					if(args.Y < Y) {
						y = j;
						break;
					}
				}
				
				// The left or right header strip, within the grid's vertical span, counts as a row
				// header, and the tooltip shows that row's label.
				if( (args.X <= xoffset && args.X >= xoffset - headerSize
					&& args.Y > yoffset && args.Y < GridHeight + yoffset) ||
					(args.X >= GridWidth + xoffset && 
					args.X <= GridWidth + xoffset + headerSize 
				 && args.Y > yoffset && args.Y < GridHeight + yoffset) ) {
				
				 mainToolTip.Active = true;
				 mainToolTip.SetToolTip(this,YLabels[y]);
				}else if((args.Y <= yoffset && args.Y >= yoffset - headerSize
					&& args.X > xoffset && args.X < GridWidth + xoffset) ||
				 (args.Y >= GridHeight + yoffset && 
				 args.Y <= GridHeight + yoffset + headerSize &&
				 args.X > xoffset && args.X < GridWidth + xoffset) ) {
					
					 mainToolTip.Active = true;
				 mainToolTip.SetToolTip(this,XLabels[X]);
				}else if(args.Y > yoffset && args.Y < GridHeight + yoffset &&
				 args.X > xoffset && args.X < GridWidth + xoffset) {
				 	// Only filled cells show a tooltip, naming the row instance and the column
				 	// concept. Empty cells hide it.
				 	if(RelatedMatrix[X,y]) {
				 		mainToolTip.Active = true;
				 		mainToolTip.SetToolTip(this,RelatedInstances[y].ToString() + " / " + RelatedConcepts[X].ToString());
				 	}else 
				 		mainToolTip.Active = false;
				 }
				else
				 	mainToolTip.Active = false;
			}catch(Exception e) {
				// Any exception during hit-testing only hides the tooltip.
				mainToolTip.Active = false;
			}
		}
		/// <summary>
		/// Attached to MouseDown, it acts only on the second click. A column-header double click
		/// raises columnDoubleClickedHandler, and a double click anywhere inside the grid raises
		/// cellDoubleClickedHandler. Neither event carries an index, so handlers must read the
		/// selection arrays, which the first click's MouseUp has already set through doSelection.
		/// </summary>
		public void doubleClicked(object sender, MouseEventArgs args) {		
			if(args.Clicks != 2) return;
			if(GridXScores == null) return;
				
			if((args.X <= xoffset && args.X >= xoffset - headerSize
					&& args.Y > yoffset && args.Y < GridHeight + yoffset) ||
					(args.X >= GridWidth + xoffset && 
					args.X <= GridWidth + xoffset + headerSize 
				 && args.Y > yoffset && args.Y < GridHeight + yoffset) ) {
						//row double clicked.
					}else if((args.Y <= yoffset && args.Y >= yoffset - headerSize
					&& args.X > xoffset && args.X < GridWidth + xoffset) ||
				 (args.Y >= GridHeight + yoffset && 
				 args.Y <= GridHeight + yoffset + headerSize &&
				 args.X > xoffset && args.X < GridWidth + xoffset) ) {
					if(columnDoubleClickedHandler != null) 
							columnDoubleClickedHandler(this,EventArgs.Empty);
				 	
				}else if(args.Y > yoffset && args.Y < GridHeight + yoffset &&
				 args.X > xoffset && args.X < GridWidth + xoffset) {
				 	if(cellDoubleClickedHandler != null) 
							cellDoubleClickedHandler(this,EventArgs.Empty);
				 }
			this.Refresh();
		}
		/// <summary>
		/// Runs on MouseUp with the same hit-test as mouseMoved. Each branch allocates fresh
		/// selectedRows, selectedColumns and selectedCells before marking one entry, so at most one
		/// row, column or cell is selected. Selecting a column raises no event, and clicking an
		/// empty cell keeps the previous selection.
		/// </summary>
		public void doSelection(object sender, MouseEventArgs args) {
			try {
			if(GridXScores == null) return;
				int X = 0;
				int x = xoffset;
				int i;
				for (i = 0; i < GridXScores.Length; i++) {
					x += GridXScores[i];
					if(args.X < x) {
						X = i;
						break;
					}
				}
				
				int Y = yoffset;
				int y = 0;
				for (int j = 0; j < GridYScores.Length; j++) {
					Y += GridYScores[j];
					if(args.Y < Y) {
						y = j;
						break;
					}
				}
				
				if( (args.X <= xoffset && args.X >= xoffset - headerSize
					&& args.Y > yoffset && args.Y < GridHeight + yoffset) ||
					(args.X >= GridWidth + xoffset && 
					args.X <= GridWidth + xoffset + headerSize 
				 && args.Y > yoffset && args.Y < GridHeight + yoffset) ) {
						selectedRows = new bool[RelatedInstances.Length];
						selectedColumns = new bool[RelatedConcepts.Length];
						selectedCells = new bool[RelatedMatrix.GetLength(0),RelatedMatrix.GetLength(1)];
						selectedRows[y] = true;
					if(rowSelectionHandler != null) rowSelectionHandler(this,EventArgs.Empty);
					
				}else if((args.Y <= yoffset && args.Y >= yoffset - headerSize
					&& args.X > xoffset && args.X < GridWidth + xoffset) ||
				 (args.Y >= GridHeight + yoffset && 
				 args.Y <= GridHeight + yoffset + headerSize &&
				 args.X > xoffset && args.X < GridWidth + xoffset) ) {
				 	selectedRows = new bool[RelatedInstances.Length];
						selectedColumns = new bool[RelatedConcepts.Length];
						selectedCells = new bool[RelatedMatrix.GetLength(0),RelatedMatrix.GetLength(1)];
						selectedColumns[X] = true;
				 	
				}else if(args.Y > yoffset && args.Y < GridHeight + yoffset &&
				 args.X > xoffset && args.X < GridWidth + xoffset) {
				 	if(RelatedMatrix[X,y]) {
				 	selectedRows = new bool[RelatedInstances.Length];
						selectedColumns = new bool[RelatedConcepts.Length];
						selectedCells = new bool[RelatedMatrix.GetLength(0),RelatedMatrix.GetLength(1)];
				 	selectedCells[X,y] = true;
				 	if(cellSelectionHandler != null) cellSelectionHandler(this,EventArgs.Empty);
				 }
				}
				// Repaints so doDraw shows the new selection. Exceptions are swallowed, leaving
				// the view unchanged.
				this.Refresh();
			}catch(Exception e) {
				
			}
			
		}
		protected void doPaint(Object source,PaintEventArgs e) 
		{
			// Nothing is drawn unless ConceptModel and CurrentConcept are set and the concept has
			// at least two instances.
			if(this.ConceptModel == null)	return;
			if(CurrentConcept == null) 	return;			
			if(CurrentConcept.Instances == null || CurrentConcept.Instances.Length < 2) return;
			
			doDraw(e.Graphics);
			
		}
		
		/// <summary>
		/// Puede ser nula si no existe ningun concepto comun en las relaciones de los productos
		/// </summary>
		public Concept CurrentConcept{
			get {return currentConcept;}
			set { 
				// A null assignment is ignored, so the previous concept and matrix stay in place.
				if(value == null) return;
				currentConcept = value;	
				// Recomputes the matrix, scores and layout before the forced repaint draws them.
				initCalc();
				replotData = true;
				this.Refresh();
			}		
		}
		
		
		protected override void OnResize(System.EventArgs e) {
			// Subscribes to the parent's Resize only once, the first time a parent exists.
			if (Parent != null && !addedParentResize)
			{
				parentHandler = new EventHandler(ParentOnResize);
				Parent.Resize += parentHandler;
				addedParentResize = true;
			}
			replotData = true;
			base.OnResize(e);
			Invalidate();
		}
		protected EventHandler parentHandler;
		
		/// <summary>
		/// When detached, it unsubscribes from the sender. Otherwise it recomputes the minimum size
		/// from the control's own size. If the parent is too small in both dimensions, the control
		/// takes the minimum size and anchors top-left. If only one dimension is too small, that
		/// dimension takes its minimum and the control anchors on the other axis. Otherwise it
		/// fills the parent and anchors on all sides.
		/// </summary>
		public void ParentOnResize(object sender, EventArgs e) {
			if (Parent == null)
			{
				((Control)sender).Resize -= parentHandler;
			}else{
				calcMinDimensions(Width,Height);
				if(Parent.Height < minHeight && Parent.Width < minWidth) {
					Size = new Size(minWidth,minHeight);
					Anchor = AnchorStyles.Top | AnchorStyles.Left;
				}else if(Parent.Height < minHeight) {
					Size = new Size(Width,minHeight);
					Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Left;
				}else if(Parent.Width < minWidth) {
						Size = new Size(minWidth,Height);
						Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom;
				}else {
					Size = new Size(Parent.Width,Parent.Height);
					Anchor = AnchorStyles.Left | AnchorStyles.Right |
							AnchorStyles.Bottom | AnchorStyles.Top;
				}
				Invalidate();
			}
		}
		
		/// <summary>
		/// Scales the scores so the grid fills the given size minus a margin on each side, then
		/// clamps each cell to at least 3 pixels. For example, width 330 and xScores {0.5, 1.0}
		/// give xFactor (330-60)/1.5 = 180, so the widths are 90 and 180, GridWidth is 270 and
		/// minWidth is 330. Clamping can push minWidth above the given width.
		/// </summary>
		protected void calcMinDimensions(int wwidth, int hheight) {
			if(xScores == null) return;
			float x = 0;
			
			for (int i = 0; i < xScores.Length; i++) 
				x += xScores[i];
			float y = 0;
			for (int i = 0; i < yScores.Length; i++) 
				y += yScores[i];
				
			xFactor = (wwidth - (xoffset*2))/ (float)x;
			yFactor = (hheight - (yoffset*2))/ (float)y;
			GridXScores = new int[xScores.Length];
			GridWidth = 0;
			for (int i = 0; i < GridXScores.Length; i++) {
				int w = (int)(xFactor * xScores[i]);
				if(w < 3) w = 3;
				GridXScores[i] = w;
				GridWidth += w;
			}
			GridYScores = new int[yScores.Length];
			GridHeight = 0;
			for (int i = 0; i < GridYScores.Length; i++) {
				int h = (int)(yFactor * yScores[i]);
				if(h < 3) h = 3;
				GridYScores[i] = h;
				GridHeight += h;
			}
			minHeight = GridHeight + yoffset*2;
			minWidth = GridWidth + xoffset*2;
		}
		/// <summary>
		/// Collects as rows the current concept's instances whose product has more than one
		/// classification. For every other concept those products are classified under, matchTable
		/// maps that concept to a Hashtable whose keys are the linked instances.
		/// </summary>
		public void initCalc() {
			if(CurrentConcept.Instances == null) { xScores = null; return; }
			// find all the related classifiedinstances.
			// and set up an empty the relationsmatrix.
				Hashtable matchTable = new Hashtable();
				ArrayList instances = new ArrayList();
				// Clears the selection so doDraw allocates new arrays sized to the new matrix.
				selectedCells = null;
				selectedColumns = null;
				selectedRows = null;
				
				for(int i = 0; i < CurrentConcept.Instances.Length; i++) {
					ProductInstance pi = CurrentConcept.Instances[i].productInstance;
					if(pi.classifiedInstances.Length > 1){
						instances.Add(CurrentConcept.Instances[i]);
						for(int j = 0; j < pi.classifiedInstances.Length; j++) {
							if(pi.classifiedInstances[j].concept != CurrentConcept) {
								if(!matchTable.ContainsKey(pi.classifiedInstances[j].concept))
									matchTable.Add(pi.classifiedInstances[j].concept,new Hashtable());
								((Hashtable)matchTable[pi.classifiedInstances[j].concept]).Add(CurrentConcept.Instances[i],null);
							}
						}
					}
				}
				
				// When no other concept is found, the result is an empty matrix.
				if(matchTable.Keys.Count == 0) {
					RelatedMatrix = new bool[0,0];
				}else {
					RelatedInstances = new ClassifiedInstance[instances.Count];
					Array.Copy(instances.ToArray(),0,RelatedInstances,0,RelatedInstances.Length);
					RelatedMatrix = new bool[matchTable.Keys.Count,RelatedInstances.Length];
					RelatedConcepts = new Concept[matchTable.Keys.Count];
					int cCount = 0;
					foreach(Concept element in matchTable.Keys)
						RelatedConcepts[cCount++] = (Concept) element;
					// Columns are ordered by their number of linked instances, largest first. Rows
					// get a binary-weighted score: the last column weighs 1 and each earlier
					// column doubles that, and higher scores come first. With 3 columns, a row in
					// columns 0 and 2 scores 4+1=5 and precedes a row only in column 1, which
					// scores 2. This groups rows into blocks by their leading columns.
					Array.Sort(RelatedConcepts,new ConceptInstanceComparer(matchTable));
					Array.Sort(RelatedInstances,new ClassifiedInstanceComparer(RelatedConcepts,matchTable));
					
					for(int i = 0; i < RelatedConcepts.Length; i++) {
						Hashtable ht = (Hashtable)matchTable[RelatedConcepts[i]];
						
						for(int j = 0; j < RelatedInstances.Length; j++)
							RelatedMatrix[i,j] = ht.ContainsKey(RelatedInstances[j]);
					}
				}
	
	// crear el grafico
			try {
				// Each column's score is its linked instances divided by all of its concept's
				// instances. For example, 3 of 12 gives 0.25 and the label "Name (3/12)".
				xScores = new float[RelatedConcepts.Length];
				XLabels = new string[RelatedConcepts.Length];
				horitzonalMarks = new int[RelatedConcepts.Length];
					for(int i = 0; i < RelatedConcepts.Length; i++) {
						int size = ((Hashtable)matchTable[RelatedConcepts[i]]).Keys.Count;
						xScores[i] = (float)size/(float) RelatedConcepts[i].Instances.Length;
						XLabels[i] = RelatedConcepts[i].Name + " ("+size+"/"+RelatedConcepts[i].Instances.Length+")";
						for(int r = 0; r < RelatedConcepts[i].Relations.Length; r++) {
							Relation rr = RelatedConcepts[i].Relations[r];
							// Marks columns tied to the current concept by a relation. The loop
							// below then replaces each entry, none of which is -1 at that point,
							// with findDepth, which returns -1 when neither concept leads to the
							// other.
							if(rr.IsNavigable && rr.fromConcept == CurrentConcept ||  rr.toConcept == CurrentConcept) {
								horitzonalMarks[i] = 1;
								break;
							}
						}
					}
				for(int i = 0; i < RelatedConcepts.Length; i++)
						if(horitzonalMarks[i] != -1) {
							int depth = findDepth(currentConcept,RelatedConcepts[i]);
							horitzonalMarks[i] = depth;
						}
					yScores = new float[RelatedInstances.Length];
					YLabels = new string[RelatedInstances.Length];
					for(int i = 0; i < yScores.Length; i++) {
						// Row weight is 100 divided by the number of classifications of the row's
						// product, in integer arithmetic. Three classifications give 33, so
						// products in fewer concepts get taller rows.
						yScores[i] = 100/RelatedInstances[i].productInstance.classifiedInstances.Length;
						YLabels[i] = RelatedInstances[i].productInstance + " ("+ RelatedInstances[i].productInstance.classifiedInstances.Length +")";
					}
					
					// Needs Parent. If anything here throws, the catch sets xScores to null, and
					// doDraw then draws nothing.
					calcMinDimensions(this.Parent.Size.Width,this.Parent.Size.Height);
					// Shrinks the control to the minimum size if it is larger, then lets
					// ParentOnResize set the final size and anchoring.
					int nh = Height;
					int wh = Width;
					if(Height > minHeight) nh = minHeight;
					if(Width > minWidth) wh = minWidth;
					Size = new Size(wh,nh);
					ParentOnResize(this,EventArgs.Empty);
	}catch(Exception e) {
		xScores = null;
	}
}
		/// <summary>
		/// Searches from c2 back to c1, then from c1 back to c2, and returns the number of steps or
		/// -1. With a navigable relation A→B, findDepth(A,B) returns 1.
		/// </summary>
		protected int findDepth(Concept c1, Concept c2) {
			int val = findDepth(0,c1,c2);
			if(val != -1) return val;
			return findDepth(0,c2,c1);
		}
		/// <summary>
		/// Walks navigable relations ending at parent back to their source concepts, one level per
		/// step; each concept is visited at most once.
		/// </summary>
		protected int findDepth(int depth, Concept target, Concept parent) {
			return findDepth(depth, target, parent, new Hashtable());
		}
		private int findDepth(int depth, Concept target, Concept parent, Hashtable visited) {
			// Identical concepts are at depth zero from each other.
			if(target == parent) return depth;
			// visited is shared across every branch of one search, so the first path found in
			// relation order wins, which may not be the shortest.
			if(visited.ContainsKey(parent)) return -1;
			visited.Add(parent, null);
			for(int i = 0; i < parent.Relations.Length; i++) {
				if(parent.Relations[i].IsNavigable &&
				parent.Relations[i].fromConcept != null &&
				parent.Relations[i].toConcept == parent) {
					int v = findDepth(depth+1,target,parent.Relations[i].fromConcept,visited);
					if(v != -1) return v;
				}
			}
			return -1;
		}
		
		/// <summary>
		/// Paints in layers, with later layers on top of earlier ones. First comes the background
		/// and border, then the cells (hatched if filled, light blue if empty), then a translucent
		/// red overlay on the selected cells. Last come, per column, the depth bar, the header
		/// strips and the column highlight, then the row headers and row highlights.
		/// </summary>
		protected void doDraw(Graphics	g)
		{
			int	w, h;
			w = Width;
			h = Height;
			if(xScores == null) return;
			
			
			if(replotData) {
				if(selectedRows == null)	selectedRows = new bool[RelatedInstances.Length];
				if(selectedColumns == null) selectedColumns = new bool[RelatedConcepts.Length];
				if(selectedCells == null) selectedCells = new bool[RelatedMatrix.GetLength(0),RelatedMatrix.GetLength(1)];
				replotData=false;
			}
			
			g.Clear(this.BackColor);
			 g.DrawRectangle(Pens.Gray,1,1,Width -2,Height -2);
			
			 HatchBrush selectCell = new HatchBrush(HatchStyle.DarkDownwardDiagonal,Color.Blue, Color.Black);
			 HatchBrush selectHeader = new HatchBrush(HatchStyle.LightUpwardDiagonal,Color.Red, Color.Black);
			 Brush newBrush = new SolidBrush(Color.FromArgb(150,Color.Red));
			 int cumulateX = 0,cumulateY = 0;
			
			 for(int i = 0; i < RelatedConcepts.Length; i++) {
			 	cumulateY = 0;
			 for(int j = 0; j < RelatedInstances.Length; j++) {
			 	if(RelatedMatrix[i,j])
			 		g.FillRectangle(selectCell,xoffset + cumulateX,yoffset + cumulateY,GridXScores[i],GridYScores[j]);
			 	else
			 		g.FillRectangle(Brushes.LightBlue,xoffset + cumulateX,yoffset + cumulateY,GridXScores[i],GridYScores[j]);
			 	g.DrawRectangle(Pens.White, xoffset + cumulateX,yoffset + cumulateY,GridXScores[i],GridYScores[j]);
			 	cumulateY += GridYScores[j];
			 }
			 cumulateX += GridXScores[i];
			 }
			 // Resets the running offsets so the selection overlay lines up with the cells drawn
			 // above.
			 cumulateX = 0;
			 cumulateY = 0;
			 for(int i = 0; i < RelatedConcepts.Length; i++) {
			 	cumulateY = 0;
			 		for(int j = 0; j < RelatedInstances.Length; j++) {
			 			if(selectedCells[i,j]) {
			 				g.FillRectangle(newBrush,xoffset + cumulateX,yoffset + cumulateY,GridXScores[i],GridYScores[j]);
			 				g.DrawRectangle(Pens.Red,xoffset + cumulateX,yoffset + cumulateY,GridXScores[i],GridYScores[j]);
			 			}
			 			cumulateY += GridYScores[j];
			 		}
			 		cumulateX += GridXScores[i];
			 }	 
			 
			 HatchBrush brush1 = new HatchBrush(HatchStyle.LightUpwardDiagonal,Color.LightGray, Color.DarkGray);
			 HatchBrush brush2 = new HatchBrush(HatchStyle.DiagonalCross,Color.Gray, Color.DarkGray);
			 
			
			 HatchBrush brush = brush1;
                    // cumulateY is reset once here and then advanced by the row-header loop after
                    // the column loop.
                    cumulateX = 0;
                    cumulateY = 0;
					for (int j = 0; j < RelatedConcepts.Length; j++) 
					{
					if(horitzonalMarks[j] != -1)
						g.FillRectangle(getGradientBrush(horitzonalMarks[j]), xoffset + cumulateX,
						2,GridXScores[j],yoffset - headerSize -2);
						if(selectedColumns[j]) brush = selectHeader; else brush = brush1;
						// Cross-hatches part of each column header in proportion to its score,
						// capped at the column width. For example, width 90 and score 0.25 give 22
						// pixels.
						int smallHeight = (int)(GridXScores[j] * xScores[j]);
						if(smallHeight > GridXScores[j]) smallHeight = GridXScores[j] ;
						g.FillRectangle(brush, xoffset + cumulateX, yoffset - headerSize,  GridXScores[j], headerSize);
						if(!selectedColumns[j])
							g.FillRectangle(brush2, xoffset + cumulateX, yoffset - headerSize, smallHeight, headerSize);
						g.DrawRectangle(Pens.Black, xoffset + cumulateX, yoffset - headerSize,  GridXScores[j], headerSize);
						
						g.FillRectangle(brush, xoffset + cumulateX, yoffset + GridHeight, GridXScores[j],  headerSize);
						if(!selectedColumns[j])
							g.FillRectangle(brush2, xoffset + cumulateX, yoffset + GridHeight,smallHeight, headerSize);
						g.DrawRectangle(Pens.Black, xoffset + cumulateX, yoffset + GridHeight, GridXScores[j],  headerSize);
						
						if(selectedColumns[j]) {
							g.FillRectangle(newBrush,xoffset + cumulateX, yoffset, GridXScores[j],  GridHeight);
							g.DrawRectangle(Pens.Red,xoffset + cumulateX, yoffset, GridXScores[j],  GridHeight);
						}
						cumulateX += GridXScores[j];
					}
					for (int j = 0; j < RelatedInstances.Length; j++) {
						if(selectedRows[j]) brush = selectHeader; else brush = brush1;
						g.FillRectangle(brush, xoffset - headerSize, yoffset + cumulateY,  headerSize, GridYScores[j]);
						g.DrawRectangle(Pens.Black, xoffset - headerSize, yoffset + cumulateY,  headerSize, GridYScores[j]);
						
						g.FillRectangle(brush, xoffset + GridWidth, yoffset + cumulateY, headerSize, GridYScores[j]);
						g.DrawRectangle(Pens.Black, xoffset + GridWidth, yoffset + cumulateY, headerSize, GridYScores[j]);
						
						if(selectedRows[j]) {
							g.FillRectangle(newBrush,xoffset , yoffset + cumulateY, GridWidth, GridYScores[j]);
							g.DrawRectangle(Pens.Red,xoffset, yoffset + cumulateY, GridWidth, GridYScores[j]);
						}
						cumulateY += GridYScores[j];
					}
			}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Disposes the container that owns the tooltip.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		public bool[,] selectedCells;
		public bool[] selectedColumns;
		public bool[] selectedRows;
		public ConceptModel ConceptModel;
		
		public class DrawingObject {
			public Concept RelatedConcept;
			public ClassifiedInstance Product;
			public double score;
			public Point[] screenCoordinates;
		}
		
		/// <summary>
		/// Orders concepts by how many instances each links to, largest first. Any exception, such
		/// as a key missing from matchTable, counts as equal.
		/// </summary>
		private class ConceptInstanceComparer :IComparer {
			Hashtable matchTable;
			public ConceptInstanceComparer(Hashtable mt) {
				this.matchTable = mt;
			}
			public int Compare(Object obj1, Object obj2) {
				try {
				Hashtable conn1 = (Hashtable)matchTable[obj1];
				Hashtable conn2 = (Hashtable)matchTable[obj2];
				int comp = -(conn1.Keys.Count - conn2.Keys.Count);
				
				return comp;
				}catch(Exception e) {
					return 0;
				}
			}
		}
		private class ClassifiedInstanceComparer :IComparer {
				Concept[] concepts;
				Hashtable matchTable;
	
				public ClassifiedInstanceComparer(Concept[] cons, Hashtable mt) {
					concepts = cons;
					matchTable = mt;
				}
				public int Compare(Object obj1, Object obj2) {
					try {
					double comp1 = 0,comp2=0,weight = 1;
					// Walks the columns from last to first so weight is 1 for the last column and
					// doubles for each earlier one, and adds the weight to whichever instance that
					// column contains.
					for(int i = concepts.Length -1; i >= 0; --i) {
						Hashtable ht = (Hashtable)matchTable[concepts[i]];
						if(ht.ContainsKey(obj2)) comp2 += 1 *weight;
						if(ht.ContainsKey(obj1)) comp1 += 1*weight;			
						weight *= 2;
					}
				if(comp2 > comp1)
					return (int)1;
				else if(comp2 < comp1)
					return (int)-1;
				else
					return (int)0;
					}catch(Exception e) {
						return 0;
					}
				}
			}
	}
}
