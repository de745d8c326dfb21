/*
 * Draws a concept graph as a radial tree inside a circular frame, with the current concept at the
 * centre and related concepts on arcs around it down to maxDepth rings, and animates a move to
 * another concept when one is clicked or selected elsewhere. recalculateGraph and calculateConcept
 * walk the model once to fill the parallel arrays conceptPoints and visibleConcepts and the
 * visibleRelationships table, which drawConcepts, doSelection, findNearestNode and animate then
 * share by index. doDraw rebuilds that layout and its cached bitmaps only when replotData is set.
 * animate paints its frames synchronously through Refresh while the animating flag sends painting
 * to doAnimation.
 */
namespace org.welvano.ontology.widget {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using org.welvano.ontology.model;


	/// <summary>
	/// The control registers itself with the concept and selection models, which call back into
	/// changeConsumer and selectionConsumer; setConceptModel, setSelectionModel and setScoreModel
	/// connect those models.
	/// </summary>
	public class OntologyGraphWidget : UserControl, IOntologyBrowser, IScoreBrowser, IConceptBrowser, ISelectionBrowser {
		
		/// <summary>
		/// Protected variables
		/// </summary>
		///		
		protected System.EventHandler parentHandler;
		
		protected ScoreModel scoreModel;
		/// <summary>
		/// Angle in radians added to both ends of the root's arc in recalculateGraph, so each 0.2
		/// step turns the whole tree; animate resets it to 0.
		/// </summary>
		private float rotateFactor = 0;        
        private System.Drawing.Color forwardColor = System.Drawing.Color.DarkBlue;
        private System.Drawing.Color backwardColor = System.Drawing.Color.Green;
		/// <summary>
		/// Scales the alpha of most drawn colours from 0 (invisible) to 1 (full); animate steps it
		/// down before the transition and back up after it.
		/// </summary>
		protected float fadeFactor = 1;
        /// <summary>
        /// 1 while the old graph fades out, 2 while the star of neighbours moves to its new place,
        /// 3 while the rebuilt graph fades in; doAnimation and drawConcepts look at it only while
        /// animating is true.
        /// </summary>
        protected int AnimationStage = 0;
        /// <summary>
        /// Per-neighbour offsets from AnimationCenter for the current stage-2 frame, kept in the
        /// same order as AnimationConcept and AnimationRelationship.
        /// </summary>
        private int[][] AnimationToPoints;
        private Concept[] AnimationConcept;
        private VisibleRelationship[] AnimationRelationship;
        /// <summary>
        /// Pixel position the stage-2 star is drawn from; animate moves it across 21 frames.
        /// </summary>
        private int[] AnimationCenter;
        private int AnimatingTo = -1;
        /// <summary>
        /// Number of rings drawn around the current concept; the In and Out buttons move it only
        /// within 2 to 6.
        /// </summary>
        protected int maxDepth = 2;
        /// <summary>
        /// Step added to rotateFactor on each timer tick while a rotate button is held; zero means
        /// no rotation is in progress.
        /// </summary>
        protected float RotateIncrement = 0;
        protected float xTrans = 0;
        protected float yTrans = 0;

        protected Concept currentConcept;
        protected int maximumDepth;
        /// <summary>
        /// Viewport bounds from calculateViewport, and the factors that map that viewport onto the
        /// control's pixels, set in recalculateGraph.
        /// </summary>
        protected float maxX, 
			maxY, 
			minX, 
			minY, 
			xScale, 
			yScale;
        


        /// <summary>
        /// Pixel position of each visible concept, indexed like visibleConcepts; index 0 is the
        /// current concept at the centre and the rest follow in depth-first order.
        /// </summary>
        protected int[][] conceptPoints;
        protected Concept[] visibleConcepts;
        /// <summary>
        /// Indices into conceptPoints that doDraw marks with red dots; null means no marks, which
        /// the CurrentConcept setter restores.
        /// </summary>
        protected ArrayList selectedVisibleConcepts;
        

		/// <summary>
		/// Maps the index of a visible concept to an ArrayList of the VisibleRelationship entries
		/// leading from it to its children; concepts with no children have no key.
		/// </summary>
		protected Hashtable visibleRelationships;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Base ring radius in viewport units, reset to minRadius on every rebuild.
		/// </summary>
		protected float radius;
        /// <summary>
        /// Cache of the drawn graph, recreated at the control's current size on every replot and
        /// copied to the screen on each paint.
        /// </summary>
        protected Bitmap offScreenBmp;
        /// <summary>
        /// Overlay drawn last: light grey corners and a black ring, with the inside made
        /// transparent so only the circular view shows through.
        /// </summary>
        protected Bitmap dashBoardBmp;

		// Fire this event when selection is complete
		public event System.EventHandler ConceptsHandler;

		/// <summary>
		/// Graphics over offScreenBmp, disposed and recreated together with it.
		/// </summary>
		protected Graphics offScreenDC;
		
		/// <summary>
		/// Why replot the data each time someone indicates user has made major change..
		/// (due to expensive rebuild).
		/// Set to true makes Paint method replot data on its next call.
		/// </summary>
		/// 	 
		protected bool replotData = true;
		/// <summary>
		/// True for the whole of animate; doSelection ignores clicks and doDraw hands painting to
		/// doAnimation while it is set.
		/// </summary>
		private bool animating = false;
		/// <summary>
		/// Makes OnResize attach ParentOnResize to the parent only once.
		/// </summary>
		protected bool addedParentResize = false;

		/// <summary>
		/// Ring radius used by recalculateGraph; maxRadius is recomputed by calculateViewport as
		/// half the larger side of the control.
		/// </summary>
		protected int minRadius = 15;
		protected int maxRadius = 50;
		
		
		
		/// <summary>
		/// Sends painting to doDraw and mouse releases to doSelection, turns on double buffering,
		/// and adds four small buttons: In and Out change the depth, &lt; and &gt; rotate.
		/// </summary>
		public OntologyGraphWidget() {
			// Boiler-plate code
			InitializeComponent();
            
			// Hook up to the main draw routine.
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.doPaint);		

            // Hook up to mouse events.
            this.MouseUp += new MouseEventHandler(this.doSelection);

            // The control paints itself.
            SetStyle(ControlStyles.UserPaint, true);
            
            // Stop flickering
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);	
            
            // Button positions use Width and Height as they are at construction; the anchors then
            // keep each button in its corner as the control resizes.
            Button b1 = new Button();
            b1.Text = "In";
            b1.Location = new System.Drawing.Point(5 , 5);
            b1.Size = new System.Drawing.Size(20,15);
            b1.Anchor=AnchorStyles.Top | AnchorStyles.Left;
			b1.Click += new System.EventHandler(this.ScaleUp);
            this.Controls.Add(b1);

            Button b2 = new Button();
            b2.Text = "Out";
            b2.Size = new System.Drawing.Size(20,15);
            b2.Location = new System.Drawing.Point( Width - 5 - b2.Width , 5);
            b2.Anchor=AnchorStyles.Top | AnchorStyles.Right;
			b2.Click += new System.EventHandler(this.ScaleDown);
            this.Controls.Add(b2);


            Button b3 = new Button();
            b3.Text = ">";
            // Pressing rotates one step at once and starts the timer, which keeps rotating until
            // the button is released.
            b3.MouseDown +=new System.Windows.Forms.MouseEventHandler( this.RotateRight);
            b3.MouseUp +=new System.Windows.Forms.MouseEventHandler( this.StopRotate);
            b3.Size = new System.Drawing.Size(20,15);
            b3.Location = new System.Drawing.Point( Width - 5 - b3.Width , Height - 5 - b3.Height);
            b3.Anchor=AnchorStyles.Bottom | AnchorStyles.Right;
            this.Controls.Add(b3);

            Button b4 = new Button();
            b4.Text = "<";
            b4.MouseDown += new MouseEventHandler(this.RotateLeft);
			b4.MouseLeave += new System.EventHandler(this.StopRotate);
            b4.MouseUp += new MouseEventHandler(this.StopRotate);
            b4.Size = new System.Drawing.Size(20,15);
            b4.Location = new System.Drawing.Point(5, Height - 5 - b4.Height);
            b4.Anchor=AnchorStyles.Bottom | AnchorStyles.Left;
            this.Controls.Add(b4);

            // At 500 ms per tick and 0.2 radians per step, holding a rotate button turns the graph
            // about 0.4 radians a second.
            timer.Interval = 500;            
            timer.Tick += new EventHandler(ContinueRotate);
		}

		/// <summary>
		/// Shows one ring fewer; calculateViewport then fits the remaining rings to the same
		/// control size, so each ring is drawn larger. Below 3 it does nothing, so maxDepth stops
		/// at 2.
		/// </summary>
		public void ScaleUp(Object sender, System.EventArgs args){
			if ( maxDepth < 3 )
				return;
			maxDepth--;
			replotData =true;
			this.Refresh();
		}
		/// <summary>
		/// Shows one ring more, shrinking each ring to fit; above 5 it does nothing, so maxDepth
		/// stops at 6.
		/// </summary>
		public void ScaleDown(Object sender, System.EventArgs args){
			if ( maxDepth > 5 )
				return;
			maxDepth++;
			replotData =true;
			this.Refresh();
		}

        Timer timer = new Timer();

        /// <summary>
        /// Two overloads so the same stop step can be attached both to MouseLeave, which passes
        /// EventArgs, and to MouseUp, which passes MouseEventArgs.
        /// </summary>
        public void StopRotate(Object sender, System.EventArgs args) {
            RotateIncrement =0;
            timer.Stop();
        }

        public void StopRotate(Object sender, System.Windows.Forms.MouseEventArgs args) {            
            RotateIncrement = 0;
            timer.Stop();
        }

        public void RotateRight(Object sender, System.Windows.Forms.MouseEventArgs args) {
            RotateIncrement = 0.2f;
            rotateFactor += RotateIncrement;
            replotData =true;
            this.Refresh();
            timer.Start();
        }

        /// <summary>
        /// Timer tick handler; a zero increment means StopRotate has run, so the tick draws
        /// nothing.
        /// </summary>
        public void ContinueRotate(Object sender, System.EventArgs arg) {
            if (RotateIncrement != 0) {
                rotateFactor += RotateIncrement;
                replotData=true;
                this.Refresh();
            }
        }

        public void RotateLeft(Object sender, System.Windows.Forms.MouseEventArgs args) {	
            RotateIncrement = -0.2f;
            rotateFactor += RotateIncrement;
            replotData =true;
            this.Refresh();
            timer.Start();
        }
        
        /// <summary>
        /// Setting a non-null array repaints and raises ConceptsHandler; the getter always returns
        /// null. A relation listed twice makes Hashtable.Add throw before the event is raised.
        /// </summary>
        public Relation[] SelectedConcepts {
			get {return null;}
			set {
				if ( value == null )
					return;
				Relation[] l = (Relation[])value;
				Hashtable ht = new Hashtable();
				for ( int i = 0; i < l.Length; i++ ) {
					ht.Add(l[i],null);
				}
				
				this.Invalidate();	
				if( this.ConceptsHandler != null) {
					this.ConceptsHandler(this, EventArgs.Empty);
				}
			}
		}

		
		/// <summary>
		/// Setting a concept clears the red selection marks, clamps maxDepth to getMaximumDepth and
		/// schedules a rebuild. Setting null stores it but schedules nothing, and doDraw then
		/// paints only a white background.
		/// </summary>
		protected Concept CurrentConcept {			
			get { return currentConcept; }
			
			set {
                currentConcept = value;
                if (currentConcept == null)
                    return;
                selectedVisibleConcepts = null;
				maximumDepth = this.getMaximumDepth(this.currentConcept, 1);
				if (maxDepth > maximumDepth) maxDepth = maximumDepth;
                replotData = true;
                this.Invalidate();
            }
		}

		public void createRelation(Relation rel) { }

		public void deleteRelation(Relation rel) { animateDelete(rel); }
		
		protected void animateDelete(Relation rel) {
			ArrayList matches = new ArrayList();
			if ( visibleRelationships == null )
				return;
			foreach ( ArrayList list in visibleRelationships.Values ) {
				foreach ( VisibleRelationship vr in list ) {
					if ( vr.relation.Equals(rel) )
						matches.Add(vr);
				}
			}
		}

		/// <summary>
		/// Handles a mouse release: a click within 20 pixels of a node animates to that node,
		/// otherwise a click near an edge marks its two ends in red. Clicks during an animation or
		/// before anything is plotted are ignored, and any exception is written to the console.
		/// </summary>
		protected void doSelection(System.Object sender, System.Windows.Forms.MouseEventArgs e) {
			
			if (animating)
				return;
			try {
                if ( visibleConcepts == null || visibleConcepts.Length == 0 )
                    return;
                selectedVisibleConcepts = new ArrayList();
                int minIndex = 0;
                // Finds the node nearest the click by straight-line distance truncated to whole
                // pixels; node 0 seeds the search and the comparison is strict, so a tie keeps the
                // lower index.
                int minDist = (int)Math.Sqrt( (e.X - conceptPoints[0][0]) * (e.X - conceptPoints[0][0]) + (e.Y - conceptPoints[0][1]) * (e.Y - conceptPoints[0][1]));
                for ( int i = 1; i < visibleConcepts.Length; i++ ) {                    
                    int tempDist = (int)Math.Sqrt( (e.X - conceptPoints[i][0]) * (e.X - conceptPoints[i][0]) + (e.Y - conceptPoints[i][1]) * (e.Y - conceptPoints[i][1]));
                    if ( tempDist < minDist ) {
                        minDist = tempDist;
                        minIndex = i;
                    }
                }
                // For example, a click at (105,100) with a node at (100,100) gives a distance of
                // 5, under 20, so that node is chosen.
                if ( minDist < 20 ) {
                    selectedVisibleConcepts.Add(minIndex);
                    // Unless the root itself was clicked (animate returns at once when from equals
                    // to), animate runs to completion here and sets CurrentConcept to the clicked
                    // concept, so the selection model hears about the newly centred concept.
                    this.animate( 0, minIndex , visibleConcepts[minIndex]);
                    selectionModel.setSelection( currentConcept.Relations[0] , currentConcept);
                }else {
                    int from = -1;
                    int to = -1;
                    int minD = 100;
                    // An edge is considered only when the click lies in the box spanned by its two
                    // ends; among those, the one with the smallest offset under 100 wins.
                    foreach ( int g in visibleRelationships.Keys ) {
                        ArrayList arl = (ArrayList) visibleRelationships[g];
                        foreach ( VisibleRelationship vr in arl ) {
                            int tt = vr.to;  
                            int x = conceptPoints[tt][0];
                            int y = conceptPoints[g][0];
                            int u = conceptPoints[tt][1];
                            int v = conceptPoints[g][1];
                            // Orders the coordinates so x and u are the larger and y and v the
                            // smaller, giving the box bounds whatever the edge's direction.
                            if ( v > u ) {
                                int temp = u;
                                u = v;
                                v = temp;
                            }
                            
                            if ( y > x ) {
                                int temp = x;
                                x = y;
                                y = temp;
                            }
                            
                            
                            if ( e.X <= x && e.X >= y && e.Y <= u && e.Y >= v ) {
                                // Within range....
                                double dist = 100000;
                                // When both ends share a y coordinate the offset is the x distance
                                // to the child end, when they share an x it is the y distance;
                                // otherwise it is |y − m·x − c| for the line through both ends.
                                // Ends (0,0) and (100,50) give m = 0.5, c = 0, and a click at
                                // (40,25) gives 5.
                                if ( conceptPoints[tt][1] == conceptPoints[g][1] ) {
                                    dist = Math.Abs(conceptPoints[tt][0]-e.X);
                                }else if ( conceptPoints[tt][0] == conceptPoints[g][0] ) {
                                    dist = Math.Abs(conceptPoints[tt][1]-e.Y);
                                }else {
                                    double m = (double) (conceptPoints[tt][1]-conceptPoints[g][1])/(conceptPoints[tt][0]-conceptPoints[g][0]);
                                    double c = conceptPoints[tt][1] - conceptPoints[tt][0]*m;                                    
                                    dist = Math.Abs( e.Y - e.X*m - c );                                    
                                }
                                if ( minD > dist ) {
                                    minD = (int) dist;
                                    to = tt;
                                    from = g;
                                }
                            }
                        }
                    }
                    // Both ends of the chosen edge are marked, the child index first.
                    if ( from > -1 ) {
                        selectedVisibleConcepts.Add( to );
                        selectedVisibleConcepts.Add( from );
                        this.Invalidate();
                    }
                }
			}catch(Exception eo) {
                Console.WriteLine( eo );
            }
		}

        /// <summary>
        /// Before the first layout there is nothing to animate, so the concept is set directly.
        /// Otherwise the visible tree is searched from the root: a found node is animated to, and a
        /// concept not on screen passes -1, which animate treats as the middle of the control.
        /// </summary>
        public void navigateTo( Concept toConcept ) {
            if ( visibleConcepts != null ) {
                int[] ll = findNearestNode( 0 , toConcept , 0);
                if ( ll != null ) {                    
                    animate( 0 , ll[0] ,toConcept);
                }else {
                    animate( 0 , -1 , toConcept);
                }
            }else {
                CurrentConcept = toConcept;
            }
        }

        /// <summary>
        /// Depth-first search through visibleRelationships from index from, returning {index,
        /// depth} of the shallowest visible copy of cc, or null when the subtree has none. If cc is
        /// shown at index 3 one level down and at index 7 two levels down, the result is {3, 1}; on
        /// equal depth the first child searched wins.
        /// </summary>
        public int[] findNearestNode( int from , Concept cc , int depth ) {
            if ( visibleConcepts[from].Equals( cc ) ) {
                int[] retvals = new int[2];
                retvals[0] = from;
                retvals[1] = depth;
                return retvals;
            }else {
                ArrayList vr = (ArrayList) visibleRelationships[from];                
                if ( vr == null || vr.Count == 0 ) {
                    return null;
                }else {                    
                    int index = -1;
                    int minD = -1;
                    foreach ( VisibleRelationship arl in vr ) {                        
                        int[] checkIndex = findNearestNode(arl.to , cc , depth+1);                        
                        if ( checkIndex != null ) {
                            if ( minD == -1 ) {
                                minD = checkIndex[1];
                                index = checkIndex[0];
                            }else {
                                if ( minD > checkIndex[1] ) {
                                    minD = checkIndex[1];
                                    index = checkIndex[0];
                                }
                            }
                        }
                    }                                                
                    if ( minD != -1 ) {
                        int[] retvals = new int[2];
                        retvals[0] = index;
                        retvals[1] = minD;
                        return retvals;
                    }else {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the view from visible node from to visible node to (or -1 for a concept not on
        /// screen) and makes toConcept current. Each frame is painted synchronously with Refresh on
        /// the calling thread, so the method returns only after the whole animation; the frame
        /// counts come from how long one Refresh took.
        /// </summary>
        protected void animate( int from , int to , Concept toConcept ) {
            if ( from == to )
                return;
            animating = true;
            rotateFactor = 0;


            AnimationStage = 1;
			// Times one full repaint so the fade-out takes roughly a second whatever the drawing
			// cost.
			DateTime temp = System.DateTime.Now;
			this.Refresh();
			int point =0;
			int i;
			// point counts toConcept's navigable relations; it sets the number of spokes when the
			// target has no visible children and the angle between end positions in every case.
			for ( i = 0 ; i < toConcept.Relations.Length; i++ ) {
				if ( toConcept.Relations[i].IsNavigable ) {
					point++;
				}
			}

			DateTime temp2 = System.DateTime.Now;
			TimeSpan tss = temp2.Subtract(temp);
			// Only milliseconds and seconds are summed, so the measured span is taken as under a
			// minute.
			int millis = tss.Milliseconds + tss.Seconds*1000;
			int fromX = conceptPoints[from][0];
            int fromY = conceptPoints[from][1];

			
			// Fade-out frame count: a 40 ms repaint gives 1000/40 = 25 frames, with fadeFactor
			// falling 1, 0.96, … 0.04; a 0 ms repaint gives 500, capped to 50. A repaint of 1500
			// ms or more skips the fade.
			if ( millis < 1500 ) {
				int j = 0;
				if ( millis == 0 )
					j = 500;
				else 
					j = 1000 / millis;
				if ( j > 50 )
					j = 50;
				yTrans = xTrans = 0;
				for (i = 0 ; i < j ; i++ ) {			
                    if ( animating == false ) {
                        break;                        
                    }
                    fadeFactor = (1 * ((float)j-(float)i)) / j;
					this.Refresh();
				}
			} 
    		
			

            ArrayList t = new ArrayList();
            ArrayList ar = new ArrayList();
            // v holds the target's visible outgoing entries. A target with none keeps its own
            // position as the centre but is then handled like a concept not on screen, with to set
            // to -1.
            ArrayList v = (ArrayList) visibleRelationships[to];		
            AnimationCenter = new int[] {Width/2 , Height/2};
            if ( v == null && to != -1 ) {
                AnimationCenter[0] = conceptPoints[to][0];
                AnimationCenter[1] = conceptPoints[to][1];
                to = -1;
            }
            Hashtable htt = new Hashtable();
            int[][] ok = null;
            // For a target with visible children, each spoke starts where that child is now, as an
            // offset from the target.
            if ( to != -1) {                
                AnimationCenter = conceptPoints[to];
                foreach ( VisibleRelationship vhh in v ) {
                    t.Add(vhh.to);
                    ar.Add(vhh);
                    // htt maps each neighbour concept to its slots, so the end positions computed
                    // below land in the same slot as their start positions. A concept that fills
                    // several slots keeps them in order.
                    addSlot(htt , this.visibleConcepts[vhh.to] , t.Count - 1);
                }
                ok = new int[t.Count][];
                for ( int i1 = 0; i1 < ok.Length ; i1++ ) {
                    ok[i1] = new int[2];
                    int[] arg = conceptPoints[ (int)t[i1]];
                    ok[i1][0] = arg[0] - AnimationCenter[0];
                    ok[i1][1] = arg[1] - AnimationCenter[1];
                }
                AnimationRelationship = new VisibleRelationship[ar.Count];
                Array.Copy(ar.ToArray() , 0 , AnimationRelationship , 0 , AnimationRelationship.Length);
           }else {
                // Otherwise every spoke starts at the centre (offset 0,0), and one
                // VisibleRelationship is built per navigable relation, with to = countT + 1 as if
                // the children followed the centre at index 0. The elements are structs in an
                // array, so the field assignments change the array entries in place.
                ok = new int[point][];
                AnimationRelationship = new VisibleRelationship[ point ];
                int countT =0;
                for ( int h = 0 ; h < toConcept.Relations.Length ; h++ ){
                    if ( toConcept.Relations[h].IsNavigable ) {
                        ok[countT] = new int[2];
                        ok[countT][0] = 0;
                        ok[countT][1] = 0;
                        AnimationRelationship[countT].depth = 1;
                        AnimationRelationship[countT].relation = toConcept.Relations[h];
                        if ( toConcept.Relations[h].toConcept.Equals(toConcept) ) {
                            AnimationRelationship[countT].inverse = true;
                            addSlot(htt , toConcept.Relations[h].fromConcept , countT);
                        }else {
                            AnimationRelationship[countT].inverse = false;
                            addSlot(htt , toConcept.Relations[h].toConcept , countT);
                        }
                        AnimationRelationship[countT].from = 0;
                        AnimationRelationship[countT].to = countT+1;
                        countT++;
                    }
                }
            }
            int[][] endPoints = new int[ok.Length][];
            // End positions spread the navigable relations evenly round a full circle one ring
            // out. With 4 relations inc is π/2, so the first lands at angle 0, right of the
            // centre, and the next at π/2, below it, since screen y grows downward.
            float inc = (float) (Math.PI * 2) / point;
            float arcVal = 0;
			AnimationConcept= new Concept[ok.Length];
            int count =0;            
            for ( int o = 0; o < toConcept.Relations.Length; o++ ) {
				if ( toConcept.Relations[o].IsNavigable ) {
                    if ( animating == false ) {
                        break;                        
                    }
					
					float sy = (float)Math.Cos( arcVal ) * radius * xScale * (maxDepth +1) / (maxDepth +1 );
					float xx = (float)Math.Sin( arcVal ) * radius * yScale * ( maxDepth +1 ) / (maxDepth + 1  );					   					              
                    Concept neighbour = toConcept.Relations[o].toConcept;
                    if ( toConcept.Equals(neighbour) )
                        neighbour = toConcept.Relations[o].fromConcept;
                    ArrayList slots = (ArrayList) htt[neighbour];
                    int tt = (int) slots[0];
                    slots.RemoveAt(0);
                    AnimationConcept[count] = neighbour;
                    endPoints[tt] = new int[2];
                    endPoints[tt][0] = (int)sy;
                    endPoints[tt][1] = (int)xx;
					arcVal += inc;
                    count++;
				}
			}

            // The start offsets are copied so ok stays unchanged while AnimationToPoints is
            // rewritten each frame.
            AnimationStage = 2;
            AnimationToPoints = new int[endPoints.Length][];
            for ( int o = 0; o < AnimationToPoints.Length ; o++ ) {
                AnimationToPoints[o] = new int[2];
                AnimationToPoints[o][0] = ok[o][0];
                AnimationToPoints[o][1] = ok[o][1];
            }
            int fromXX = fromX;
            int fromYY = fromY;
            int toXX = AnimationCenter[0];
            int toYY = AnimationCenter[1];
            // 21 frames of linear interpolation in whole pixels: a spoke from offset (40,0) to
            // (100,0) is at (40·10 + 100·10)/20 = 70 on frame 10. The centre moves from the
            // target's old position at frame 0 to the from node's position at frame 20, so the
            // target slides into the place the old centre held.
            for ( int jj = 0; jj <= 20; jj++ ) {
                if ( animating == false ) {
                    break;                        
                }
                AnimationCenter[0] = ((toXX)*(20-jj) + fromXX*jj)/20;
                AnimationCenter[1] = ((toYY)*(20-jj) + fromYY*jj)/20;
                for ( int o = 0; o < AnimationToPoints.Length ; o++ ) {
                    if ( animating == false ) {
                        break;                        
                    }
                    AnimationToPoints[o][0] = (ok[o][0]*(20-jj) + endPoints[o][0]*jj)/20;
                    AnimationToPoints[o][1] = (ok[o][1]*(20-jj) + endPoints[o][1]*jj)/20;
                }
                this.Refresh();
            }           
            // Stage 3 rebuilds the graph around toConcept through the CurrentConcept setter and
            // times that repaint to size the fade-in.
            AnimationStage = 3;
            fadeFactor = 0;            
            temp = System.DateTime.Now;
			CurrentConcept = toConcept;
			replotData = true;
			this.Refresh();
			temp2 = System.DateTime.Now;
			tss = temp2.Subtract(temp);
			millis = tss.Milliseconds + tss.Seconds*1000;
			yTrans = xTrans = 0;
			if ( millis > 1500 ) {
				// No fade animation		
			} else {
				// Fade-in frame count, at most 5: a 500 ms repaint gives 1500/500 = 3 frames with
				// fadeFactor 1/3, 2/3 and 1. A repaint over 1500 ms goes straight to full opacity.
				int j = 0;
				if ( millis == 0 )
					j = 5;
				else 
					j = 1500 / millis;			
				if ( j > 5 ) 
					j = 5;																				
				for (i = 0 ; i < j ; i++ ) {
                    if ( animating == false ) {
                        break;                        
                    }                                    
                    fadeFactor = (1.0F*(i+1))/j;                                    
					this.Refresh();							
				}
			}
            // Ends fully opaque with animating cleared and a fresh replot, even when a loop above
            // stopped early.
            fadeFactor = 1;
            this.animating = false;
			replotData = true;
			this.Invalidate();
        }

		/// <summary>
		/// Walks the same radial layout as calculateConcept from con, splitting the arc from
		/// startArc to stopArc equally among navigable relations and recursing into each neighbour
		/// with a sub-arc centred on its angle, down to maxDepth.
		/// </summary>
		protected void findSelections( Concept con , float relativeX , float relativeY , float radius , float xpos , float ypos , float startArc , float stopArc , int depth ) {
			if ( depth >= maxDepth )
				return;			
			if ( con == null ) {
				return;
			}
			if ( con.Relations == null ) {
				return;
			}
			int noOfPaths = 0;
            int i = 0;
			for ( i = 0 ; i < con.Relations.Length; i++ ) {
				if ( con.Relations[i].IsNavigable ) {
					noOfPaths++;
				}
			}			
			// With no navigable relations arcSize is not a finite number, but the loop below then
			// finds nothing to visit.
			float arcSize = ( stopArc - startArc )/ noOfPaths;
			float runningXPos = startArc;
			for ( i = 0 ; i < con.Relations.Length ;i ++ ) {
				if (  con.Relations[i].IsNavigable && con.Relations[i].fromConcept == con&& con.Relations[i].toConcept != null ) {
					float newX = (float)Math.Cos( runningXPos )*radius * xScale + xpos;
					float newY = (float)Math.Sin( runningXPos )*radius * yScale + ypos;	

                    // The box around the segment from (xpos, ypos) to (newX, newY) is widened by
                    // one pixel on each side, so horizontal and vertical segments still have a box
                    // the point can fall in.
                    int minY = (int)ypos - 1;
                    int maxY = (int)newY + 1;
                    if ( ypos > newY ) {
                        minY = (int)newY - 1;
                        maxY = (int)ypos + 1;
                    }
                    int minX = (int)xpos - 1;
                    int maxX = (int)newX+1;
                    if ( xpos > newX ) {
                        minX = (int)newX - 1;
                        maxX = (int)xpos + 1;
                    }

                    if ( relativeX <= maxX && relativeX >= minX && relativeY <= maxY && relativeY >= minY ) {
                        int x = (int)newX - (int)xpos;
                        int y = (int)newY - (int)ypos;
                        int dist = 0;
                        if ( x == 0 ) {
                            dist = (int)relativeX - (int)xpos;
                        }else if ( y == 0 ) {
                            dist = (int)relativeY - (int)ypos;
                        }else {
                            float gradient = (float)y / x;
                            float cc = ypos - gradient * xpos;
                            dist = (int)(relativeY - gradient * relativeX - cc);
                        }
                    }

										
					// The child's sub-arc is centred on its own angle: with a quarter circle split
					// among 2 relations, each child gets π/8 either side of its direction.
					findSelections( con.Relations[i].toConcept , relativeX , relativeY , radius , newX , newY ,  runningXPos - arcSize /2 , runningXPos + arcSize/2 , depth + 1 );
					runningXPos+= arcSize;
				} else if ( con.Relations[i].IsNavigable && con.Relations[i].toConcept == con && con.Relations[i].fromConcept != null) {
					float newX = (float)Math.Cos( runningXPos )*radius * xScale + xpos;
					float newY = (float)Math.Sin( runningXPos )*radius * yScale + ypos;

                    int minY = (int)ypos - 1 ;
                    int maxY = (int)newY + 1 ;
                    if ( ypos > newY ) {
                        minY = (int)newY - 1 ;
                        maxY = (int)ypos + 1;
                    }
                    int minX = (int)xpos - 1 ;
                    int maxX = (int)newX + 1 ;
                    if ( xpos > newX ) {
                        minX = (int)newX - 1 ;
                        maxX = (int)xpos + 1;
                    }

                    if ( relativeX <= maxX && relativeX >= minX && relativeY <= maxY && relativeY >= minY ) {
                        int x = (int)newX - (int)xpos;
                        int y = (int)newY - (int)ypos;
                        int dist = 0;
                        if ( x == 0 ) {
                            dist = (int)relativeX - (int)xpos;
                        }else if ( y == 0 ) {
                            dist = (int)relativeY - (int)ypos;
                        }else {
                            float gradient = (float)y / x;
                            float cc = ypos - gradient * xpos;
                            dist = (int)(relativeY - gradient * relativeX - cc);
                        }
                    }

					findSelections( con.Relations[i].fromConcept , relativeX , relativeY , radius , newX , newY ,  runningXPos - arcSize /2 , runningXPos + arcSize/2 , depth +1);					
					runningXPos+= arcSize;
				}
			}
		}

		
		/// <summary>
		/// Called when the parent is resized. Ensures that the minimum size requirements
		/// are enforced even if the parent attempts to resize this widget to smaller bounds;
		/// otherwise the widget takes the parent's size.
		/// </summary>
		public void ParentOnResize(System.Object sender, System.EventArgs e) {
			// Once this control has no parent, the handler detaches itself from the sender.
			if ( this.Parent == null ) {
				((Control)sender).Resize -= parentHandler;
				return;
			}
			
			// If nothing has been plotted off screen yet, we're
			// not ready for this resize.			
			
			if ( this.CurrentConcept == null ) {
				return;
			}					
		
			// In order to ensure that the most sensible looking anchor is used
			// the size of the control is first set to its minimum. The size of the 
			// control is later extended to encompass any extra realestate in the parent
			
			int minX = 500;
			int minY = 500;
			// Example: a 400 × 600 parent is narrower than 500 but tall enough, so the control
			// becomes 500 wide at its current height and is anchored left, top and bottom.
			if ( this.Parent.Height < minY && this.Parent.Width < minX ) {
				this.Size = new System.Drawing.Size(minX , minY);				
				this.Anchor = (AnchorStyles.Left | AnchorStyles.Top);	
			}else if ( this.Parent.Height < minY) {				
				this.Size = new System.Drawing.Size( this.Width ,minY );
				this.Anchor = (AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right);				
				
			}else if ( this.Parent.Width < minX ) {				
				this.Size = new System.Drawing.Size( minX , this.Height);
				this.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom);							
				
			}else {
				this.Size = new System.Drawing.Size(this.Parent.Width , this.Parent.Height);				
				this.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);				
				
			}
			// Redraw into this new space
			this.Invalidate();				
		}
		
		/// <summary>
		/// Returns maxDepth unchanged, so the clamp in the CurrentConcept setter keeps maxDepth as
		/// it is.
		/// </summary>
		protected int getMaximumDepth(Concept c , int depth) {
		
			return maxDepth;
		}

		/// <summary>
		/// Default dispose method..
		/// </summary>
		/// <param name="disposing">if true disposes</param>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent() {
			this.BackColor = System.Drawing.SystemColors.Highlight;			
            this.Name = "GoViewer";
		}
	
        
        public void scoreConsumer( ScoreModel sm , ScoreModelEventArgs args ) {
                
        }
        
        /// <summary>
        /// Paint handler; all drawing goes through doDraw.
        /// </summary>
        protected void doPaint( System.Object source , System.Windows.Forms.PaintEventArgs e) { doDraw( e.Graphics ); }

        /// <summary>
        /// Paints one animation frame directly on the screen Graphics: stages 1 and 3 redraw the
        /// current layout with the present fadeFactor, stage 2 draws a spoke, relation label and
        /// concept name for each neighbour around AnimationCenter, and the circular overlay goes on
        /// top.
        /// </summary>
        protected void doAnimation( Graphics g ) {
            g.FillEllipse(Brushes.AliceBlue , 0,0,Width,Height);                        
            if ( AnimationStage == 1 || AnimationStage == 3 ) {  
                if ( animating )     
                    g.TranslateTransform( xTrans  ,yTrans);         
                drawConcepts( visibleRelationships , g );
                if ( animating )
                    g.TranslateTransform( -xTrans  ,-yTrans);         
            }
            if ( AnimationStage == 2 ) {                                
                System.Drawing.Color CC = System.Drawing.Color.Navy;
                Color vf = forwardColor;
                Color vb = backwardColor;    
                Pen pb = new Pen( vb );
                Pen pf = new Pen( vf );				
                Brush bb = new SolidBrush( CC);         
                AdjustableArrowCap myArrow = new AdjustableArrowCap(6, 6, true);
                pf.CustomEndCap = myArrow;
                pb.CustomEndCap = myArrow;                    
                int fromX = AnimationCenter[0];
                int fromY = AnimationCenter[1];
                for ( int i = 0; i<AnimationToPoints.Length; i++ ) {
                    int toX = fromX+AnimationToPoints[i][0];
                    int toY = fromY+AnimationToPoints[i][1];
                    // Inverse relations are drawn from the centre out, putting the arrowhead at
                    // the neighbour; the others are drawn from the neighbour in, putting it at the
                    // centre.
                    if ( AnimationRelationship[i].inverse) {
                        g.DrawLine( pb , fromX , fromY , toX , toY );
                    }else {
                        g.DrawLine( pf , toX , toY , fromX , fromY );
                    }
                    string fe = "(" + AnimationRelationship[i].relation.ToString() + ")";
                    string te = AnimationConcept[i].Name;
                    // Text wraps to the width of one ring; the relation label is centred on the
                    // spoke's midpoint and the name sits just below the neighbour's point.
                    SizeF ro = g.MeasureString(fe , this.Font , (int) (radius * xScale) );
                    SizeF to = g.MeasureString(te , this.Font , (int) (radius * xScale) );
                    RectangleF fef = new RectangleF( (fromX + toX)/2 - (int)ro.Width /2 ,( fromY + toY)/2 - (int)ro.Height /2 , ro.Width , ro.Height );	
                    g.DrawString( fe , this.Font, bb , fef ); 
                    fef = new RectangleF( toX - (int)to.Width /2 ,toY , to.Width , to.Height );
                    g.DrawString( te , this.Font , bb , fef );	
                }                                                
            }
            g.DrawImage( dashBoardBmp , 0,0);
        }
        
        /// <summary>
        /// Lays out the graph for the current size. With maxDepth 2, minRadius 15 and a width of
        /// 500, calculateViewport gives 15 + 10 = 25 either side of 250, so deltaX is 50 and xScale
        /// 10. The root lands at (250 − 225) × 10 = 250, the middle, with the first ring 150 pixels
        /// out and the second a further 100, reaching the edge.
        /// </summary>
        protected void recalculateGraph() {
            radius = 0;
            radius = minRadius;							
            calculateViewport( radius );

            float deltaX = maxX-minX;
            float deltaY = maxY-minY;
            // With maxDepth 0 the viewport has no width, so the spread is raised to 1 before
            // dividing.
            if ( deltaX == 0 )
                deltaX =1;
            if ( deltaY == 0 )
                deltaY =1;
                
            xScale = Width / deltaX;
            yScale = Height / deltaY;		
            if ( xScale == Single.NaN )
                xScale = 1;
            if ( yScale == Single.NaN )
                yScale = 1;			

            ArrayList points = new ArrayList();
            ArrayList vconcepts = new ArrayList();
            // The current concept is entered as index 0 before calculateConcept runs, because
            // calculateConcept takes the last entry of vconcepts as the parent of the edges it
            // adds.
            points.Add( new int[] {(int)((Width/2f - minX)*xScale), (int) ((Height/2f  - minY)*yScale)});
            vconcepts.Add( currentConcept );
            visibleRelationships = new Hashtable();
            // The root's arc is a full turn shifted by rotateFactor, so rotating moves every child
            // around the centre.
            calculateConcept( visibleRelationships , points , vconcepts ,offScreenDC , currentConcept , radius ,(Width/2f - minX)*xScale,(Height/2f  - minY)*yScale ,0 + rotateFactor,(float) (2*Math.PI + rotateFactor) , 0);

            // The ArrayList contents are copied into typed arrays; points and concepts stay
            // aligned because calculateConcept adds one of each per child.
            conceptPoints = new int[points.Count][];
            Array.Copy( points.ToArray() , 0 , conceptPoints , 0 , conceptPoints.Length );

            visibleConcepts = new Concept[ vconcepts.Count ];
            Array.Copy( vconcepts.ToArray() , 0 , visibleConcepts , 0 , this.visibleConcepts.Length );        
        }

		/// <summary>
		/// Paints the control: a placeholder in design mode, a blank white area with no current
		/// concept. When replotData is set it first rebuilds both bitmaps and the layout; this is
		/// the only place recalculateGraph runs. During an animation it paints through doAnimation,
		/// otherwise it copies the cached graph, the circular overlay and the red selection marks.
		/// </summary>
		protected void doDraw(Graphics g) {
			
			try {
	
				if ( DesignMode ) {
					g.FillRectangle(Brushes.White , 0 , 0 , Width, Height);
					g.DrawString("Some Graph" , this.Font , Brushes.Black , 10 , 10);
					return;
				}
				g.FillRectangle(Brushes.White , 0 , 0 , Width, Height);
								
				if ( currentConcept == null ) {
					return;
				}		
				if ( replotData ) {
                    // The old Graphics and bitmaps are disposed before new ones at the current
                    // size replace them.
                    if ( offScreenDC != null )
                        offScreenDC.Dispose();
                    if ( offScreenBmp != null )
                        offScreenBmp.Dispose();
                    if ( dashBoardBmp != null )
                        dashBoardBmp.Dispose();
                    using ( Graphics cg = this.CreateGraphics() ) {
                        offScreenBmp= new Bitmap(Width,Height,cg);
                        dashBoardBmp = new Bitmap(Width,Height,cg);
                    }
                    SolidBrush bush = new SolidBrush(Color.LightGray);
                    Graphics g2 = Graphics.FromImage( dashBoardBmp );
					offScreenDC = Graphics.FromImage( offScreenBmp );
					offScreenDC.FillRectangle(Brushes.LightGray , 0 , 0 , Width, Height);
                    g2.FillRectangle(bush,0,0,Width,Height);
                    bush.Dispose();
                    // Black ellipse, then a cyan one inset 4 pixels; making cyan transparent
                    // leaves grey corners, a black ring and a see-through middle.
                    g2.FillEllipse(Brushes.Black,0,0,Width,Height);
                    g2.FillEllipse(Brushes.Cyan,4,4,Width-8,Height-8);
                    g2.Dispose();
                    dashBoardBmp.MakeTransparent(Color.Cyan);
                    this.recalculateGraph();
           
					// The layout must exist first because drawConcepts reads conceptPoints and
					// visibleConcepts by the indices in visibleRelationships.
					drawConcepts( visibleRelationships , this.offScreenDC);
					replotData = false;					
				}		

				if ( animating) {
                    doAnimation( g );
                    return;
				}
                 // Draw offscreen bitmap, take xform before this if necessary.
                
                if ( animating )     
                    g.TranslateTransform( xTrans  ,yTrans);         
                g.DrawImage(offScreenBmp,0,0);
                if ( animating )
                    g.TranslateTransform( -xTrans  ,-yTrans);     
                g.DrawImage(dashBoardBmp,0,0);     
                    
				// Each mark is guarded on its own, so an index outside conceptPoints only skips
				// that dot and writes the exception to the console.
				if ( !animating && selectedVisibleConcepts != null ) {
					foreach ( int i in selectedVisibleConcepts ) {	
                        try {
						    g.FillEllipse( Brushes.Red ,conceptPoints[i][0] - 2,conceptPoints[i][1] - 2, 4,4);						
					    }catch( Exception ee ) {
                            Console.WriteLine( ee );
                        }
                    }
				}				
				
			}catch(Exception ee ) {
				
                Console.WriteLine(ee);
			}
		}

		
		/// <summary>
		/// When the control is resized always redraw.
		/// </summary>
		/// <param name="e">description</param>
		protected override void OnResize(EventArgs e) {
			// Attaches ParentOnResize the first time a parent is present, then schedules a rebuild
			// at the new size if a concept is shown.
			if ( this.Parent != null && !addedParentResize ) {
				parentHandler = new System.EventHandler ( ParentOnResize );
				this.Parent.Resize += parentHandler;
				addedParentResize = true;
			}
			base.OnResize( e );			
			if ( currentConcept == null ) {
				return;
			}
			replotData = true;
			this.Invalidate();
		}
		
		/// <summary>
		/// Sums the ring radii calculateConcept uses, radius × (maxDepth + 1 − i)/(maxDepth + 1)
		/// for each ring i, and frames the middle of the control by that sum each way; the same sum
		/// is used for both axes.
		/// </summary>
		protected void calculateViewport( float radius ) {
			float xpos = 0;
			for ( int i = 0; i< maxDepth; i++ ) {
				xpos += radius * ( maxDepth + 1 - i ) / (maxDepth+1);
			}					
			maxX = (float) (Width/2f + xpos );
			minX = Width/2f - xpos;
			maxY = (float) (Height/2f + xpos );
			minY = Height/2f - xpos;				
			if ( Width > Height )
				maxRadius = Width/2;
			else
				maxRadius = Height/2;
		}
		
		
		/// <summary>
		/// Draw concepts...
		/// </summary>
		/// <param name="relationshipTable"></param>
		/// <param name="g"></param>
		protected void drawConcepts( Hashtable relationshipTable , Graphics g ) {
			//Y-Axis					
			foreach ( int i in relationshipTable.Keys ) {				
				// Each key is the index of a parent node; all its entries carry the parent's
				// depth, which sets the colours for the node, its edges and its labels.
				ArrayList ar = (ArrayList)relationshipTable[i];
				System.Drawing.Color CC = Color.Navy;
				Color vf = forwardColor;
				Color vb = backwardColor;
				Pen p = new Pen( vf );
				Pen pb = new Pen( vb );				
				Brush b = new SolidBrush( CC);		
				int fromX = conceptPoints[i][0];
				int fromY = conceptPoints[i][1];
				VisibleRelationship vr = (VisibleRelationship)ar[0];
				int depth = vr.depth;
				// For a depth-1 node with 4 children and maxDepth 2: red = 155 × 4/10 = 62 and
				// blue = 215 × 1/2 = 107, so node and text alpha is 162 and edge alpha 147 at full
				// fade. The caps of 155 and 215 keep alpha at most 255.
				int blue = 0; int red = 155;
                
				if ( depth > 0 )
				{
                    int ii = ar.Count ;
                    if ( ii > 10 ) ii = 10;
                    int fade = 50*((maxDepth-depth+1)/maxDepth);

					if ( fade > 50  )
						fade=50;
					int red1 = 155 * ii /10;
					if ( red1 > 155 )
						red1=155;
					red = red1;
					blue = 0;
					blue = (int) (215 * (maxDepth-depth) / (float)maxDepth);
					if ( blue > 215 )
						blue =215;
				}
				// Outside animation, depth-0 colours are fully opaque and deeper ones fade with
				// fadeFactor; in stage 1 the AnimatingTo node keeps full opacity, in stage 3 the
				// root does.
				if ( animating == false ) {
					if ( depth > 0 ) {											
						CC = Color.FromArgb( (int) ((red +100) * this.fadeFactor),Color.Navy);
						vf = Color.FromArgb( (int) ((blue +40) * this.fadeFactor),forwardColor);
						vb = Color.FromArgb( (int) ((blue +40) * this.fadeFactor),backwardColor);
					}else {
						CC = Color.FromArgb( 255 ,Color.Navy);
						vf = Color.FromArgb( 255 ,forwardColor);
						vb = Color.FromArgb( 255 ,backwardColor);
					}
				}else {
					if ( this.AnimationStage == 1) {
						if ( i == AnimatingTo ) {
							CC = Color.FromArgb( 255 ,Color.Navy);
							vf = Color.FromArgb( 255 , forwardColor);
							vb = Color.FromArgb( 255 , backwardColor);
						}else {
							CC = Color.FromArgb( (int) ((red +100) * fadeFactor) ,Color.Navy);
							vf = Color.FromArgb( (int) ((blue+40) * this.fadeFactor),forwardColor);
							vb = Color.FromArgb( (int) ((blue+40) * this.fadeFactor),backwardColor);							
						}
					}else if ( this.AnimationStage == 3) {
						if ( depth == 0 ) {
							CC = Color.FromArgb( 255 ,Color.Navy);
							vf = Color.FromArgb( 255 , forwardColor);
							vb = Color.FromArgb( 255 , backwardColor);
						}else {
							CC = Color.FromArgb( (int) ((red +100) * fadeFactor) ,Color.Navy);
							vf = Color.FromArgb( (int) ((blue+40) * this.fadeFactor),forwardColor);
							vb = Color.FromArgb( (int) ((blue+40) * this.fadeFactor),backwardColor);						
							
						}
					}
				}
				p = new Pen( vf );
				b = new SolidBrush( CC);
				pb = new Pen( vb );
				// Draw this one
				g.FillEllipse( b ,fromX-2,fromY-2,4,4);			
				// Arrowheads only on the first two levels, smaller on the second; deeper edges are
				// plain lines.
				if ( depth < 2 ) {
					AdjustableArrowCap myArrow = new AdjustableArrowCap(6,6,true);
					if ( depth == 1 )
						myArrow = new AdjustableArrowCap(3,3,true);
					p.CustomEndCap = myArrow;
					pb.CustomEndCap = myArrow;					
				}
				foreach ( VisibleRelationship v in ar ) {					
					// Inverse edges are drawn parent to child in the backward colour, the others
					// child to parent in the forward colour; either way the arrowhead ends at the
					// relation's fromConcept.
					int toX = conceptPoints[v.to][0];
					int toY = conceptPoints[v.to][1];
					if ( v.inverse )
						g.DrawLine( pb , fromX , fromY , toX , toY );
					else
						g.DrawLine( p , toX , toY , fromX , fromY );
					if ( v.depth == 0 ) {
						string ee = "(" + v.relation.ToString()+")";

						SizeF sf = g.MeasureString( ee , this.Font , (int)(radius*xScale));
						
						RectangleF ret;
						// Relation labels are drawn only for the root's edges; when both ends lie
						// within a pixel of y = 0 the label goes above the line instead of centred
						// on it.
						if ( Math.Abs(toY) < 1 && Math.Abs(fromY) < 1 )
							ret = new RectangleF( (fromX+toX)/2 - (int)sf.Width /2 , fromY - (int)sf.Height ,  sf.Width , sf.Height );			
						else
							ret = new RectangleF( (fromX+toX)/2 - (int)sf.Width /2 ,(fromY+toY)/2 - (int)sf.Height /2 , sf.Width , sf.Height );					
						if ( this.animating == false )
							g.FillRectangle(Brushes.LightGray,ret);
						g.DrawString("(" + v.relation.ToString()+")", this.Font, b , ret );
					}
				}
				// Names are drawn only for nodes at depth 0 and 1 that have children, since only
				// those are keys here; the root's name goes above its point, the others' below.
				if ( depth < 2 ) {
					SizeF sf = g.MeasureString(  visibleConcepts[i].Name,this.Font,(int)(radius*xScale) );															
					RectangleF retx;
					if ( depth == 0 )
						retx = new RectangleF( fromX - (int)sf.Width /2 , fromY - sf.Height ,  sf.Width , sf.Height );
					else
						retx = new RectangleF( fromX - (int)sf.Width /2 , (int)(fromY) ,  sf.Width , sf.Height );	
					if ( this.animating == false )
						g.FillRectangle(Brushes.LightGray,retx);
						
					g.DrawString( visibleConcepts[i].Name , this.Font , b , retx );
				}
			}			
		}
		
		
				
		/// <summary>
		/// Create an entry into hashtable. Key is from index, value is ArrayList of to indicies.		
		/// </summary>
		protected void calculateConcept( Hashtable relationshipTable , ArrayList points ,  ArrayList vconcepts , Graphics g , Concept c , float radius , float xpos , float ypos , float startArc , float stopArc , int depth ) {			
			// Precondition: c is already the last entry of vconcepts, so its index is
			// vconcepts.Count − 1. Each child is recorded, appended and recursed into before the
			// next sibling, giving a depth-first numbering. A null concept or reaching maxDepth
			// adds nothing.
			if ( c == null )
				return;
			if ( depth >= maxDepth )
				return;
			int from = vconcepts.Count - 1;					
			int noOfPaths = 0;
			int i = 0;
			for ( i = 0 ; i < c.Relations.Length; i++ ) {
				if ( c.Relations[i].IsNavigable  ) {
					noOfPaths++;
				}
			}
			System.Drawing.Color CC = Color.Navy;
			Color cfor = Color.Blue;
			if ( depth > 0 )
			{
				int ii = noOfPaths;
				if ( ii > 10 ) ii = 10;
				int fade = 50*((maxDepth-depth+1)/maxDepth);

				if ( fade > 50  )
					fade=50;
				int red1 = 155 * ii /10;
				if ( red1 > 155 )
					red1=155;
				int red = red1;
				int blue = 0;
				if ( noOfPaths > 0 )
					blue = 215/(noOfPaths);
				blue *= (maxDepth-depth+1)/maxDepth;
				if ( blue < 1 )      // To prevent things from getting too feint
					blue = 1;
				CC = Color.FromArgb( (int) ((red +100) * this.fadeFactor),Color.Navy);
				cfor = Color.FromArgb( (int) ((blue +40) * this.fadeFactor),Color.Blue);
			}else {
				CC = Color.FromArgb( (int) (255 * this.fadeFactor),Color.Navy);
				cfor = Color.FromArgb( (int) (255 * this.fadeFactor),Color.Blue);
			}
			Pen p = new Pen( cfor);
			Brush b = new SolidBrush( CC);	
			if ( depth < 2 ) {
				AdjustableArrowCap myArrow = new AdjustableArrowCap(6,6,true);
				if ( depth == 1 )
					myArrow = new AdjustableArrowCap(3,3,true);
				p.CustomEndCap = myArrow;
			}
			// Nothing to do
			if ( noOfPaths == 0 ) {
				return;
			}
			float arcSize = ( stopArc - startArc )/ noOfPaths;
			// A single relation gets half the arc rather than all of it: from the root's full turn
			// its child's subtree is confined to ±π/2 around its angle.
			if ( noOfPaths == 1 )
				arcSize = ( stopArc-startArc ) / 2;
			float runningXPos = startArc;
			for ( i = 0 ; i < c.Relations.Length ;i ++ ) {
                Concept cc = null;
                bool inverse = false;				
				if (  c.Relations[i].IsNavigable && c.Relations[i].fromConcept == c && c.Relations[i].toConcept != null) {
                    cc = c.Relations[i].toConcept;
					inverse = false;
				} else if ( c.Relations[i].IsNavigable && c.Relations[i].toConcept == c 
					&& c.Relations[i].fromConcept != null ) {
                    cc = c.Relations[i].fromConcept;
					inverse = true;
				}

                // The child sits at the current angle on a ring that shrinks with depth; with
                // maxDepth 2 the factor is 3/3 at depth 0 and 2/3 at depth 1.
                if ( cc != null ) {
					float newX = (float)Math.Cos( runningXPos )*radius * xScale * (maxDepth+1-depth) /(maxDepth+1) ;
					float newY = (float)Math.Sin( runningXPos )*radius * yScale * (maxDepth+1-depth) / (maxDepth+1 );					
					points.Add(new int[] {(int)(xpos + newX) , (int)(ypos + newY)});
					if ( !relationshipTable.ContainsKey(from) ) {
						relationshipTable.Add( from ,new ArrayList());
					}
					VisibleRelationship vr;
					vr.relation = c.Relations[i];
					vr.from = from;
					// to is the index the child is about to get, read before the child is appended
					// to vconcepts and after its point was appended to points.
					vr.to = vconcepts.Count;
					vr.inverse = inverse;
					vr.depth = depth;
					((ArrayList)relationshipTable[from]).Add( vr );					
					vconcepts.Add( cc );
					calculateConcept( relationshipTable , points , vconcepts , g , cc , radius , xpos + newX  , ypos + newY  , runningXPos - arcSize /2 , runningXPos + arcSize/2 , depth +1);
					runningXPos+= arcSize;
				}
			}
		}

		/// <summary>
		/// One drawn edge: from and to index conceptPoints and visibleConcepts, depth is the
		/// parent's ring depth, and inverse is true when the parent is the relation's toConcept.
		/// </summary>
		public struct VisibleRelationship {
			public Relation relation;
			public bool inverse;
			public int from;
			public int to;
			public int depth;
		}

        /// <summary>
        /// Appends slot to the list kept for c, creating the list on first use; lookups go by the
        /// concept's Equals and GetHashCode.
        /// </summary>
        private static void addSlot( Hashtable htt , Concept c , int slot ) {
            if ( !htt.ContainsKey( c ) )
                htt.Add( c , new ArrayList() );
            ((ArrayList)htt[c]).Add( slot );
        }

        public void setScoreModel( ScoreModel sm ) {
            this.scoreModel = sm;
        }
        /// <summary>
        /// Moves this control's registration from the old selection model to gm; gm must not be
        /// null.
        /// </summary>
        public void setSelectionModel( GraphSelectionModel gm ) {
            if ( selectionModel != null )
                selectionModel.removeConsumer( this );
            selectionModel = gm;
            selectionModel.addConsumer( this );
        }

		/// <summary>
		/// Any change in the concept model schedules a full rebuild.
		/// </summary>
		public void changeConsumer(ConceptModel con, GraphChangedEventArgs args) {
			replotData = true;
			this.Invalidate();
		}
        /// <summary>
        /// A repeat of the last relation is ignored. A null relation returns the view to the
        /// concept model's own concept, which needs setConceptModel to have run; otherwise the view
        /// moves to the selected concept.
        /// </summary>
        public void selectionConsumer( GraphSelectionModel gsm , GraphSelectionEventArgs args ) {
            if ( currentRelation == args.Relation ) 
                return;
            if ( args.Relation == null) 
				navigateTo(conceptModel.Concept);
            else
                navigateTo( args.Concept);
            currentRelation = args.Relation;
        }
        protected Relation currentRelation=null;
        /// <summary>
        /// Moves registration to cm and makes its concept current, which schedules a rebuild; cm
        /// must not be null.
        /// </summary>
        public void setConceptModel( ConceptModel cm ) {
			if ( conceptModel != null )
				conceptModel.removeConsumer( this );
			conceptModel = cm;
			conceptModel.addConsumer( this );
			CurrentConcept = conceptModel.Concept;       
        }
        protected GraphSelectionModel selectionModel;
        protected ConceptModel conceptModel;
	}
}
