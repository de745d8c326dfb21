/*
 * Clusters the columns of a matrix from the bottom up. Each column starts as its own cluster, and
 * the closest unmarked pair is merged until one cluster remains, with every distance taken from
 * the supplied measure. Distances are kept in a triangular jagged array where cell [r][c] holds
 * the pair (r, r+c+1). BoolMarker keeps one bit per pair, so retired clusters are skipped both
 * when searching for the minimum and when recomputing distances. After the loop, the recorded
 * pairs are rewritten into merged, heights and order for a dendrogram. doAnalysis runs on the
 * thread created in initAll, or it can be called directly.
 */
using System;
using System.Collections;

using com.elvanex.stats;
using com.elvanex.stats.models;
using com.elvanex.model;

using System.Threading;

namespace com.elvanex.process
{
public class HierarchyAnalysis : ProcessState,Progressable,IHierarchicalCluster
{
	public event CalculationProgressEventHandler progressHandler;
	protected AbstractDistanceMeasure distanceMeasure;
	public string[] names;
	public Selection Selected;
	protected BoolMarker marker;
	/// <summary>
	/// ProgressSoFar counts finished merges. oldProgressSoFar keeps the last percentage that
	/// progressed reported, and it starts at -1 so the first call fires.
	/// </summary>
	private int ProgressSoFar=0;
	private int oldProgressSoFar=-1;
    private Matrix data;
	/// <summary>
	/// One row per merge step. A negative entry -k-1 names original column k, and a positive entry
	/// s names the cluster built at step s, counting from 1.
	/// </summary>
	public int[][] merged;
	/// <summary>
	/// The distance at which each step merged, listed in step order.
	/// </summary>
	public double[] heights;
	/// <summary>
	/// Column numbers counting from 1, in left-to-right leaf order, filled by generateOrder.
	/// </summary>
	public int[] order;
	
	public string getDetails() {
		return this.Details;
	}
    public int[] getOrder() {
        return order;
    }
    public double[]getDistance()
    {
        return heights;
    }
    public int[][] getMerge() {
        return merged;
    }
	public bool UseCosine =true;
	public bool UseModifiedCosine = false;
	/// <summary>
	/// Adds the larger of each step's two merge entries to that step's distance, and leaves steps
	/// that join two leaves unchanged; for example, a row {3, -2} adds 3.
	/// </summary>
	protected void updateDistances(double[] dist, int[][] mer)
	{
		for(int i=0;i<mer.Length;i++)
		{
			if((mer[i][0]<0 && mer[i][1]<0)) continue;
			if(mer[i][0]>mer[i][1]) dist[i] += mer[i][0];
			else dist[i] +=mer[i][1];
		}
	}
	/// <summary>
	/// Indexed by original column: the columns of the cluster now held at that index, or null once
	/// the cluster has been absorbed into a lower index.
	/// </summary>
	private int[][] newNodes = null;
	
	public HierarchyAnalysis(AbstractDistanceMeasure dm, string displayName,Matrix da,string idpostfix) {
		initAll(dm,displayName, da,idpostfix);
	}
	public HierarchyAnalysis(AbstractDistanceMeasure dm, string displayName,Matrix da) {
        initAll(dm, displayName,da, "");
    }
    public HierarchyAnalysis(AbstractDistanceMeasure dm, Matrix da)
    {
        initAll(dm, "Cluster scorer", da, "");
    }

    public HierarchyAnalysis(AbstractDistanceMeasure dm, Matrix da, string idpostfix)
    {
        initAll(dm, "Cluster scorer", da, idpostfix);
    }
	public void initAll(AbstractDistanceMeasure dm, string displayName,Matrix da,string idpostfix) {
		this.Id="CLUSTERHIERACHY"+idpostfix;
		this.DisplayName= displayName;
		// The worker thread is created here but not started, and doAnalysis is its entry point.
		this.AssociatedThread = new System.Threading.Thread(new System.Threading.ThreadStart(doAnalysis));
		this.AssociatedThread.Name="ClusterHScoreThread";
		this.data=da;
		this.distanceMeasure = dm;
		this.Details="Hierarchical analysis using "+distanceMeasure.ToString();
	}
	/// <summary>
	/// Progress is measured against the column count, but n columns take n-1 merges, so the final
	/// value stays one short of this maximum.
	/// </summary>
	public double getMaxProgression() {
            return data.NumberOfColumns;	
	}
	public double getMinProgression() {
		return 0;
	}
	
	public double getProgress() {
		return this.ProgressSoFar;
	}

	/// <summary>
	/// Raises progressHandler only when the whole-number percentage changes; with 300 columns,
	/// progress 3 and 4 both give 1%, so the second call is suppressed.
	/// </summary>
	public void progressed(object sender, EventArgs args) {
		if(progressHandler!=null) {
			int percent = (int)(ProgressSoFar*100.0/getMaxProgression());
			if(percent==oldProgressSoFar) return;
			progressHandler(this,EventArgs.Empty);
			oldProgressSoFar = percent;
		}
	}
	
	public override void removeEvents() {
		base.removeEvents();
		this.progressHandler=null;
	}
    public double eucMatch(int[] mData, int[] pData)
    {
        return distanceMeasure.getDistance( mData, pData);
    }


    /// <summary>
    /// doAnalysis and mergeDistances call this, passing the two clusters' column lists to the
    /// distance measure.
    /// </summary>
    public double findMatch(int[] modelData, int[] probData)
    {
        return distanceMeasure.getDistance(modelData, probData);
    }
    /// <summary>
    /// For each pair of consecutive rows, averages the absolute difference between the row-to-row
    /// changes of every (pData, mData) column pair, then sums these averages over all row steps.
    /// For example, one column going 1 to 3 and another going 2 to 5 give |2-3| = 1. With fewer
    /// than two rows the result is 0.
    /// </summary>
    public double gradientMatch(int[] mData,int[] pData)
	{
		double[,] values = ((PopulatedMatrix)this.data).InternalData;
		double count = (pData.Length*mData.Length);

		double sum=0;

		for(int j=0;j<values.GetLength(0)-1;j++) {
			double thisScore=0;
			int c2=0;
			for(int i=0;i<pData.Length;i++)
			{
				int gr1 =pData[i];
				for(int k=0;k<mData.Length;k++) { 
					c2++;
					int gr2 = mData[k];
					thisScore += Math.Abs((values[j+1,gr1]-values[j,gr1])-(values[j+1, gr2]-values[j, gr2]));
				}
			}
			// c2 ends up as the number of column pairs; an empty list makes it 0, and the division
			// gives NaN.
			sum+= thisScore/c2;
		}
		return sum;
	}

	/// <summary>
	/// Without UseModifiedCosine this falls through to gradientMatch. Otherwise each cluster is
	/// reduced to its mean row profile, and the cosine between the two profiles becomes the
	/// distance 2 - cos. That runs from 1 for parallel profiles to 3 for opposite ones.
	/// </summary>
	public double cosineMatch(int[] mData,int[] pData)
	{
		if(!UseModifiedCosine) return gradientMatch(mData,pData);
		
		double d1=0;
		
		double d2=0;
		
		double d3=0;

		// Zero centres and unit spreads leave the profiles unchanged, so this is a plain cosine,
		// not a centred one.
		double spread1 = 1.0;
		double spread2 = 1.0;
		double c1b =0;
		double c2b =0;
		
		double[] mArr = new double[ data.NumberOfRows];
		
		int j=0;
		for(;j<mData.Length;j++) {
			for(int i=0;i< data.NumberOfRows;i++) mArr[i] +=data[i][mData[j]];
		}
		
		for(j=0;j<mArr.Length;j++) mArr[j] = mArr[j]/	mData.Length;
		
		double[] pArr = new double[data.NumberOfRows];
		for(j=0;j<pData.Length;j++) {
			for(int i=0;i<data.NumberOfRows;i++) pArr[i] +=data[i][pData[j]];
		}
		
		for(int i=0;i<pArr.Length;i++) pArr[i] = pArr[i]/	pData.Length;
		
		for(j=0;j<mArr.Length;j++) {
			double pt = (mArr[j]-c1b)/spread1;
			double mt = (pArr[j]-c2b)/spread2;
			d1 += Math.Pow(pt,2);
			d2 += Math.Pow(mt,2);
			d3 += pt*mt;
		}
		
		d1 = Math.Sqrt(d1);
		d2 = Math.Sqrt(d2);
		
		
		// An all-zero profile makes both the numerator and the denominator 0, so the result is
		// NaN.
		double d = (d3)/(d1*d2);

		d=-d;
		d+=2;
		
		return d;

	}
	public void doAnalysis()
	{
		try {
			
			// A run aborted before it starts returns without assigning any result field.
			if(this.currentState == States.Aborted) {
				return;
			}
			
			ArrayList alist = new ArrayList();
			
			// n columns give n-1 rows, and row r has n-1-r cells; for example, 4 columns give rows
			// of 3, 2 and 1 cells. Marker bits follow the same flat order.
			double[][] distance = new double[data.NumberOfColumns-1][];

            double[,] tdata = ((PopulatedMatrix)data).InternalData;
			
			newNodes = new int[this.data.NumberOfColumns][];
			
			marker = new BoolMarker(this.data.NumberOfColumns);
			
			double minScore = 1;
			
			int minR=-1;
			int minC=-1 ;
			
			this.addMessage("Starting hierarchy analysis");
            // Here the flags only choose the logged description; the distances themselves come
            // from distanceMeasure through findMatch.
            if(UseCosine && UseModifiedCosine)
            this.addMessage("Proportional cosine distance");
            else if (UseCosine)
                this.addMessage("Cosine distance");
            else
                this.addMessage("Manhattan distance");
		
		
			for(int i=0;i<this.data.NumberOfColumns;i++) {
				newNodes[i] = new int[]{i};
			}


			for(int r=0;r<distance.Length;r++)
			{
				distance[r] = new double[distance.Length-r];

				 	ArrayList tempSwapRow = new ArrayList();
				
				for(int c =0;c<distance[r].Length;c++) {
					int ri = r;
					int ci = c+r+1;
					
					distance[r][c] = findMatch(newNodes[ri] , newNodes[ci]);
					
					if(distance[r][c] < minScore){ 
						minScore = distance[r][c] ;
						minR=r;
						minC=c;
					}
					
				}


                

			}
			
			int k = 0;
			ArrayList smin = new ArrayList ();
			ArrayList smerged = new ArrayList();
			// n columns need n-1 merges to end with one cluster.
			while(k<data.NumberOfColumns-1) {
				k++;
				
				//get the pair with the smallest distance
				int[] minCell = getMinRows(distance);
				
					//this prints some info
				this.addMessage(""+k +"\t"
				                +minCell[0] +"\t"
				                +minCell[1] +"\t"
				                +distance[minCell[0]][minCell[1]-minCell[0] -1]
					);
				
				// Abort is checked after each merge is counted, so an aborted run does not assign
				// merged, heights or order and does not change state.
				ProgressSoFar++;
				
				//if the analysis has been aborted
				if(this.currentState == States.Aborted) {
					return;
				}
				
				//Notify any delegates which may be listening of the progress.
				if(progressHandler!=null) progressHandler(this,EventArgs.Empty);
								
				//Keep record of the all the minimum scores in the nodes
				smin.Add(distance[minCell[0]][minCell[1]-minCell[0] -1]);
				//And make a record of the pairs that merge to form new cluster.
				smerged.Add(new int[]{minCell[0],minCell[1]});
				
				//blank the merged value and recalculate distances
				distance = mergeDistances(distance,minCell[0],minCell[1]);
				
				
			}
			
			
			//next lets figure out which nodes are the leafs
			IDictionary foundNodes = new Hashtable();
			
			// A column index seen for the first time is a leaf and is stored as -k-1. An index
			// seen before becomes the 1-based number of the step foundNodes holds for it, and it
			// is then re-pointed to the current step. This works because a merged cluster stays at
			// its lower index. For example, 3 columns merging (0,2) and then (0,1) give {-1,-3}
			// and {1,-2}.
			this.merged = new int[smerged.Count][];
			
			for(int z=0;z<smerged.Count;z++) {
				this.merged[z] = (int[])smerged[z];
				
				if(foundNodes.Contains(this.merged[z][0])) {
					int n = this.merged[z][0];
					this.merged[z][0] = (int)foundNodes[n];
					foundNodes.Remove(n);
					foundNodes.Add(n,z);
					this.merged[z][0] = this.merged[z][0]+1;
				}else{
					foundNodes.Add(this.merged[z][0],z);
					this.merged[z][0] = -this.merged[z][0]-1;
				}
				
				if(foundNodes.Contains(this.merged[z][1])) {
					int n = this.merged[z][1];
					this.merged[z][1] = (int)foundNodes[n];
					foundNodes.Remove(n);
					foundNodes.Add(n,z);
					this.merged[z][1] = this.merged[z][1]+1;
				}else{
					foundNodes.Add(this.merged[z][1],z);
					this.merged[z][1] = -this.merged[z][1]-1;
				}
				
				
			}

			
			this.heights = new double[smin.Count];
			
			// Array.Copy unboxes the stored doubles into the typed array.
			Array.Copy(smin.ToArray(),0,this.heights,0,this.heights.Length);
			
			ArrayList orderList = new ArrayList();
			
			// Starts from the last merge, which is the root.
			this.generateOrder(orderList,this.merged,this.merged.Length-1);
				
			this.order = new int[orderList.Count];
			
			Array.Copy(orderList.ToArray(),0,this.order,0,this.order.Length);
			
			//free memory
			this.newNodes =null;
			
			//notify that we have finished analysis.
			addMessage("Analysis Complete");
			ChangeState(States.Stopped);
		} catch (Exception e) {
            Console.WriteLine(e.StackTrace);
			// Exceptions from an aborted run end quietly; any other failure is logged and moves
			// the process to Failed.
			if(this.currentState == States.Aborted) {
				return;
			}
			addMessage("Failed as: " +e);
			this.ChangeState(States.Failed);
		}
		
	}
	public class DistanceMeasure {
		public ArrayList items = new ArrayList();
		
	}
	
	/// <summary>
	/// Walks the merge tree depth-first, left entry before right, passing each entry minus one. A
	/// step number s becomes row s-1. A leaf -k-1 becomes -k-2 and is emitted as k+1. For
	/// {-1,-3},{1,-2} this yields 1, 3, 2.
	/// </summary>
	public void generateOrder(ArrayList orderList,int[][] merged,int node) {
		
		if(node <0) {
			orderList.Add(-node-1);
		}else{
			generateOrder(orderList,merged,merged[node][0]-1);
			generateOrder(orderList,merged,merged[node][1]-1);
		}
		
	}
	
	
	private class IntWrapper {
		public int count=0;
	}
	
	/// <summary>
	/// Builds a new triangular array without cluster rowNo. Later rows are reused as they are,
	/// because none of their cells involve rowNo. Earlier rows are copied without their cell at
	/// rowNo-i-1. The last column has no row, so for it the length guard drops the final row
	/// instead; for example, 4 columns and rowNo 3 leave rows of 2 and 1 cells.
	/// </summary>
	public double[][] removeRowFromDistance(double[][] distances,int rowNo) {
		
		double[][]  rtr = new double[distances.Length-1][];
		
		int tc =0;
		for(int i=0;i<distances.Length;i++) {
			if(i==rowNo) continue;
			if(tc==rtr.Length) continue;
			if(i>rowNo) {
				rtr[tc] = distances[i];
			}else{
				
				rtr[tc]= new double[distances[i].Length-1];
				int tc2=0;
				for(int j=0;j<distances[i].Length;j++){
					if(j== rowNo-i-1) continue;
					rtr[tc][tc2] = distances[i][j];
					tc2++;
				}
			}
			
			tc++;
		}
		return rtr;
	}
	/// <summary>
	/// Selects the same cells as removeRowFromDistance, but writes -1 into them in place. tc
	/// reaches Length-1 only when rowNo is past the last row. In that case the final row, which
	/// holds only the pair of the last two columns, is blanked.
	/// </summary>
	public double[][] blankRowFromDistance(double[][] distances, int rowNo) {
		
		int tc =0;
		for(int i=0;i<distances.Length;i++) {
			if(i==rowNo) {
				for(int x=0;x<distances[i].Length;x++) distances[i][x] = -1;
			}else if(tc==distances.Length-1) {
				for(int x=0;x<distances[i].Length;x++) distances[i][x] = -1;
			}else{
				if(i>rowNo) {
					
				}else{

					distances[i][rowNo-i-1] =-1;
					
				}
				tc++;
			}

			
		}
		return distances;
	}
	
	/// <summary>
	/// Merges cluster r2 into r1, where getMinRows gives r1 &lt; r2. Every pair involving r2 is
	/// marked, r2's columns are appended to r1's list, and only unmarked cells pairing r1 with a
	/// live cluster are recomputed in place.
	/// </summary>
	public double[][] mergeDistances(double[][] distances, int r1,int r2) {
		double[][] rtr = distances;
		for(int i=0;i<this.data.NumberOfColumns;i++) {
			if(r2==i) continue;
			this.marker.setValue(true,r2,i);
		}
		int[] old1 = this.newNodes[r1];
		int[] old2 = this.newNodes[r2];
		
		int[] newone = new int[old1.Length+old2.Length];
		Array.Copy(old1,0,newone,0,old1.Length);
		Array.Copy(old2,0,newone,old1.Length,old2.Length);
		this.newNodes[r1]= newone;
		old1 = newone;
		this.newNodes[r2] = null;
		distances = rtr;
		
		// ctr tracks the flat index of each row's first cell, which matches BoolMarker's rowIndex.
		int ctr=0;
		for(int i=0;i<distances.Length;i++) {
			int index = ctr;
			ctr+=distances[i].Length;
			if(i!=r1) {
				int s=1;
				for(int j=0;j<distances[i].Length;j++) {
					// A row above r1 holds one cell for r1, at j = r1-i-1. A row below r1 has
					// none, so its loop ends without a match.
					if(j == (r1-i)-s) {
					
						// Every pair with an absorbed cluster was marked when it merged, so this
						// check also keeps its null list away from findMatch.
						if(!this.marker.getValue(index)) {
							distances[i][j] = this.findMatch(old1,this.newNodes[i]);
						}
						break;
						
					}
					 index++;
				}
				
			}else{
				int s=1;
				for(int j=0;j<distances[i].Length;j++) {
					// In r1's own row, cell j pairs r1 with cluster r1+j+1.
					if(!this.marker.getValue(index)) rtr[i][j] = this.findMatch(old1,this.newNodes[j+i+s]);
					index++;
				}
				
			}
				
			
		}
		return rtr;
	}
	
	/// <summary>
	/// Returns the row and the real column (j+i+1) of the smallest unmarked cell, keeping the first
	/// one on ties. -1 means nothing has been found yet. If every cell is marked, the result is
	/// {-1, -1}.
	/// </summary>
	public int[] getMinRows(double[][] distance) {
		
		double minVal=-1;
		int minVR =-1;
		int minVC=-1;
		
		int index=0;
		
		for(int i=0;i<distance.Length;i++) {
			for(int j=0;j<distance[i].Length;j++) {
				
				
				double d = distance[i][j];
				
				if(!marker.getValue(index)) {
					if((minVal==-1 || d < minVal)) {
						minVal = d;
						minVR = i;
						minVC = j+i+1;
					}
				}
				index++;
			}
		}
		return new int[]{minVR,minVC};
	}
	public double getDistance(int i, int j, double[][] distance) {
		if(i>j) return distance[i][j];
		return distance[j][i];
	}
	
	/// <summary>
	/// Holds one bit per unordered column pair, in the distance array's upper-triangle order;
	/// rowIndex[r] is the flat index of pair (r, r+1). For 4 columns, rowIndex is {0, 3, 5}, and
	/// pair (1,3) maps to 3+3-1-1 = 4.
	/// </summary>
	public class BoolMarker{
		protected BitArray barray;
		protected int[] rowIndex;
		
		public BoolMarker(int cc){
			int count =0;
			this.rowIndex = new int[cc-1];
			for(int i=0;i<cc-1;i++) {
				rowIndex[i] = count;
				count+=cc-1-i;
			}
			this.barray = new BitArray(count,false);
		}

		/// <summary>
		/// Indexes at or past the end read as unmarked, and setValue ignores them.
		/// </summary>
		public bool getValue(int no) {
			if(no >= this.barray.Length)
				return false;
			return this.barray[no];
		}
		
		/// <summary>
		/// The indices are swapped so that the smaller one acts as the row.
		/// </summary>
		public bool getValue(int rc,int cc) {
			if(rc > cc) {
				int temp = rc;
				rc = cc;
				cc = temp;
			}
			int val = rowIndex[rc]+cc-rc-1;
			if(val>= this.barray.Length)
				return false;
			return this.barray[val];
		}
		public void setValue(bool val,int no){
			if(no >=this.barray.Length)
				return ;
			this.barray[no] = val;
		}
		
		public void setValue(bool val, int rc, int cc) {
			if(rc > cc) {
				int temp = rc;
				rc = cc;
				cc = temp;
			}
			int t=  rowIndex[rc]+cc-rc-1;

			if(t>= this.barray.Length)
				return ;
			this.barray[t]= val;
		}
		
	}
	/// <summary>
	/// Clusters the nine columns of a fixed 3x9 matrix with a Euclidean measure built on its
	/// transpose. It runs doAnalysis on the calling thread and shows the result in a Dendogram on a
	/// form.
	/// </summary>
	public static void aMain(string[] args) {

		
		int sets = 3;
		int totals = 9;
		
		Random rand = new Random(); 
		
		double[,] datam= new double[sets,totals];
		
		// The fixed assignments below overwrite every random value; this loop also prints one
		// newline per row.
		for(int x=0;x<datam.GetLength(0);x++) {
			
			for(int y=0;y<datam.GetLength(1);y++) {
				datam[x,y] = rand.NextDouble();
            }			
			Console.Write(System.Environment.NewLine);
		}
		
		datam[0,0] = 1;
		datam[0,1] = 5;
		datam[0,2] = 16;
		datam[0,3]=17;
		datam[0,4]=17;
		datam[0,5]=15;
		datam[0,6]=2;
		datam[0,7]=2;
		datam[0,8]=12;
		
		datam[1,0] = 33;
		datam[1,1] = 4;
		datam[1,2] = 5;
		datam[1,3]=10;
		datam[1,4]=11;
		datam[1,5]=14;
		datam[1,6]=2;
		datam[1,7]=2;
		datam[1,8]=12;
		datam[2,0] = 3;
		datam[2,1] = 2;
		datam[2,2] = 14;
		datam[2,3]=10;
		datam[2,4]=10;
		datam[2,5]=15;
		datam[2,6]=2;
		datam[2,7]=2;
		datam[2,8]=12;
		
		
		Matrix da = new PopulatedMatrix(datam,sets,totals);
		
		
		HierarchyAnalysis ha = new HierarchyAnalysis(
			new EucledianDistanceMeasure(
			new MatrixTranspose().transform(da)),
			da);
		
		
		ha.UseCosine = true;
		ha.UseModifiedCosine = false;
		
		ha.doAnalysis();
		
		string[] names = new string[totals];
		for(int i=0;i<names.Length;i++)
			names[i]="title "+i;
		
		
		System.Windows.Forms.Form form1= new System.Windows.Forms.Form();
		
		com.elvanex.widget.Dendogram dendo_ = new com.elvanex.widget.Dendogram();

		dendo_.xoffset=10;
		dendo_.labelOffset = 50;
		dendo_.Order = ha.order;
		
		dendo_.Anchor=  System.Windows.Forms.AnchorStyles.Top|
          System.Windows.Forms.AnchorStyles.Bottom|
          System.Windows.Forms.AnchorStyles.Left|
          System.Windows.Forms.AnchorStyles.Right;
		
		dendo_.Distance = new System.Single[ha.heights.Length];
		
		for(int i=0;i<ha.heights.Length;i++) dendo_.Distance[i] = (float)ha.heights[i];
		
		dendo_.Merge = ha.merged;
		
		System.Windows.Forms.Panel newPanel = new System.Windows.Forms.Panel();
		
		newPanel.Controls.Add(dendo_);
		
		newPanel.Anchor=  System.Windows.Forms.AnchorStyles.Top|
          System.Windows.Forms.AnchorStyles.Bottom|
          System.Windows.Forms.AnchorStyles.Left|
          System.Windows.Forms.AnchorStyles.Right;
		
		form1.Controls.Add(newPanel);

		System.Windows.Forms.Application.Run(form1);
		
		
	}
	
}
}
