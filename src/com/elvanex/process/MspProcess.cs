/*
 * Clusters the rows of a matrix by building a neighbour graph and cutting it into groups.
 * doAnalysis runs on the associated thread: it transposes the input and hands it to the
 * IGraphCreator, which supplies a connection table (neighbour indices per node, with -1 marking a
 * removed edge) and edge distances. segmentGraph thins each node's edges toward its five nearest
 * neighbours. It then repeatedly cuts the longest above-threshold edges inside large connected
 * components, lowering the threshold until enough balanced components exist, and finally folds
 * undersized groups into their nearest neighbour. getClusters instead passes each large component,
 * as offset and weight arrays, to DGraph.PartitionGraph, and generateSelections turns per-node
 * label arrays into Selection groups.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using com.seqexpress.stats.metis;
using com.elvanex.model;
using com.elvanex.stats; 


namespace com.elvanex.process
{
	/// <summary>
	/// Summary description for MspProcess.
	/// </summary>

	
	public class MspProcess : ProcessState , IGraphCluster  {
		
		/// <summary>
		/// Holds a tie count (Wrapped) and the averaged rank computed from it (DoubleWrapped) for
		/// each distinct distance in convertByInvRanking.
		/// </summary>
		protected class IntWrapper{
			public int Wrapped;
			public double DoubleWrapped;
			public IntWrapper(int i){
				this.Wrapped=i;
				

			}

		}

		/// <summary>
		/// Matrix given to the constructor; doAnalysis transposes it into mdata.
		/// </summary>
		Matrix inputMatrix;

		/// <summary>
		/// Divisor for the part size in getClusters; -1 means each part targets one fiftieth of the
		/// component, with a floor of 2.
		/// </summary>
		public int NoPartitions = -1;
		/// <summary>
		/// Transposed input; generateSelections sizes every Selection by its row count, so
		/// doAnalysis must have run first.
		/// </summary>
		protected Matrix mdata;


		/// <summary>
		/// segmentGraph keeps lowering its cut threshold while there are fewer than this many
		/// components.
		/// </summary>
		public int MINIMUMCLUSTERS = 2;
		/// <summary>
		/// Components smaller than this are never split, and after segmentation they are merged
		/// into a neighbouring group.
		/// </summary>
		public int MINIMUMCLUSTERSIZE=15;
	    protected int[] Clusters ;
		/// <summary>
		/// One array of Selections per label array passed to generateSelections; getResults returns
		/// it as is.
		/// </summary>
		public Selection[][] Selections ;
		/// <summary>
		/// Supplies the connection table and pairwise distances; getClusters sets it to null when
		/// it finishes.
		/// </summary>
		public IGraphCreator GraphCreator;

		public void setGraphCreator(IGraphCreator igc){
			this.GraphCreator=igc;

		}

		public string getDetails(){
			return "MSP graph partitioned with "+NoPartitions + " using min edge cut" ;

		}

		public Selection[][] getResults(){
			return this.Selections;

		}


		/// <summary>
		/// The thread is only created and named here; doAnalysis runs when it is started.
		/// </summary>
		public MspProcess(Matrix mm){
			inputMatrix=mm;
			Id="MSPPARTITION" ;
			DisplayName="MSP analysis";
			this.AssociatedThread =  new Thread(new ThreadStart(this.doAnalysis));
			this.AssociatedThread.Name="MspThread";
		
		}

		/// <summary>
		/// Entry point of AssociatedThread. GraphCreator must be set through setGraphCreator first;
		/// a null one throws inside the try, so the process is marked Failed and an
		/// ArgumentException is rethrown.
		/// </summary>
		public void doAnalysis(){

			try{

				// Abort is checked between stages so a cancelled run stops without doing further
				// work.
				if (currentState==States.Aborted) return ;
				addMessage("Starting MSP clustering");

				this.mdata=new MatrixTranspose().transform(this.inputMatrix);

				addMessage("Data preparation complete");
				if (currentState==States.Aborted) return ;

				addMessage("Discovering graph");

				
				this.GraphCreator.setData(this.mdata);
				this.GraphCreator.doAnalysis();
				addMessage("Discovered graph");
				if (currentState==States.Aborted) return ;
				ChangeState(States.Stopped);


			}

			catch(Exception e)
			{
				// An abort of a process already in the Aborted state exits quietly; the runtime
				// still re-raises ThreadAbortException when the catch block ends.
				if (e is ThreadAbortException)
				{
					if (currentState==States.Aborted) return ;
				}

				addMessage("Internal error "+e);
				ChangeState(States.Failed);
				throw new ArgumentException("Error in calculating eucledian clusters: "+e,"prob");
			}


		}

		/// <summary>
		/// Works on a copy of the connection table, so pruning and cutting write -1 into the copy
		/// only; the untouched original is passed as the template used for merging.
		/// </summary>
		protected Selection[] getClusters2(){
			int[][] connections = this.GraphCreator.getConnectionTable();
			
			int[][] nconns = new int[connections.Length][];
			for (int i=0;i<nconns.Length;i++){
				nconns[i] = new int[connections[i].Length];
				Array.Copy(connections[i], nconns[i], nconns[i].Length);
			}
			int noGraphs = this.getNumberOfGraphs(nconns);
			Selection[] sss = this.segmentGraph(nconns,connections);

			return sss;
			
		}

		/// <summary>
		/// A node is a singleton only when its neighbour list is empty; lists whose entries have
		/// all become -1 still count as non-singletons.
		/// </summary>
		protected bool[] getSingletons(int[][] nconns){
			bool[] ret = new bool[nconns.Length];
			for (int i=0;i<nconns.Length;i++)
				if (nconns[i].Length==0) ret[i]=true;
			return ret;
			
		}
	protected Selection[] segmentGraph(int[][] nconns,int[][] template){
			

			// distances[i][j] is the length of edge nconns[i][j], so both arrays share one shape;
			// the distance of an edge marked -1 is ignored.
			double[][] distances = new double[nconns.Length][];
			double total=0;
			int totalConns = 0;
			for (int i=0;i<nconns.Length;i++){
				distances[i] = new double[nconns[i].Length];
				for (int j=0;j<distances[i].Length;j++){
					distances[i][j] = this.GraphCreator.getDistance(i,nconns[i][j]);
					total+=distances[i][j];
					totalConns++;

				}
			}
			// Pruning runs after the distances are read, so removed edges keep their stored
			// lengths.
			initalPrune(nconns,distances);
			// This array also serves as splitSelection's ignore list, so nodes marked there stay
			// skipped in every later pass.
			bool[] singletons = this.getSingletons(nconns);
			int noNodes =0;
			for (int i=0;i<singletons.Length;i++){
				if (!singletons[i]) noNodes++;
			}
			double averageConnectionLength = total;
			averageConnectionLength /= totalConns;
			double cutLength = 0;

			totalConns=0;
			for (int i=0;i<distances.Length;i++){
				for (int j=0;j<distances[i].Length;j++){
					if (distances[i][j] >averageConnectionLength) {
						cutLength += System.Math.Abs(averageConnectionLength-distances[i][j]);
						totalConns++;

					}
				}
			}
			cutLength /= totalConns;
			// A component's cut threshold is its average edge length plus scale times its mean
			// excess; a smaller scale lets shorter edges qualify for cutting.
			double scale=0.9;
			bool iterate = true;
			// Each pass tries to split every large component. When nothing splits, scale is
			// multiplied by 0.8 if there are too few components or one holds more than a third of
			// the non-singleton nodes. Example: 0.9, 0.72, 0.576 … 0.1208, then 0.0966 falls below
			// 0.1 and becomes 0, allowing one final pass with the threshold equal to the average
			// before the loop stops.
			while (iterate){
				iterate=false;
				Selection[] allSelections = this.calculateNumberOfGraphs(nconns);
				for (int i=0;i<allSelections.Length;i++){
					if (allSelections[i].NoSelected<this.MINIMUMCLUSTERSIZE){ 
						continue;
					}
					// Each component's own average and mean excess replace the global values
					// before it is split.
					averageConnectionLength = this.getAverage(allSelections[i],distances,nconns);
					cutLength = this.getStdErr(allSelections[i],distances,nconns,averageConnectionLength);

					bool split = this.splitSelection(allSelections[i],singletons,nconns,distances, (float)scale,averageConnectionLength,cutLength);
					if (split) iterate=true;
				}
				if (!iterate){
					if (scale==0) break;
					allSelections = this.calculateNumberOfGraphs(nconns);
					if (allSelections.Length< this.MINIMUMCLUSTERS ){

								scale*=0.8;
								iterate=true;

					}
					else{
						
					
						for (int i=0;i<allSelections.Length;i++){

							// Example: with 90 non-singleton nodes, a component of 31 exceeds 30
							// and forces another pass at a lower threshold.
							if ((float)allSelections[i].NoSelected >((float)noNodes/(float)3)){
								
								scale*=0.8;
								iterate=true;
								break;
							}
						}
					}
					if (scale<0.1 ) scale=0;
				}

			}

			// One-node components are dropped, then each group under MINIMUMCLUSTERSIZE is merged
			// using the unpruned template edges; the fresh ignore array starts with nothing
			// ignored.
			Selection[] cg = this.mergeSelections(stripSingletons(calculateNumberOfGraphs(nconns)),template,distances,new bool[nconns.Length]);

			return cg;


		}

		/// <summary>
		/// Keeps selections with more than one member, in their original order.
		/// </summary>
		protected Selection[] stripSingletons(Selection[] ss){
			ArrayList adelne = new ArrayList();
			for (int i=0;i<ss.Length;i++){
				if (ss[i].NoSelected>1)
					adelne.Add(ss[i]);

			}
			Selection[] ret = new Selection[adelne.Count];
			Array.Copy(adelne.ToArray(),ret,ret.Length);
			return ret;

		}

		/// <summary>
		/// Thins the neighbour lists toward the five nearest. For a node with more than five
		/// entries, the five shortest live edges stay. Each longer edge is removed in both
		/// directions only when the far node still has at least five live edges, more than ten
		/// entries in total, and an entry pointing back to this node.
		/// </summary>
		protected void initalPrune(int[][] nconns, double[][] distances){
			int noNN = 5;
			for (int i=0;i<nconns.Length;i++){
				if (nconns[i].Length>noNN){
					double[] distanceArray = new double[distances[i].Length];
						int[] intArray = new int[distances[i].Length];
					for (int testvar=0;testvar<distanceArray.Length;testvar++){
						intArray[testvar]=testvar;
						distanceArray[testvar] = distances[i][testvar];
					}

					// Sorting the distances with their positions as companion items yields
					// neighbour positions in order of increasing distance.
					Array.Sort(distanceArray,intArray);
					

					int done = 0;
					for (int j=0;j<intArray.Length;j++){

						int conn = nconns[i][intArray[j]];
						// Entries already cut, either here or during the far node's own turn, are
						// skipped without counting toward the five.
						if (conn==-1) continue;
						if (done < noNN) done++;
						else{
							int count = 0;
							
							for (int testvar=0;testvar<(nconns[conn]).Length;testvar++)
								if (nconns[conn][testvar]!=-1 ) count++;
							if (count < noNN) continue;//duplicate cut of nodes with now less than
							//noNN
							int killIndex=-1;


							// Far nodes with ten or fewer entries never lose edges here; the cut
							// is made only when the far node lists this node, so both directions
							// stay consistent.
							if (nconns[conn].Length > 10){	// see if original connection exists
								for (int testvar=0;testvar<nconns[conn].Length;testvar++){
									if (nconns[conn][testvar]==i){
										killIndex = testvar;
										break;

									}

								}
								if (killIndex==-1) continue;
								nconns[conn][killIndex]=-1;
								nconns[i][intArray[j]]=-1;
							
							}




						}
							
						
					}
				}

			}
		}

		
		/// <summary>
		/// Repeatedly cuts the longest qualifying edge in the selection until the graph splits,
		/// then recurses into each resulting piece of at least MINIMUMCLUSTERSIZE nodes. Returns
		/// true if any edge was removed; nconns and ignoreNode are modified in place and shared
		/// with the caller.
		/// </summary>
		protected bool splitSelection(Selection sel, bool[] ignoreNode, int[][] nconns, double[][] distances, float scaleFactor, double average, double stderr){
			bool didSomething = false;
			if (sel.NoSelected<this.MINIMUMCLUSTERSIZE) {
				return false;
			}
			bool loopNow=true;
			while (loopNow){
				loopNow=false;
				int bestPoint=-1;
				int bestConnection = -1;
				// Only edges longer than average plus scaleFactor times stderr are candidates, and
				// globalDistance then rises to track the longest candidate found. Example: average
				// 2.0, stderr 1.0 and scale 0.9 give a threshold of 2.9.
				double globalDistance = average+(stderr*scaleFactor);
				double minDistance = globalDistance;

				for (int i=0;i<sel.Length;i++){
					if (sel[i]==false) continue;
					if (ignoreNode[i]) continue;
					int[] conns = nconns[i]; 
					int toConns=0; //how many edges lead to "big" nodes
					bool[] bigConn = new bool[conns.Length];
					// A neighbour counts as big when it has more than one live edge; the inner
					// count stops once it reaches two.
					for (int kk=0;kk<conns.Length;kk++){
						if (conns[kk]==-1) continue;
						int dubconns = 0;
						for (int j=0;j<nconns[conns[kk]].Length;j++){
							if (nconns[conns[kk]][j]!=-1){
								dubconns++;
								if (dubconns >1) break;
							}


						}
						if (dubconns >1){ 
							toConns++;
							bigConn[kk]=true;
						}
					}
					// Only nodes with at least two big neighbours may lose an edge, and only an
					// edge to a big neighbour, so neither end of a cut edge is left without a live
					// edge.
					if (toConns>1){

					

						for (int kk=0;kk<conns.Length;kk++){
							if (!bigConn[kk]) continue;
							if ((conns[kk]!=-1 ) && (distances[i][kk] >minDistance ) ){
								double dd = distances[i][kk];
								if (dd >globalDistance){

									bestConnection = kk;
									bestPoint = i;
									globalDistance=dd;
								}
							}

						}
					}
					else{

						//if we get here means that this point and any points immediately connected to it cannot
						//be 'best points' for any graph cutting
						ignoreNode[i]=true;

					}
				}

				
				// The chosen edge is removed from both endpoints' lists, which requires the far
				// node to list bestPoint back.
				if (bestPoint!=-1){
					didSomething=true;

					int conn = nconns[bestPoint][bestConnection];
					nconns[bestPoint][bestConnection] = -1;
					int bestNode=-1; //set the connection to bestPoint to -1
					for (int i=0;i<nconns[conn].Length;i++){
						if (nconns[conn][i]==bestPoint) { 
							bestNode=i;
							break;

						}
					}

					nconns[conn][bestNode]=-1;

					bool[] visited = new bool[nconns.Length];  //only connection we need to recheck is the best connection

					// If a path still joins the two endpoints, the component has not split, so the
					// loop searches again for the next longest edge.
					if (this.areConnected(bestPoint,conn,nconns,visited)){
						//means  that the selection has just be split by removing the min spanning tree, so just do it again
						loopNow=true;
						continue;
					}
											
					// Once the endpoints are disconnected, the selection's members are regrouped
					// into the components now present.
					Selection[] newSels = this.getSelectionsFromGraph(sel,nconns);


					for (int i=0;i<newSels.Length;i++){
						
						if (newSels[i].NoSelected<this.MINIMUMCLUSTERSIZE){
					
						} 
						else{
							double newAverage = this.getAverage(newSels[i],distances,nconns);
							// Each piece's threshold centres on its own average, while its spread
							// is measured above the parent's average.
							double newStdErr = this.getStdErr(newSels[i],distances,nconns,average);
							this.splitSelection(newSels[i],ignoreNode,nconns,distances,scaleFactor,newAverage,newStdErr);

						}
					}

					
				}

			}
			// After a split and its recursion the loop ends, because loopNow is set only when a
			// cut leaves the graph connected.
			return didSomething;

		}


		/// <summary>
		/// Flood-fills from each selected node not yet reached, producing one Selection per
		/// component over live edges. Reached nodes outside sel are included in that component's
		/// mask.
		/// </summary>
		public Selection[] getSelectionsFromGraph(Selection sel , int[][] connections){
			bool[] visited = new bool[connections.Length];
			ArrayList adelne = new ArrayList();
			int selectionCount=0;
			
			for (int i=0;i<sel.Length;i++){
					if (sel[i]){
						int point =-1;
						
						if (!visited[i]) point = i;
						
						if (point==-1) continue;
						selectionCount++;
						
					

						visited[point] = true;
				
					
				
						bool[] sels = new bool[connections.Length];
						sels[point]=true;
						adelne.Add(sels);

						this.navigateGraph(connections,point,visited,sels);
						
						
					}
				
					
					
					
				
			}
			Selection[] selectionReturn = new Selection[adelne.Count];
			for (int i=0;i<selectionReturn.Length;i++){
				bool[] scau = (bool[]) adelne[i];
				selectionReturn[i] = new Selection(scau);
			}
			return selectionReturn;
		}

		/// <summary>
		/// Depth-first search over live edges that returns true as soon as to appears in the list
		/// of any node reachable from from. visited must be fresh for each query, since starting on
		/// an already visited node returns false.
		/// </summary>
		public bool areConnected(int from , int to , int[][] nconns, bool[] visited){
			if (visited[from]) return false;
			visited[from]=true;
			for (int i=0;i<nconns[from].Length;i++){

				if (nconns[from][i]==-1) continue;
				
				if (nconns[from][i]==to) return true;
				if (this.areConnected(nconns[from][i],to,nconns,visited)) return true;
			}
			return false;
		}

		/// <summary>
		/// Mean amount by which the live edges of selected nodes exceed average. Example: average
		/// 2.0 with longer edges of 3.0 and 5.0 gives (1.0 + 3.0) / 2 = 2.0. If no edge exceeds
		/// average, 0.0/0 gives NaN; every comparison in splitSelection against a NaN threshold is
		/// then false, so nothing is cut.
		/// </summary>
		protected double getStdErr(Selection sel, double[][] distances, int[][] nconns,double average){
			
			int totalconns=0;
			double cutLength = 0;
			for (int i=0;i<sel.Length;i++){
				if (sel[i]){
					for (int j=0;j<distances[i].Length;j++){
						if (distances[i][j]>average){
							if (nconns[i][j]!=-1){
								
								cutLength += System.Math.Abs(average-distances[i][j]);
								totalconns++;


							}

						}

					}
				
				
				}
			}
			cutLength /= totalconns;
      return cutLength;
			
		}

		/// <summary>
		/// Mean length of live edges leaving selected nodes; an edge between two selected nodes is
		/// counted once from each end that lists it.
		/// </summary>
		protected double getAverage(Selection sel, double[][] distances, int[][] nconns){
			int totalConns=0;
			double averageConnectionLength = 0;
			for (int i=0;i<sel.Length;i++){
				if (sel[i]){
					for (int j=0;j<distances[i].Length;j++){
						if (nconns[i][j]!=-1){
							averageConnectionLength += distances[i][j];
							totalConns++;
						}

					}
				
				
				}
			}
			averageConnectionLength /= totalConns;
			return averageConnectionLength;

		}

		/// <summary>
		/// Recursively merges the smallest group under MINIMUMCLUSTERSIZE that still has a
		/// non-ignored member into the group holding its nearest outside neighbour. Each call
		/// either removes one selection or marks the group's members ignored, so the recursion ends
		/// when no such group remains, returning the array as it then stands.
		/// </summary>
		protected Selection[] mergeSelections(Selection[] sels,int[][] nconns,double[][] distances,bool[] ignore){
			int minSelected = int.MaxValue;
			int index=-1;
			for (int i=0;i<sels.Length;i++){
				
				if ((sels[i].NoSelected<this.MINIMUMCLUSTERSIZE)&&( sels[i].NoSelected < minSelected)){

					
					if (nconns[i].Length <=0) continue;
					bool found=false;

					for (int hh=0;hh<sels[i].Length;hh++){
						if (sels[i][hh] ){
							if (!ignore[hh]){
								found=true;
								break;
							}
						}
					}
					if (found) {
						minSelected=sels[i].NoSelected;
						index=i;
					}
				}
			}
			if (index==-1) return sels;
			
			//found. Foreach non ignored member without a connection, put it into ignore list
			int testCon=-1;
			double testDistance=double.MaxValue;
			Hashtable testedList = new Hashtable();
			// The Hashtable serves as a set of the group's member indices.
			for (int i=0;i<sels[index].Length;i++){
				if (sels[index][i]){
					testedList.Add(i,null);

				}
				
			}
			// Example: members {3, 4} with edges 3 to 7 of length 0.4 and 4 to 9 of length 0.2
			// pick node 9 as the merge target.
			foreach (int testPoint in testedList.Keys) {
			
				
				int[] conns = nconns[(int)testPoint];
				
				for (int i=0;i<conns.Length;i++){
					if (!testedList.ContainsKey(conns[i])){ 
						if (testDistance>distances[(int)testPoint][i]){
							testDistance=distances[(int)testPoint][i];
							testCon = conns[i];
						}
					}
				}
				
			}
			if (testCon!=-1){
				
				//just which selection to merge with
				Selection toMerge = null;

				// The first selection containing the neighbour absorbs the group. If the neighbour
				// is in none, for instance because it was a stripped one-node component, toMerge
				// stays null and the group is ignored below.
				for (int i=0;i<sels.Length;i++){
					if (sels[i][testCon]) {
						toMerge = sels[i];
						break;
					
					}
				}

				if (toMerge!=null){
					for (int i=0;i<sels[index].Length;i++){
						if (sels[index][i]) toMerge[i]=true;
					}

					// The merged group is dropped once its members are in the owning group.
					Selection[] newSels = new Selection[sels.Length-1];
					Array.Copy(sels,0,newSels,0,index);
					Array.Copy(sels,index+1,newSels,index,sels.Length-index-1);
					return this.mergeSelections(newSels,nconns,distances,ignore);
				}
	


			}

			//something was wrong with this selection , we cannot get any matches, so ignore and loop back
			foreach (int testPoint in  testedList.Keys){
				ignore[(int)testPoint]=true;
			}
			return this.mergeSelections(sels,nconns,distances,ignore);







		}

	
		/// <summary>
		/// Each allclusters[j] holds one label per node, with -1 for none; nodes sharing a label
		/// become one Selection sized to mdata's row count. The order of the groups follows
		/// Hashtable key enumeration, which is not sorted.
		/// </summary>
		protected void generateSelections(int[][] allclusters){
			
			this.Selections = new Selection[allclusters.Length][];


			for (int j=0;j<allclusters.Length;j++){
				Hashtable clusterselects = new Hashtable();
				int[] clusters = allclusters[j];
				
				
				for (int i =0; i<clusters.Length; i++){
					if (clusters[i]==-1 ) continue;
					if (!clusterselects.ContainsKey(clusters[i])) clusterselects.Add(clusters[i] , new Selection(this.mdata.NumberOfRows));
					((Selection)clusterselects[clusters[i]])[i]=true;
			
			
				}
				this.Selections[j] = new Selection[clusterselects.Keys.Count];
				int ii=0;
			
				foreach (int i in clusterselects.Keys){
					this.Selections[j][ii++] =(Selection) clusterselects[i];

			
				}
			}
		
			return ;
		}
		
		
		/// <summary>
		/// Counts connected components over live edges, each time seeding a new flood from the
		/// lowest unvisited node; isolated nodes count as one component each.
		/// </summary>
		protected int getNumberOfGraphs(int[][] connections){
			bool[] visited = new bool[connections.Length];
			ArrayList adelne = new ArrayList();
			int selectionCount=0;
			bool loopnow=true;
			while(loopnow){
			
				int point =-1;
				
				for (int i=0;i<visited.Length;i++){
					if (visited[i]==false){
						point = i;
						break;
					}
				}
				if (point==-1) {
					loopnow=false;
					continue;
				}
				selectionCount++;
				
			

				visited[point] = true;
				bool[] sels = new bool[connections.Length];
				sels[point]=true;
				
				this.navigateGraph(connections,point,visited);
				
			
		
			}
			return selectionCount;
		}


		/// <summary>
		/// Performs the same component search as getNumberOfGraphs but returns each component as a
		/// Selection, largest first. Array.Sort on the sizes, with the selections as items, sorts
		/// ascending, and Reverse then flips the order.
		/// </summary>
		protected Selection[] calculateNumberOfGraphs(int[][] connections){
			bool[] visited = new bool[connections.Length];
			ArrayList adelne = new ArrayList();
			int selectionCount=0;
			bool loopnow=true;
			while(loopnow){
			
				int point =-1;
				
				for (int i=0;i<visited.Length;i++){
					if (visited[i]==false){
						point = i;
						break;
					}
				}
				if (point==-1) {
					loopnow=false;
					continue;
				}
				selectionCount++;
				
			

				visited[point] = true;
				bool[] sels = new bool[connections.Length];
				sels[point]=true;
				adelne.Add(sels);

				this.navigateGraph(connections,point,visited,sels);
				
			
		
			}
			Selection[] selectionReturn = new Selection[adelne.Count];


			int[] noVals = new int[selectionReturn.Length];
			int[] indi = new int[selectionReturn.Length];
			for (int i=0;i<selectionReturn.Length;i++){
				selectionReturn[i] =new Selection((bool[])adelne[i]);
				noVals[i] = selectionReturn[i].NoSelected;
				indi[i]=i;
			}
			Array.Sort(noVals,selectionReturn);
			Array.Reverse(selectionReturn);
			return selectionReturn;
		}



		protected void navigateGraph(int[][] connections,int currentNode, bool[] visited){
			this.navigateGraph(connections,currentNode,visited,null);

		}


		/// <summary>
		/// Recursively marks every node reachable over live edges. The caller must mark the start
		/// node itself, and sels, when not null, records each node reached.
		/// </summary>
		protected void navigateGraph(int[][] connections, int currentNode, bool[] visited, bool[] sels){
			if (connections[currentNode].Length==0) return ;

			for (int i=0;i<connections[currentNode].Length;i++){
				if (connections[currentNode][i]==-1) continue;
				if (!visited[connections[currentNode][i]]){
					visited[connections[currentNode][i]] = true;
					if (sels!=null) sels[connections[currentNode][i]]=true;
			
					this.navigateGraph(connections,connections[currentNode][i],visited,sels);
				}

			}
		}

		/// <summary>
		/// For each component, largest first, compacts the node ids, builds an offset-indexed edge
		/// list with integer weights, and calls DGraph.PartitionGraph with partSize. Returns one
		/// label array per processed component.
		/// </summary>
		protected int[][] getClusters(){

			int[] cutClusters = null;



			DGraph dgraph =  new DGraph();
			int[][] connections = this.GraphCreator.getConnectionTable();


	

				Selection[] cg = this.calculateNumberOfGraphs(connections);
				Hashtable connectionIndex = new Hashtable();
				ArrayList AL = new ArrayList(); //arraylist to put into array of int[]'s
				ArrayList connectionList = new ArrayList(); //2* as large as above, each 
				//point has its own set of connections
				int cnt=0;
				ArrayList indexes= new ArrayList();

				ArrayList firsts = new ArrayList();
				ArrayList realTo = new ArrayList();
				ArrayList allClusters = new ArrayList();

				for (int rev=0;rev<cg .Length;rev++){
					Selection connected = cg[rev];

			
					// Example: 1000 members with NoPartitions set to 10 give a part size of 100;
					// with -1 the size becomes 1000 / 50 = 20.
					int partSize = connected.NoSelected/this.NoPartitions;
					if (this.NoPartitions ==-1) partSize = connected.NoSelected/50;
					// The largest component is always processed; because the rest arrive in
					// falling size order, the first later one under 50 members ends the loop.
					if ((rev!=0)&& (connected.NoSelected<50)){
						break;
					}
					if (partSize <2) partSize  = 2;
					connectionList.Clear(); indexes.Clear(); firsts.Clear(); realTo.Clear(); AL.Clear();
					cnt=0;
					//connectionList is an array of arraylists which contains each connection
					for (int k=0;k<connected.Length;k++){
						if (connected[k]){
							int[] newCons = new int[connections[k].Length];
							Array.Copy(connections[k],newCons,newCons.Length);
					
							connectionList.Add(newCons);
							indexes.Add(cnt);
							firsts.Add(k);
							cnt++;
						}
						else indexes.Add(-1);
				
				
					}

					int[] firsts2 = new int[firsts.Count];
					Array.Copy(firsts.ToArray(),firsts2,firsts2.Length);
					int[] indexes2 = new int[indexes.Count];
					Array.Copy(indexes.ToArray(),indexes2,indexes2.Length);

					int[][] connectionList2 = new int[connectionList.Count][];
					Array.Copy(connectionList.ToArray(),connectionList2,connectionList2.Length);

					// Neighbours are rewritten as compact indices so the edge list refers only to
					// this component's nodes.
					for (int kk =0; kk< connectionList2.Length;kk++){
						for (int k=0;k<connectionList2[kk].Length;k++){
							connectionList2[kk][k] = indexes2[connectionList2[kk][k]];

						}
					}

					// Offset layout: node j's edges occupy positions to[j] up to to[j+1] of rt and
					// of the weights. Example: two nodes with 2 and 3 edges give to = [0, 2, 5].
					int[] to = new int[connectionList2.Length+1]; //an array of startindexs
					int totalconns=0;

					for (int j=0;j<connectionList2.Length;j++){
						to[j] = totalconns;
						totalconns+=connectionList2[j].Length;
						for (int k=0;k<connectionList2[j].Length;k++){
							realTo.Add(connectionList2[j][k]);
					
							// Distances are looked up by original node ids, since the graph
							// creator does not know the compact numbering.
							double dd = this.GraphCreator.getDistance(firsts2[j],firsts2[connectionList2[j][k]]);
							AL.Add(dd);
					

						}
					}
					connectionList2=null;
					System.Threading.Thread.Sleep(0);

					System.GC.Collect();
					System.Threading.Thread.Sleep(0);

					to[to.Length-1] = totalconns;

			


					double[] weights = new double[AL.Count];
					Array.Copy(AL.ToArray(),0,weights,0,weights.Length);

					// Distances become ints by multiplying by 10000 (0.12345 gives 1234), then each
					// value is mirrored between the smallest and largest, so longer distances get
					// smaller weights.
					int[] iWeights = this.inverseArray(this.convertByScaling(weights));


					bool overflow = true;
					int sss=0;
					int max = iWeights[0];
					
					overflow=false;
					// Sums the weights in int arithmetic; a negative running total means the sum
					// has wrapped past int.MaxValue.
					for (int k=0;k<iWeights.Length;k++){
						sss+=iWeights[k];
						if (iWeights[k]<0) 
							Console.WriteLine("error at "+k);
						if (sss<0){
							overflow =true;
							break;
						}
						if (max<iWeights[k]) max = iWeights[k];
					}
					// On overflow, every weight is divided by a factor that starts at (n/2)^2 /
					// int.MaxValue, where n/2 uses integer division, and doubles until the divided
					// weights sum without wrapping. Example: 100000 weights give 2.5e9 /
					// 2147483647 ≈ 1.16 as the first factor.
					if (overflow){
						overflow =true;
						double scaleFactor = Math.Pow((iWeights.Length/2),2)/(int.MaxValue/1);
									
						while (overflow){
							int ss=0;
							overflow=false;
							for (int k=0;k<iWeights.Length;k++){
								ss+=(int)(iWeights[k]/scaleFactor);
								if (ss<0) {
									overflow=true;
									break;


								}
							}
							if (overflow){
								scaleFactor*=2;
							}
							else{
								for (int k=0;k<iWeights.Length;k++)
									iWeights[k]=(int)(iWeights[k]/scaleFactor);
							}

						}
					}
	
			
		
					Console.WriteLine("{0}\t{1}\t{2}",sss,iWeights.Length,max);

					int[] rt = new int[realTo.Count];
					Array.Copy(realTo.ToArray(),0,rt,0,rt.Length);	
					cutClusters = null;
				
					// The graph is partitioned and Clusters read only when FromArray accepts the
					// arrays; the to array passed carries n+1 offsets.
					if (dgraph.FromArray(to.Length,rt.Length,to,rt,iWeights)){
						bool result = dgraph.PartitionGraph(partSize);
						cutClusters = dgraph.Clusters;
					}
					else{
						Console.WriteLine("Not able to generate graph as : "+dgraph.Message);
					}
					// Writes partSize, the label count and each label to a text file; any
					// exception raised while writing is caught and discarded.
					try{
						System.IO.StreamWriter wrt = System.IO.File.CreateText("c:\\woof7.txt");
						wrt.WriteLine(partSize );
						wrt.WriteLine(cutClusters.Length);
						for (int i=0;i<cutClusters.Length;i++)	wrt.WriteLine(cutClusters[i]);
				
						wrt.Flush();
						wrt.Close();
				
					}
					catch (Exception){

					}
			
					// Full-size label array: -1 for nodes outside this component, and partition
					// labels for its members, placed through firsts2.
					int[] newClusters = new int[connections.Length];
			
					int ms=cutClusters[0];
					for (int k=0;k<cutClusters.Length;k++)
						if (cutClusters[k]>ms) ms = cutClusters[k];
					ms++;
			
					for (int i=0;i<newClusters.Length;i++)
					{
						newClusters[i]=-1;
					}
				
					for (int i=0;i<firsts2.Length;i++) newClusters[firsts2[i]]=cutClusters[i] ;
					allClusters.Add(newClusters);
				}

				// GraphCreator is cleared once all components are done, so getClusters can run
				// only once per instance.
				this.GraphCreator=null;
				int[][] returnArray = new int[allClusters.Count][];
				Array.Copy(allClusters.ToArray(),returnArray,returnArray.Length);
				return returnArray;






		}

		protected int[] inverseArray(int[] arr){
			return GraphPartitioner.inverseArray(arr);
		}
		
		/// <summary>
		/// Truncates each distance times 10000 to an int, dropping any digits past the fourth
		/// decimal place.
		/// </summary>
		protected int[] convertByScaling(double[] distanceArray){

			

			
			int[] cutValues = new int[distanceArray.Length];
			for (int i=0;i<cutValues.Length;i++) cutValues[i] = (int)(10000*distanceArray[i]);
			return cutValues;
		}

		/// <summary>
		/// Ranks distances from largest to smallest, giving tied values the mean of their ranks
		/// before truncating to int. Example: [5, 3, 3, 1] gives ranks 1, 2.5, 2.5 and 4, returned
		/// as 1, 2, 2, 4.
		/// </summary>
		protected int[] convertByInvRanking(double[] distanceArray){

			Hashtable hh = new Hashtable();
			for (int i=0;i<distanceArray.Length;i++){
				double dd = distanceArray[i];
				if (!hh.ContainsKey(dd)){
					hh.Add(dd, new IntWrapper(1));

				}
				else{
					IntWrapper ii = (IntWrapper) hh[dd];
					ii.Wrapped++;
				}
			}
			double[] ddArray2 = new double[hh.Count];
			int count=0;
			foreach (double dd in hh.Keys){
				ddArray2[count++] = dd;

			}
			Array.Sort(ddArray2);
			Array.Reverse(ddArray2);
					
			int ssl=0;
			

			for (int i=0;i<ddArray2.Length;i++){
				double kk; 
				IntWrapper iw = (IntWrapper) hh[ddArray2[i]];
				// A run of w ties that follows ssl earlier values covers ranks ssl+1 to ssl+w,
				// whose mean is ssl + (w+1)/2.
				kk = (double)ssl+((double)((double)iw.Wrapped+1)/2);
				ssl+=iw.Wrapped;
				iw.DoubleWrapped = kk;
			}

			int[] cutValues = new int[distanceArray.Length];
			for (int i=0;i<cutValues.Length;i++) cutValues[i] = (int)(((IntWrapper)hh[distanceArray[i]]).DoubleWrapped);
			return cutValues;
			
		
		}


	}
	
}
