/*
 * Draws an ontology as a nested treemap inside a WinForms control and lets the user select and
 * navigate within it. Painting rebuilds an off-screen bitmap only while replotData is set, by
 * recursing through navigable outgoing relations from currentConcept and recording each drawn
 * region in parallel lists. Later paints just copy that bitmap and overlay the selection. Score,
 * selection and concept models register this control as a consumer, and their callbacks reset
 * state, set replotData and ask for a repaint. A mouse-up picks the innermost region under the
 * cursor, and a double-click moves to a different concept under it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using org.welvano.ontology.model;
using org.welvano.ontology;
using org.welvano.util;

using org.welvano.ontology.widget;

namespace org.welvano.ontology.widget
{
 /// <summary>
 /// Summary description for OntologyTreeMapWidget.
 /// </summary>
 public partial class OntologyTreeMapWidget : System.Windows.Forms.UserControl,IOntologyBrowser,IScoreBrowser,IConceptBrowser,ISelectionBrowser
 {
  /// <summary>
  /// Chooses what doAnimation paints: 1 draws the bitmap and outlines newRectangle, 2 also shades
  /// the band between oldRectangle and newRectangle, and any other value paints nothing.
  /// </summary>
  protected int AnimationStage = -1;
  protected ArrayList relationList;
  public GraphSelectionModel selectionModel;
  /// <summary>
  /// Indexes into the parallel lists below; null means nothing is selected, and a click that hits
  /// no region leaves an empty array.
  /// </summary>
  protected int[] selectedItems;
  protected Relation currentRelation;
  /// <summary>
  /// rectangleList, conceptList, relationList, orientationList and magnificationList are parallel:
  /// index i in each describes the same drawn region, appended together in drawConcepts and looked
  /// up by the hit tests.
  /// </summary>
  protected ArrayList rectangleList;
  protected ArrayList conceptList;
  protected ArrayList orientationList;
  protected ArrayList magnificationList;
  protected Graphics offScreenDC;
  protected Bitmap offScreenBmp;
  protected Rectangle oldRectangle, newRectangle;
  protected Bitmap OverLayBitmap=null;
  protected EventHandler parentHandler;
  protected ArrayList forwardHistory;
  protected ArrayList backwardHistory;
  protected ConceptModel conceptModel;
  protected ScoreModel scoreModel;
  /// <summary>
  /// Orientation given to the root call of drawConcepts: true lays the root's children out along
  /// the x axis, false along the y axis.
  /// </summary>
  protected bool STARTORIENTATION=false;
  /// <summary>
  /// An alpha of 50 makes these fills translucent, so borders and nested regions show through.
  /// </summary>
  protected Brush unselectedBrush=new SolidBrush(Color.FromArgb(50, Color.Blue));
  protected Brush selectedBrush=new SolidBrush(Color.FromArgb(50, Color.Red));
  private System.ComponentModel.Container components = null;
  public Concept currentConcept=null;
  protected bool addedParentResize=false;
  /// <summary>
  /// Set by model callbacks and resizes; doDraw rebuilds the bitmap and lists only while it is
  /// true, then clears it.
  /// </summary>
  protected bool replotData=true;
  protected int TotalFreq=0;
  protected bool animating=false;

  public void scoreConsumer(ScoreModel sm, ScoreModelEventArgs args)
  {
   // Scores change the size of each region, so the layout must be rebuilt, not just repainted.
   replotData=true;
   Invalidate();
   return;
  }

  public void setScoreModel(ScoreModel sm)
  {
   // Detaching from the old model first keeps a single score model notifying this control; sm must
   // not be null, since addConsumer is called on it.
   if(scoreModel!=null) scoreModel.removeConsumer(this);
   scoreModel=sm;
   scoreModel.addConsumer(this);
  }

  public void selectionConsumer(GraphSelectionModel gsm,GraphSelectionEventArgs args)
  {
   // Dont do anything	if the relation has not changed
   if(currentRelation==args.Relation) return;
   currentRelation=args.Relation;
   // A non-null relation roots the map at the concept sent with the event; a null relation returns
   // to the concept model's own concept.
   if(currentRelation!=null) currentConcept=args.Concept;
   else currentConcept=conceptModel.Concept;
   // Indexes and orientation belong to the old layout; Refresh repaints at once instead of waiting
   // as Invalidate does.
   selectedItems=null;
   STARTORIENTATION=false;
   replotData=true;
   Refresh();
  }

  public void setSelectionModel(GraphSelectionModel gm)
  {
   if(selectionModel!=null) selectionModel.removeConsumer(this);
   selectionModel=gm;
   selectionModel.addConsumer(this);
  }

  public void setConceptModel(ConceptModel cm)
  {
   if(conceptModel!=null) conceptModel.removeConsumer(this);
   conceptModel=cm;
   conceptModel.addConsumer(this);
   selectedItems=null;
   // Starts from the model's current concept with no relation; no repaint is requested, so the new
   // map appears on the next paint.
   currentConcept=conceptModel.Concept;
   currentRelation=null;
   replotData=true;
  }

  public void changeConsumer(ConceptModel sender, GraphChangedEventArgs args)
  {
   // Only the start of a concept change triggers a rebuild; other reasons are ignored.
   if(args.ConceptChanged && args.Reason==GraphChangedEventArgs.ConceptChangedOptions.StartChange)
   {
    replotData=true;
    Invalidate();
   }
  }

  public Relation getRelation()
  {
   return currentRelation;
  }

  public OntologyTreeMapWidget()
  {
   InitializeComponent();
   // Selection happens on mouse-up and navigation on the mouse-down of a double-click, which
   // follows the first click's mouse-up that set selectedItems.
   this.Paint+=new PaintEventHandler(doPaint);
   this.MouseUp+=new MouseEventHandler(doSelection);
   this.MouseDown+=new MouseEventHandler(navigationSelection);
   // These styles make the control paint only in its Paint handler and double-buffered, which
   // avoids flicker when the bitmap is copied.
   this.SetStyle(ControlStyles.UserPaint,true);
   this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
   this.SetStyle(ControlStyles.DoubleBuffer,true);
  }

  protected void navigationSelection(Object sender, MouseEventArgs e)
  {
   // Navigation needs a prior selection, because the target is chosen relative to the selected
   // concept.
   if(e.Clicks!=2) return;
   if(selectedItems==null || selectedItems.Length==0) return;
   Concept navConcept=null;
   Relation navRel=null;
   Rectangle navRect;
   Rectangle bounds=new Rectangle(e.X-1,e.Y-1,2,2);
   navRect=bounds;
   bool navOrientation=false;
   // Scans from the last recorded region backwards, skipping regions whose concept is selected.
   // Because a concept's rectangle is recorded before its children's, the first match is usually a
   // region enclosing the selection: selecting a depth-2 child and double-clicking inside it skips
   // the child and finds its depth-1 parent.
   for(int i=rectangleList.Count;i>0;i--)
   {
    int j=i-1;
    Rectangle r=(Rectangle) rectangleList[j];
    if(r.IntersectsWith(bounds))
    {
     Concept c=(Concept) conceptList[j];
     Relation rel=(Relation) relationList[j];
     navOrientation=(bool) orientationList[j];
     int rank=1; foreach(int s in selectedItems) if((Concept) conceptList[s]==c) rank=0;
     if(rank!=0)
     {
      navConcept=c;
      navRel=rel;
      navRect=r;
      // The target's orientation becomes the root orientation of the next layout.
      STARTORIENTATION=(bool) navOrientation;
      break;
     }
    }
   }
   if(navConcept!=null) navigateTo(conceptModel.Concept,navConcept,navRect,new Rectangle(0,0,Width,Height));
   // currentRelation is set before notifying the selection model so that, if the model passes this
   // relation back to selectionConsumer, its equality check returns early.
   if(navRel!=null) { currentRelation=navRel; selectionModel.setSelection(currentRelation);}
  }

  protected void doPaint(Object source, PaintEventArgs e)
  {
   if(animating==false) doDraw(e.Graphics);
   else doAnimation(e.Graphics);
  }

  protected void doAnimation(System.Drawing.Graphics g)
  {
   if(AnimationStage==1)
   {
    // Stage 1: the cached layout with newRectangle outlined in black.
    g.FillRectangle(Brushes.White,0,0,Width,Height);
    g.DrawImage(offScreenBmp,0,0);
    g.DrawRectangle(Pens.Black,newRectangle);
   }
   else if(AnimationStage==2)
   {
    // Stage 2: cyan is made transparent, so the overlay shades only the part of newRectangle
    // outside oldRectangle. The overlay is created once and reused, so it keeps the control's size
    // at that moment.
    if(OverLayBitmap==null) OverLayBitmap=new Bitmap(Width,Height,CreateGraphics());
    Graphics graph=Graphics.FromImage(OverLayBitmap);
    graph.FillRectangle(Brushes.Cyan,0,0,Width,Height);
    graph.FillRectangle(Brushes.LightGray,newRectangle);
    graph.FillRectangle(Brushes.Cyan,oldRectangle);
    OverLayBitmap.MakeTransparent(Color.Cyan);
    g.FillRectangle(Brushes.White,0,0,Width,Height);
    g.DrawImage(offScreenBmp,0,0);
    g.DrawImage(OverLayBitmap,0,0);
    g.DrawRectangle(Pens.Black,newRectangle);
   }
  }

  protected void doDraw(System.Drawing.Graphics g)
  {
   // Rebuild: a new bitmap at the current size, a light-gray background, emptied lists, then the
   // recursive layout from currentConcept at depths 0 to 4.
   if(replotData)
   {
    offScreenBmp=new Bitmap(this.Width,this.Height,g);
    offScreenDC=Graphics.FromImage(offScreenBmp);
    offScreenDC.FillRectangle(Brushes.LightGray,0,0,Width,Height);
    rectangleList=new System.Collections.ArrayList();
    conceptList=new System.Collections.ArrayList();
    magnificationList=new System.Collections.ArrayList();
    relationList=new System.Collections.ArrayList();
    orientationList=new System.Collections.ArrayList();
    drawConcepts(offScreenDC,currentConcept,null,0,0,Width,Height,STARTORIENTATION,0,4);
    replotData=false;
    // Indexes taken from the previous layout no longer match the rebuilt lists.
    selectedItems=null;
   }
   g.DrawImage(offScreenBmp,0,0);
   if(selectedItems!=null)
   {
    // All fills come before any outline, so one selection's fill cannot cover another's red
    // border.
    for(int i=0;i<selectedItems.Length;i++)
    {
     Rectangle el=(Rectangle) rectangleList[selectedItems[i]];
     g.FillRectangle(selectedBrush,el);
    }
    for(int i=0;i<selectedItems.Length;i++)
    {
     Rectangle el=(Rectangle) rectangleList[selectedItems[i]];
     g.DrawRectangle(Pens.Red,el);
    }
   }
  }

  /// <summary>
  /// Returns c followed depth-first by every concept reachable through navigable relations pointing
  /// into it. navChecker, keyed by Acc and filled in place, stops cycles and repeats: a concept
  /// already seen yields an empty list, so each concept appears once.
  /// </summary>
  protected static ArrayList getParentConcepts(Concept c,System.Collections.Hashtable navChecker)
  {
   ArrayList returnList=new ArrayList();
   if(navChecker.ContainsKey(c.Acc)) return returnList;
   navChecker.Add(c.Acc,null);
   returnList.Add(c);
   for(int i=0;i<c.Relations.Length;i++)
   {
    if(c.Relations[i].fromConcept!=null &&
	   c.Relations[i].toConcept==c &&
	   c.Relations[i].IsNavigable)
     returnList.AddRange(getParentConcepts(c.Relations[i].fromConcept,navChecker));
   }
   return returnList;
  }

  protected void drawConcepts(System.Drawing.Graphics g,Concept startConcept, Relation rel, int xpos,int ypos, int nwidth,int nheight, bool vertical,int depth, int maxDepth)
  {
   // Recursion stops past maxDepth or at a null concept.
   if(depth>maxDepth) return;
   if(startConcept==null) return;
   double pos= 0;
   // Each concept's weight is its score plus one, or 1 without a score model. TotalFreq sums the
   // parent's weight and its navigable outgoing children's weights, skipping weight 0. Example
   // without scores and three children: TotalFreq is 4, so the parent slice and each child get a
   // quarter of the extent.
   double TotalFreq=0;
   double conceptScore=1;
   if(scoreModel!=null) conceptScore=scoreModel.getScore(startConcept) +1;
   TotalFreq+=conceptScore;
   int children=0;
   for(int i=0;i<startConcept.Relations.Length;i++)
   {
    double ss=1;
    if(scoreModel!=null) ss=scoreModel.getScore(startConcept.Relations[i].toConcept)+1;
    if(startConcept.Relations[i].fromConcept.Equals(startConcept)
	   && startConcept.Relations[i].IsNavigable
	   && ss!=0)
    {
     TotalFreq+=ss;
     children++;
    }
   }
   int[] spacing=new int[children];
   int t=1;
   Pen p=Pens.Black;
   // Border thickness is 4 pixels at the root, 2 at depth 1 and 1 deeper; regions at maxDepth are
   // filled solid blue.
   if(depth==0) t=4; if(depth==1) t=2;
   if(depth==maxDepth) g.FillRectangle(Brushes.Blue,xpos,ypos,nwidth,nheight);
   else g.FillRectangle(unselectedBrush,xpos,ypos,nwidth,nheight);
   // Thick borders go on the bottom and right for a vertical split, and on the left and top for a
   // horizontal one.
   if(vertical)
   {
    g.FillRectangle(Brushes.Black,xpos,nheight+ypos-t,nwidth,t);
    g.FillRectangle(Brushes.Black,xpos+nwidth-t,ypos,t,nheight);
    g.DrawLine(Pens.Black,xpos,ypos,xpos+nwidth,ypos);
    g.DrawLine(Pens.Black,xpos,nheight+ypos,nwidth+xpos,nheight+ypos);
   }
   else
   {
    g.FillRectangle(Brushes.Black,xpos,ypos,t,nheight);
    g.FillRectangle(Brushes.Black,xpos,ypos,nwidth,t);
    g.DrawLine(Pens.Black,xpos,ypos,xpos,nheight+ypos);
    g.DrawLine(Pens.Black,xpos+nwidth,ypos,xpos+nwidth,ypos+nheight);
   }
   // One pixel comes off the split axis so the content starts inside the border.
   if(vertical)	{ xpos++; nwidth--; }
   else			{ ypos++; nheight--; }
   if(vertical) pos=xpos;
   else pos=ypos;
   double conceptSize=0;
   // The parent's label slice comes first along the split axis; at maxDepth it takes the whole
   // extent, since no children follow. The name is drawn only if the slice exceeds 4 pixels and
   // the wrapped text plus border fits.
   if(vertical) // Give the parent concept its own spacing
   {
    if(conceptScore!=0)
    {
     conceptSize=nwidth*(double)conceptScore/TotalFreq; // i.e larger blocks => children are more important the top leve
     if(depth==maxDepth) conceptSize=nwidth; // dont give any spacing if we've reached maxdepth
     if(conceptSize>4)
      if(g.MeasureString(startConcept.Name,Font,(int) conceptSize).Height+t<nheight)
     {
      RectangleF stringRect=new RectangleF(xpos,ypos,(int) conceptSize,nheight);
      g.DrawString(startConcept.Name,Font,Brushes.Black,stringRect);
     }
     pos+=conceptSize;
    }
   }
   else
   {
    if(conceptScore!=0)
    {
     conceptSize=(nheight)*(double)conceptScore/TotalFreq;
     if(depth==maxDepth) conceptSize=nheight;
     if(conceptSize>4)
      if(g.MeasureString(startConcept.Name,Font,nwidth).Height+t<(int) conceptSize)
     {
      RectangleF stringRect=new RectangleF(xpos,ypos,nwidth,(int) conceptSize);
      g.DrawString(startConcept.Name,Font,Brushes.Black,stringRect);
     }
     pos+=conceptSize;
    }
   }
   // The recorded rectangle covers the concept's whole area, so a click on a child also hits its
   // ancestors; the reverse scans find the later-added child first.
   rectangleList.Add(new Rectangle(xpos,ypos,nwidth,nheight));
   conceptList.Add(startConcept);
   orientationList.Add(vertical);
   relationList.Add(rel);
   if(depth==maxDepth) magnificationList.Add(true);
   else
   {
    magnificationList.Add(false);
    double rem=((double)conceptScore)/TotalFreq;
    double rem1=0.0;
    for(int i=0;i<startConcept.Relations.Length;i++)
    {
     double relScore=1; if(scoreModel!=null) relScore=scoreModel.getScore(startConcept.Relations[i].toConcept)+1;
     if(startConcept.Relations[i].fromConcept.Equals(startConcept) &&
		startConcept.Relations[i].IsNavigable &&
		relScore!=0)
     {
      double childSize=0;
      // A child gets relScore/TotalFreq of the extent, is drawn at pos with the opposite
      // orientation, and moves pos on. Example: extent 100 and TotalFreq 4 give a weight-1 child
      // 25 pixels.
      double tare=(relScore)/TotalFreq;
      rem+=tare;
      if(vertical) childSize=nwidth*tare;
      else childSize=nheight*tare;
      // Children of 4 pixels or less are not drawn; their sizes add up in rem1.
      if(childSize>4)
      {
       if(vertical) this.drawConcepts(g,startConcept.Relations[i].toConcept,startConcept.Relations[i],(int) pos,ypos,(int) childSize,nheight,false,depth+1,maxDepth);
       else this.drawConcepts(g,startConcept.Relations[i].toConcept,startConcept.Relations[i],xpos,(int)pos,nwidth,(int) childSize,true,depth+1,maxDepth);
       pos+=childSize;
      }
      else
      {
       rem1+=childSize;
      }
     }
    }
    // If any child was too small, the area after pos is hatched in alternating blue and black
    // lines and recorded as an extra region for this concept, marked true in magnificationList.
    if(rem1!=0)
    {
     int p1=(int) pos;
     if(vertical)
     {
      bool alt=true;
      for(int ii=p1;ii<=xpos+nwidth-2;ii++)
      {
       if(alt) g.DrawLine(Pens.Blue,ii,ypos+1,ii,nheight-1+ypos);
       else	g.DrawLine(Pens.Black,ii,ypos+1,ii,nheight-1+ypos);
       alt=!alt;
      }
      rectangleList.Add(new Rectangle(p1,ypos+1,nwidth-(p1-xpos),nheight-1));
      conceptList.Add(startConcept);
      magnificationList.Add(true);
      orientationList.Add(vertical);
      relationList.Add(rel);
     }
     else
     {
      bool alt=true;
      for(int ii=p1;ii<=ypos+nheight-2;ii++)
      {
       if(alt)	g.DrawLine(Pens.Blue,xpos+1,ii,xpos+nwidth-1,ii);
       else 	g.DrawLine(Pens.Black,xpos+1,ii,xpos+nwidth-1,ii);
       alt=!alt;
      }
      rectangleList.Add(new Rectangle(xpos+1,p1,nwidth-1,nheight-(p1-ypos)));
      conceptList.Add(startConcept);
      magnificationList.Add(true);
      orientationList.Add(vertical);
      relationList.Add(rel);
     }
    }
   }
  }

  protected void doSelection(Object sender, MouseEventArgs e)
  {
   // Clicks are ignored while animating. The reverse scan takes the last recorded region under the
   // 2x2 box around the cursor, which is the deepest one.
   if(animating==true) return;
   ArrayList numbers=new ArrayList();
   Rectangle bounds=new Rectangle(e.X-1,e.Y-1,2,2);
   for(int i=rectangleList.Count;i>0;i--)
   {
    int j=i-1;
    Rectangle r=(Rectangle) rectangleList[j];
    if(r.IntersectsWith(bounds))
    {
     numbers.Add(j);
     break;
    }
   }
   selectedItems=new int[numbers.Count];
   Array.Copy(numbers.ToArray(),0,selectedItems,0,selectedItems.Length);
   this.Invalidate();
  }

  protected override void OnResize(EventArgs e)
  {
   // The parent's Resize handler is attached once, the first time this control resizes while it
   // has a parent.
   if(Parent!=null && !addedParentResize)
   {
    parentHandler=new EventHandler(ParentOnResize);
    Parent.Resize+=parentHandler;
    addedParentResize=true;
   }
   // Any size change needs a new bitmap, so the layout is rebuilt on the next paint.
   replotData=true;
   base.OnResize (e);
   replotData=true;
   Invalidate();
   replotData=true;
  }

  public void ParentOnResize(Object sender, EventArgs e)
  {
   // Once detached, the handler removes itself; the sender is cast to Panel, so the parent must be
   // one.
   if(this.Parent==null) ((Panel) sender).Resize -=parentHandler;
   else
   {
    // Keeps the control at least 300 by 300: where the parent is smaller, that dimension is fixed
    // at 300 and the control drops its anchor to that far edge; otherwise it fills the parent and
    // anchors to all sides.
    int xx=300;int yy=300;
    if(Parent.Height<xx && Parent.Width<yy)
    {
     this.Size=new Size(yy,xx); this.Anchor=(AnchorStyles.Top | AnchorStyles.Left);
    }
    else if(Parent.Height<xx)
    { this.Size=new Size(Width,xx); this.Anchor=(AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top);}
    else if(Parent.Width<yy)
    { this.Size=new Size(yy,Height); this.Anchor=(AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Top);}
    else
    { this.Size=new Size(Parent.Width,Parent.Height);
     this.Anchor=(AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Top);}
    Invalidate();
   }
  }

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose( bool disposing )
  {
   if( disposing )
   {
    if (components != null)
    {
     components.Dispose();
    }
   }
   base.Dispose( disposing );
  }

  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
   this.components = new System.ComponentModel.Container();
  }
 }
}
