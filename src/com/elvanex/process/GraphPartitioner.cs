using System;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using com.elvanex.model;
using com.elvanex.command;
using com.seqexpress.stats.metis;


namespace com.elvanex.process {
	/// <summary>
	/// Splits the gene network held by Graph into clusters, either by cutting long links
	/// (NoPartitions == -1) or by partitioning each connected part into even pieces (NoPartitions
	/// set); results land in Selections.
	/// </summary>
	public class GraphPartitioner : ProcessState {
		/// <summary>
		/// One array of clusters per run of partitioning; the min-size mode always fills only
		/// Selections[0].
		/// </summary>
		public Selection[][] Selections;

		protected SelectionHelper selectionHelper;
		private GraphDefinition GraphCreator;
		//the number of partitions to use for each cluster
		public int NoPartitions=-1;//-1 means partition on a minimum cluster size instead

		public int MINIMUMCLUSTERS = 2;//min number of clusters to find
		public int MINIMUMCLUSTERSIZE = 15; //if clustersize less than 15- then it is a singleton

		public GraphPartitioner(GraphDefinition gc, SelectionHelper sh){
			Graph			= gc;
			selectionHelper = sh;
			
			Id		= "GRAPHPARTITION";
			DisplayName = "Partition graph";
			// The work runs on its own thread, so doAnalysis must check for an abort between its
			// steps.
			AssociatedThread = new Thread( new ThreadStart(this.doAnalysis) );
			AssociatedThread.Name = "GraphPartitionThread";
		}


		public GraphDefinition Graph {
			get {
				return GraphCreator;
			}
			set {
				GraphCreator = value;
			}
		}


		/// <summary>
		/// Keeps only selections with two or more genes; a lone gene is not a cluster. An empty
		/// input gives an empty array.
		/// </summary>
		protected Selection[] stripSingletons(Selection[] ss){
			System.Collections.ArrayList lst = new System.Collections.ArrayList();
			for(int i=0; i<ss.Length; i++){
				if(ss[i].NoSelected>1)lst.Add(ss[i]);
			}
			Selection[] ret = new Selection[lst.Count];
			Array.Copy(lst.ToArray(),ret, ret.Length);
			return ret;
		}

		//removes all those connections that are very far away
		protected void initalPrune(int[][] nconns, double[][] distances){
			// Each gene keeps its five shortest links; only links beyond those are candidates for
			// removal.
			int NOMOREINEACHDIRECTION=5;

			//for each gene
			for(int i=0;i<nconns.Length;i++){
				if(nconns[i].Length>NOMOREINEACHDIRECTION){
					//get distances and sort
					double[] dists=new double[distances[i].Length];
					int[] sortind = new int[distances[i].Length];
					int j;
					for(j=0;j<dists.Length;j++){
						sortind[j]=j;
						dists[j]=distances[i][j];
					}
					// Sorting the distances together with their slot indexes lets sortind[j] still
					// address the matching entry in nconns[i].
					Array.Sort(dists,sortind);
					int ns=0;
					for(j=0;j<sortind.Length;j++){
						int n = nconns[i][ sortind[j] ];
						// -1 marks a link that is already removed; every loop over nconns must
						// skip it.
						if(n==-1)continue;
						if(ns<NOMOREINEACHDIRECTION){ns++; continue;}

						//need to check if the connection is the only connection in n

						int cur=0;
						for(int k=0;k<nconns[n].Length;k++) if(nconns[n][k]!=-1)cur++;
							
						// Keeps the link when the other gene has fewer than five live links, so
						// pruning never strips a sparse gene.
						if(cur< NOMOREINEACHDIRECTION)continue;//no pruning for this gene
						else{
							if(nconns[n].Length>10){
								//remove the connection both ways
								int ind=-1;
								for(int k=0;k<nconns[n].Length;k++){
									if(nconns[n][k]==i){
										ind=k;
										break;
									}
								}
								if(ind!=-1) {
									nconns[n][ind]=-1;
									// Cleared on both sides only once the reverse entry is found,
									// so the link lists stay symmetric.
									nconns[i][ sortind[j] ] = -1;
								}
							}
						}
					}
				}
			}
		}


		//returns true for each gene that is a singleton
		protected bool[] getSingletons(int[][] nconns){
			bool[] sgl = new bool[nconns.Length];
			for(int i=0; i<nconns.Length; i++)
				if(nconns[i].Length==0)sgl[i]=true;
			return sgl;
		}

		/// <summary>
		/// Distance is one flat list laid out gene by gene in the same order as the link lists, so
		/// a running counter maps each link to its length.
		/// </summary>
		protected Selection[] segmentGraph(int[][] nconns, int[][] template){


			//get distance to take for averaging
			double[][] distances = new double[nconns.Length][];
			double avgdist=0;
			int counter=0;
			for(int i=0;i<nconns.Length;i++){
				distances[i]=new Double[nconns[i].Length];
				for(int j=0;j<distances[i].Length;j++){
					distances[i][j]= GraphCreator.Distance[counter];
					avgdist+=distances[i][j];
					counter++;
				}
			}


			// Pruning runs before singletons are found and before the statistics, so far links
			// don't stretch the average.
			initalPrune(nconns, distances);

			//we have a list of all those that can ignored b/c of singletons
			bool[] ignoreOfNeed = getSingletons(nconns);

			int numberOfGenesInNetwork=0;
			for(int i=0; i<ignoreOfNeed.Length; i++)
				if(!ignoreOfNeed[i])numberOfGenesInNetwork++;


			//average distance
			double average = avgdist;
			// Divides by zero when the graph has no links at all, which gives NaN.
			average /= counter;


			double stdErr=0;
			counter=0;
			for(int i=0; i<distances.Length; i++){
				for(int j=0; j<distances[i].Length; j++){
					if(distances[i][j]>average){
						// A one-sided spread: the mean excess of the links longer than the
						// average. Example: average 2, long links 3 and 5, spread (1+3)/2 = 2.
						stdErr += Math.Abs(average - distances[i][j] );
						counter++;
					}
				}
			}
			stdErr /= counter;

			double scaleFactor = 0.9;
			bool loopAgain=true;
			// Keeps cutting until a pass finds no cut; then the threshold is lowered (scale factor
			// times 0.8) while there are too few clusters or one holds more than a third of the
			// networked genes, and it stops once the factor drops below 0.1.
			while(loopAgain){
				loopAgain=false;
				// Clusters are recomputed on each pass because cuts change the components; each
				// cluster is judged against its own average and spread.
				Selection[] clustersFound = calculateNumberOfGraphs(nconns);
				for(int i=0; i<clustersFound.Length; i++){
					if(clustersFound[i].NoSelected<MINIMUMCLUSTERSIZE)continue;
					average = getAverage(clustersFound[i], distances, nconns);
					stdErr = getStdErr(clustersFound[i], distances,nconns, average);
					if(splitSelection(clustersFound[i], ignoreOfNeed, nconns, distances,(float)scaleFactor, average,stdErr)) loopAgain=true;
				}

				//if we didnt split any if may need to relax scaleFactor
				if(!loopAgain){
					if(scaleFactor==0){
						break;
					}

					//find biggest cluster - we dont want a cluster which is too big (determined by size of all clustered genes)
					clustersFound = calculateNumberOfGraphs(nconns);
					if(clustersFound.Length<MINIMUMCLUSTERS){
						scaleFactor *=0.8;
						loopAgain=true;
					}else{
						for(int i=0; i<clustersFound.Length; i++){
							if(clustersFound[i].NoSelected>numberOfGenesInNetwork/3){
								scaleFactor *=0.8;
								loopAgain=true;
								break;
							}
						}
					}

					if(scaleFactor<0.1)scaleFactor=0;
				}
			}

			// Merging follows the link lists of the untouched template, so small clusters can
			// rejoin through links that were cut or pruned.
			Selection[] ret = mergeSelections(stripSingletons(calculateNumberOfGraphs(nconns)),template, distances, new bool[nconns.Length]);
			return ret;
		}


		//trys to merge small selections together
		protected Selection[] mergeSelections(Selection[] sels, int[][] nconns, double[][] distances, bool[] ignore){

			int smallSelSize=int.MaxValue;
			int smallSel=-1;
			for(int i=0; i<sels.Length; i++){
				if(sels[i].NoSelected<MINIMUMCLUSTERSIZE && sels[i].NoSelected<smallSelSize){
					// Indexes nconns by the cluster number i, not by a gene.
					if(nconns[i].Length==0)continue;
					bool use=false;
					for(int j=0; j<sels[i].Length; j++){
						if(sels[i][j] && !ignore[j]){
							use=true;
							break;
						}
					}

					if(use){
						smallSelSize= sels[i].NoSelected;
						smallSel=i;
					}
				}
			}

			if(smallSel==-1)return sels;

			//find the clsoest link between this selection and others
			int connSel=-1;
			double connDist=double.MaxValue;
			Hashtable nodes =new Hashtable();//the nodes in the graph
			for(int i=0; i<sels[smallSel].Length; i++){
				if(sels[smallSel][i]){
					// A Hashtable works as a set of member genes, so links inside the cluster are
					// skipped when looking for the nearest outside gene.
					nodes.Add(i,null);
				}
			}

			foreach(int fr in nodes.Keys){
				int[] connGenes=nconns[fr];
				for(int i=0;i<connGenes.Length;i++){
					if(nodes.ContainsKey(connGenes[i]))continue;
					if(connDist>distances[fr][i]){
						connDist = distances[fr][i];
						connSel=connGenes[i];
					}				
				}
			}

			
			//get the selection of connected gene. no overlap allowed
			if(connSel!=-1){
				Selection selToMergeWith=null;
				for(int i=0; i<sels.Length; i++){
					if(sels[i][connSel]){
						selToMergeWith= sels[i];
						break;
					}
				}

				if(selToMergeWith!=null){
					for(int i=0;i<sels[smallSel].Length;i++){
						// Changes the target selection in place; the small one is then dropped
						// from the array.
						if(sels[smallSel][i]) selToMergeWith[i]=true;
					}				
				}

				Selection[] rete = new Selection[sels.Length-1];
				Array.Copy(sels,0,rete,0,smallSel);
				Array.Copy(sels,smallSel+1, rete, smallSel, sels.Length-smallSel-1);
				return mergeSelections(rete,nconns, distances, ignore);
			}else{
				foreach(int fr in nodes.Keys){
					ignore[ fr ] = true;
				}
				return mergeSelections(sels,nconns, distances,ignore);
			}
		}





		//creates each cluster as a selection
		public Selection[] getSelectionsFromGraph (Selection sel, int[][] connections) {
			bool[] visited = new bool[connections.Length];
			System.Collections.ArrayList lst = new System.Collections.ArrayList();
			int clusterNumber=0;

			for(int i=0; i<sel.Length; i++){
				if(!sel[i])continue;
				int startPos =-1;
				if(!visited[i])
					startPos = i;
				

				if(startPos==-1)continue;
				
				clusterNumber++;

				visited[startPos]=true;
				bool[] newSel=new bool[connections.Length];
				newSel[startPos]=true;
				lst.Add(newSel);

				navigateGraph(connections, startPos, visited, newSel);
			}

			Selection[] allsels = new Selection[lst.Count];
			for(int i=0; i<allsels.Length; i++){
				bool[] sl = (bool[])lst[i];
				allsels[i] = new Selection( sl );
			}

			return allsels;
		}


		//returns true if two graph nodes are connected, 
		//false otherwise.
		public bool areConnected(int from, int to, int[][] nconns, bool[] visited){
			if(visited[from])return false;
			visited[from]=true;

			for(int i=0; i<nconns[from].Length; i++){
				if(nconns[from][i]==-1)continue;

				if(nconns[from][i]==to)return true;
				if(areConnected(nconns[from][i], to, nconns, visited)){
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Mean excess of the cluster's live links longer than average; gives NaN when no link is
		/// longer.
		/// </summary>
		protected double getStdErr(Selection sel,  double[][] distances, int[][] nconns, double average){
			int counter=0;
			double stdErr=0;
			for(int i=0; i<sel.Length; i++){
				if(sel[i]){
					for(int j=0; j<distances[i].Length; j++){
						if(distances[i][j]>average){
							if(nconns[i][j]==-1)continue;
							stdErr += Math.Abs(average - distances[i][j] );
							counter++;
						}
					}
				}
			}
			stdErr /= counter;
			return stdErr;
		}

		/// <summary>
		/// Mean length of the live links of the cluster's genes; each link is counted from both
		/// ends.
		/// </summary>
		protected double getAverage(Selection sel, double[][] distances, int[][] nconns){
			int counter=0;
			double average=0;
			for(int i=0; i<sel.Length; i++){
				if(sel[i]){
					for(int j=0; j<distances[i].Length; j++){
						if(nconns[i][j]==-1)continue;
						average += distances[i][j];
						counter++;
					}
				}
			}
			average /= counter;
			return average;
		}



		//counts the number of separate graphs
		protected int getNumberOfGraphs(int[][] connections){
			bool[] visited = new bool[connections.Length];
			System.Collections.ArrayList lst = new System.Collections.ArrayList();
			int clusterNumber=0;
			bool loopon=true;
			while(loopon){
				int startPos =-1;
				for(int i=0; i<visited.Length; i++){
					if(!visited[i]){
						startPos=i;
						break;
					}
				}
				if(startPos==-1)loopon=false;
				else{
					clusterNumber++;
					visited[startPos]=true;
					bool[] selected=new bool[connections.Length];
					selected[startPos]=true;
					navigateGraph(connections, startPos, visited);
				}
			}
			return clusterNumber;
		}



		//it may not always split the selection up. if it doesnt you need to loosen the scale factor
		protected bool splitSelection(Selection sel, bool[] ignoreNode,int[][] nconns, double[][] distances, float scaleFactor, double average, double stderr){
			bool ret=false;
			if(sel.NoSelected<MINIMUMCLUSTERSIZE)return false;

			//find the point of greatest break in selection removing from template
			bool loopon=true;
			while(loopon){
				loopon=false;

				int maxGene=-1;
				int maxInd=-1;
				double maxDist = average + stderr*scaleFactor;
				double realthres = maxDist;
				for(int i=0; i<sel.Length; i++){
					if(!sel[i])continue;
					if(ignoreNode[i])continue;
					int[] conngenes = nconns[i];
					int noConns=0;
					bool[] usedgenes = new bool[conngenes.Length];
					for(int j=0; j<conngenes.Length; j++){
						if(conngenes[j]==-1)continue;
						int conns=0;
						for(int k=0; k<nconns[ conngenes[j] ].Length; k++){
							if(nconns[ conngenes[j] ][k]!=-1){
								conns++;
								if(conns>1)break;
							}
						}
						// A neighbor with a single live link is a leaf; links to leaves are never
						// cut, so no new singletons appear.
						if(conns>1){
							noConns++;
							usedgenes[j]=true;
						}
					}
					if(noConns<=1){
						// A gene with at most one non-leaf link is skipped for the rest of the
						// run; ignoreNode is shared across the recursion.
						ignoreNode[i] = true;
						continue;
					}
					for(int j=0; j<conngenes.Length; j++){
						if(!usedgenes[j])continue;
						if(conngenes[j]==-1)continue;
						if(distances[i][j]>realthres){//make sure we see a break in the graph
							double dist = distances[i][j];
							if(dist>maxDist){
								maxInd = j;
								maxGene = i;
								maxDist = dist;
							}
						}
					}
				}

				if(maxGene==-1)continue;
				ret=true;
				//remove both connections from maxgene using maxind
				int geneB = nconns[maxGene][maxInd];
				nconns[maxGene][maxInd]=-1;
				int bInd=-1;
				for(int i=0; i<nconns[geneB].Length; i++){
					if(nconns[geneB][i]==maxGene){
						bInd=i;
						break;
					}
				}
				nconns[geneB][bInd]=-1;

				//need to chec if maxGene still very connected
				if(areConnected(maxGene, geneB, nconns, new bool[nconns.Length]))loopon=true;
				else{
					//if a connection was removed then we may need to split up further
					Selection[] clusters = getSelectionsFromGraph(sel, nconns);//creates sels from clusters of genes 
					for(int k=0; k<clusters.Length; k++){
						if(clusters[k].NoSelected<MINIMUMCLUSTERSIZE)continue;
						double avg = getAverage(clusters[k], distances, nconns);
						// Passes the parent average, not avg, as the mean for the spread.
						double std = getStdErr(clusters[k], distances, nconns, average);							
						splitSelection(clusters[k], ignoreNode, nconns, distances, scaleFactor, avg, std);
					}
				}
			}
			return ret;

		}


		//does all the hardwork of finding the clusters
		protected Selection[] getClusters2(){
			//need to copy adj matrix to remove connections
			int[][] adjMatrix = GraphCreator.Connection;
			int[][] nconns = new int[adjMatrix.Length][];  
			for(int i=0; i<nconns.Length; i++){
				nconns[i]=new int[adjMatrix[i].Length];
				Array.Copy(adjMatrix[i],nconns[i],nconns[i].Length);
			}

			int startClusters = getNumberOfGraphs(nconns);
			Selection[] big_clusters = segmentGraph(nconns, adjMatrix);
			return big_clusters;
		}

		//gets each connected graph as a selection
		protected Selection[] calculateNumberOfGraphs(int[][] connections){
			bool[] visited = new bool[connections.Length];
			System.Collections.ArrayList lst = new System.Collections.ArrayList();
			int clusterNumber=0;
			bool loopon=true;
			while(loopon){
				int startPos =-1;
				for(int i=0; i<visited.Length; i++){
					if(!visited[i]){
						startPos=i;
						break;
					}
				}
				if(startPos==-1)loopon=false;
				else{
					clusterNumber++;
					visited[startPos]=true;
					bool[] selected=new bool[connections.Length];
					selected[startPos]=true;
					lst.Add(selected);
					navigateGraph(connections, startPos, visited, selected);
				}
			}

            
			//sort clusters by size, biggest first
			Selection[] ret = new Selection[lst.Count];
			int[] counts = new int[ret.Length];
			int[] indexs = new int[ret.Length];
			for(int i=0; i<ret.Length; i++){
				ret[i] = new Selection(  (bool[]) lst[i] );
				counts[i] = ret[i].NoSelected;
				indexs[i] = i;
			}
			// Sorts ascending by size and then reverses, so index 0 is the biggest cluster; the
			// order among equal sizes is not fixed.
			Array.Sort(counts, ret);
			Array.Reverse(ret);

			return ret;
		}

		//turns each weight round within the array's range: the largest becomes the smallest
		protected internal static int[] inverseArray(int[] arr){
			int min=int.MaxValue, max=int.MinValue;
			foreach(int v in arr){
				if(v<min)min=v;
				if(v>max)max=v;
			}
			for(int i=0; i<arr.Length; i++)arr[i]=max+min-arr[i];
			return arr;
		}


		//partitions each big cluster with metis into parts of about the same size
		protected int[][] getClusters(){
			int[] retans = null;
			DGraph myGraph = new DGraph();
			int[][] connections = GraphCreator.Connection;
			Selection[] clusters = calculateNumberOfGraphs(connections);

			System.Collections.ArrayList distanceList = new System.Collections.ArrayList();
			System.Collections.ArrayList adjncyList = new System.Collections.ArrayList();
			int index=0;
			System.Collections.ArrayList saveindex = new System.Collections.ArrayList();
			System.Collections.ArrayList tomap = new System.Collections.ArrayList();
			System.Collections.ArrayList conversion = new System.Collections.ArrayList();
			System.Collections.ArrayList llist = new System.Collections.ArrayList();

			//start of each gene's connections in the flat distance list
			int[] startpos = new int[connections.Length];
			for(int i=1; i<connections.Length; i++){
				startpos[i] = startpos[i-1] + connections[i-1].Length;
			}

			for(int s=0; s<clusters.Length; s++){
				Selection cluster = clusters[s];
				int idealselectionSize = cluster.NoSelected/NoPartitions;
				// Never true for a positive NoPartitions, since the quotient is at least zero.
				if(idealselectionSize==-1)idealselectionSize = cluster.NoSelected/50;
				// After the first, biggest cluster, it stops at the first cluster under 50 genes;
				// the clusters arrive sorted biggest first.
				if(s!=0 && cluster.NoSelected<50){
					break;
				}
				if(idealselectionSize<2)idealselectionSize=2;

				//map genes of the cluster to new node numbers
				distanceList.Clear(); adjncyList.Clear(); saveindex.Clear(); tomap.Clear(); conversion.Clear(); index=0;
				for(int i=0; i<cluster.Length; i++){
					if(cluster[i]){
						int[] conngenes = new int[connections[i].Length];
						Array.Copy(connections[i], conngenes, conngenes.Length);
						conversion.Add(conngenes);
						saveindex.Add(index);
						tomap.Add(i);
						index++;
					}else saveindex.Add(-1);
				}

				int[] lookup = new int[tomap.Count];
				Array.Copy(tomap.ToArray(), lookup, lookup.Length);

				int[] revlookup = new int[saveindex.Count];
				Array.Copy(saveindex.ToArray(), revlookup, revlookup.Length);

				int[][] conns = new int[conversion.Count][];
				Array.Copy(conversion.ToArray(), conns, conns.Length);
				for(int i=0; i<conns.Length; i++){
					for(int j=0; j<conns[i].Length; j++){
						// Renumbers neighbors into the cluster's own node numbers.
						conns[i][j] = revlookup[conns[i][j]];
					}
				}

				int[] myxadj = new int[conns.Length+1];
				int xin=0;
				for(int i=0; i<conns.Length; i++){
					myxadj[i] = xin;
					xin+=conns[i].Length;
					for(int j=0; j<conns[i].Length; j++){
						adjncyList.Add(conns[i][j]);

						//boundary costs for graph partition - use distance between them
						double dw = GraphCreator.Distance[ startpos[lookup[i]] + j ];
						distanceList.Add(dw);
					}
				}
				conns=null;
				Thread.Sleep(0);
				GC.Collect();
				Thread.Sleep(0);
				// In the CSR layout, xadj[i]..xadj[i+1] bounds the neighbors of node i, so the
				// last entry is the total link count.
				myxadj[myxadj.Length-1] = xin;

				double[] distanceArray = new double[distanceList.Count];
				Array.Copy(distanceList.ToArray(),0,distanceArray, 0, distanceArray.Length);

				//metis only handles ints, so scale the distances up and reverse them
				int[] scaledDistances = inverseArray(convertByScaling(distanceArray));

				//make sure the total weight does not overflow
				bool overflow=false;
				int tot=0;
				int max = scaledDistances[0];
				for(int i=0; i<scaledDistances.Length; i++){
					tot+=scaledDistances[i];
					if(scaledDistances[i]<0)Console.WriteLine("error at "+i);
					if(tot<0){
						overflow=true;
						break;
					}
					if(max<scaledDistances[i])max=scaledDistances[i];
				}
				if(overflow){
					// Rescales when the summed weights wrap past int.MaxValue; the divisor, at least 1,
					// doubles until the sum fits.
					double divisor = Math.Max(1, Math.Pow((double)(scaledDistances.Length/2), 2)/2147483647);
					while(overflow){
						int sum=0;
						overflow=false;
						for(int i=0; i<scaledDistances.Length; i++){
							sum+=scaledDistances[i]/(int)divisor;
							if(sum<0){
								overflow=true;
								break;
							}
						}
						if(overflow)divisor*=2;
						else{
							for(int i=0; i<scaledDistances.Length; i++)
								scaledDistances[i]=scaledDistances[i]/(int)divisor;
						}
					}
				}

				Console.WriteLine("{0}\t{1}\t{2}", tot, scaledDistances.Length, max);

				int[] adjncy = new int[adjncyList.Count];
				Array.Copy(adjncyList.ToArray(),0,adjncy,0,adjncy.Length);
				int[] partition=null;
				if(myGraph.FromArray(myxadj.Length, adjncy.Length, myxadj, adjncy, scaledDistances)){
					myGraph.PartitionGraph(idealselectionSize);
					partition = myGraph.Clusters;
				}else{
					Console.WriteLine("Not able to generate graph as : "+myGraph.Message);
					continue;
				}

				try{
					StreamWriter sw = File.CreateText("c:\\woof7.txt");
					sw.WriteLine(idealselectionSize);
					sw.WriteLine(partition.Length);
					for(int i=0; i<partition.Length; i++)sw.WriteLine(partition[i]);
					sw.Flush();
					sw.Close();
				}catch(Exception){}

				//convert back into the original gene numbering, -1 for genes not in a partition
				retans = new int[connections.Length];
				for(int i=0; i<retans.Length; i++){
					retans[i]=-1;
				}
				// Maps each cluster node back to its original gene index.
				for(int i=0; i<lookup.Length; i++)retans[lookup[i]] = partition[i];
				llist.Add(retans);
			}

			int[][] retint = new int[llist.Count][];
			Array.Copy(llist.ToArray(), retint, retint.Length);
			return retint;
		}

		//convert doubles up to ints, by 10000 unless the largest distance would then pass int.MaxValue
		protected int[] convertByScaling(double[] distanceArray){
			int[] ret = new int[distanceArray.Length]; 
			double scale = 10000;
			foreach(double d in distanceArray)if(d*scale>int.MaxValue)scale=int.MaxValue/d;
			for(int i=0; i<distanceArray.Length; i++)
				ret[i] = (int) (scale*distanceArray[i]);
			return ret;
		}


		/// <summary>
		/// An abort is checked between steps; a ThreadAbortException during an abort ends quietly,
		/// and any other error sets Failed and is thrown again.
		/// </summary>
		public void doAnalysis(){
			try{
				if(currentState==States.Aborted)return;
				addMessage("Starting graph partitioning");

				if(NoPartitions==-1){
					addMessage("Finding partitions on min size "+MINIMUMCLUSTERSIZE);
					Selection[] ss = getClusters2();
					Selections=new Selection[1][];
					Selections[0]=ss;
				}else{
					addMessage("Finding uniform sized partitions");
					int[][] mine = getClusters();//finds the index into each cluser. WIth a -1 for no
					generateSelections(mine);
				}
				addMessage("Discovered partitions");
				if(currentState==States.Aborted)return;

				for(int i=0; i<Selections.Length; i++){
					// One selection set is added to the shared table for each partitioning result that found clusters.
					if(Selections[i].Length==0)continue;
					SelectionSet ss = new SelectionSet(Selections[i], selectionHelper.RowNames.Length);
					ss.DisplayName = GraphCreator.Details+" "+i;
					CommandObjectManager.getHandle().getSelectionTable().addSelection(ss);
				}			
				
				if(currentState==States.Aborted)return;
				ChangeState(States.Stopped);
			}catch(Exception e){
				if(e is ThreadAbortException && currentState ==States.Aborted)return;
				addMessage("Internal error "+e);
				ChangeState(States.Failed);
				throw new ArgumentException("Error in partitiong graph: "+ e, "prob");
			}
		}

		/// <summary>
		/// Builds one Selection per part number; the order follows the Hashtable keys, which is not
		/// fixed.
		/// </summary>
		protected void generateSelections(int[][] allclusters){
			this.Selections = new Selection[allclusters.Length][];
			for(int i=0; i<allclusters.Length; i++){
				Hashtable hash = new Hashtable();
				int[] clusters = allclusters[i];
				for(int j=0; j<clusters.Length; j++){
					if(clusters[j]==-1)continue;
					if(!hash.ContainsKey( clusters[j] ))hash.Add(clusters[j], new Selection(selectionHelper.RowNames.Length) );
					Selection s = (Selection) hash[ clusters[j] ];
					s[j] = true;
				}
				Selections[i] = new  Selection[hash.Keys.Count];
				int indx =0;
				foreach(int key in hash.Keys){
					Selections[i][indx++] = (Selection) hash[key];
				}

			}
		}

		
		protected void navigateGraph(int[][] connections, int currentNode, bool[] visited){
			navigateGraph(connections, currentNode, visited, null);
		}
			
		/// <summary>
		/// Recursive depth-first fill; a very large connected cluster can run deep enough to
		/// overflow the stack.
		/// </summary>
		protected void navigateGraph(int[][] connections, int currentNode, bool[] visited, bool[] sels){
			if(connections[currentNode].Length == 0)return;
			for(int i=0; i<connections[currentNode].Length; i++){
				if(connections[currentNode][i]==-1)continue;
				if(!visited[ connections[currentNode][i]]){
					visited[ connections[currentNode][i]] = true;
					if(sels!=null)sels[ connections[currentNode][i] ]=true;
					navigateGraph(connections, connections[currentNode][i], visited, sels);
				}
			}
		}
	}
}
