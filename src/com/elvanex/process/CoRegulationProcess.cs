/*
 * Runs a factor decomposition of a matrix on a background thread and exposes the result in several
 * forms. doAnalysis configures an Sdd object, runs it, copies its X, Y and D arrays, and sorts the
 * columns of X so that D is descending. The rows of X are then either grouped by their sign
 * pattern into Selection objects, or folded into a prefix tree that calcHierarchy turns into
 * merge, order and height arrays for IHierarchicalCluster. Those arrays are computed lazily on
 * first access, so X and D must already be filled by a finished analysis.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Threading;
using com.elvanex.model;
using com.elvanex.stats;

namespace com.elvanex.process
{
	public class CoRegulationProcess : ProcessState, Progressable, IHierarchicalCluster
	{
		/// <summary>
		/// Raw values taken from the PopulatedMatrix in the constructor and handed to Sdd
		/// unchanged.
		/// </summary>
		private double[,] data;
		/// <summary>
		/// One row per Sdd result row; after reorderResults its columns follow D in descending
		/// order. Only the values -1, 0 and 1 are walked by getNodes and getSelection.
		/// </summary>
		public int[][] X;
		public int[][] Y;
		/// <summary>
		/// One weight per column of X, kept in the same order as those columns. It also supplies
		/// the heights of the hierarchy levels.
		/// </summary>
		public double[] D;
		/// <summary>
		/// Selections with fewer selected members than this are dropped by removeOnes. The default
		/// of 2 removes empty and single-member groups.
		/// </summary>
		public int MINCLUSTERSIZE = 2;
		public int NoFactors = 10;
		protected Sdd sdd;

		/// <summary>
		/// Caches filled together by calcHierarchy. While any one of them is null, the matching
		/// property rebuilds all three.
		/// </summary>
		protected int[][] merged;
		protected int[] order;
		protected double[] height;

		/// <summary>
		/// no of iterations to perform while searching for correct number of factors in single iteration
		/// </summary>
		public int NoIterations = 10;

		#region IHierarchicalCluster Members

		public double[] getDistance()
		{
			return Distance;
		}

		public int[] getOrder()
		{
			return Order;
		}

		public int[][] getMerge()
		{
			return Merged;
		}

		#endregion

		/// <summary>
		/// Each of the three properties builds the whole hierarchy on first access, so the first
		/// read after an analysis pays for the tree walk.
		/// </summary>
		public int[][] Merged
		{
			get
			{
				if (merged == null)
				{
					calcHierarchy();
				}
				return merged;
			}
		}

		public int[] Order
		{
			get
			{
				if (order == null)
				{
					calcHierarchy();
				}
				return order;
			}
		}

		public double[] Distance
		{
			get
			{
				if (height == null)
				{
					calcHierarchy();
				}
				return height;
			}
		}


		/// <summary>
		/// Builds a prefix tree over the rows of X, one level per column. Each node maps a value to
		/// a pair: a table of the row indices that pass through it, and a table of its child nodes.
		/// getNodes then flattens the tree, and a final root row joins the top-level groups at
		/// height D[0].
		/// </summary>
		public void calcHierarchy()
		{
			//Create tree rootnode with connection to the rest of the tree
			Hashtable treerootnode = new Hashtable();

			//Create backup tables
			Hashtable rootTable = new Hashtable();
			Hashtable childTable = new Hashtable();


			//fill tree
			int i = 0;
			// Rows with the same leading values share nodes, so rows whose full patterns are
			// identical end up in the same leaf.
			for (; i < X.Length; i++)
			{
				Hashtable tmpTable = treerootnode;
				for (int j = 0; j < X[i].Length; j++)
				{
					// The node already exists, so the row is only added to its member table and
					// the walk descends into its children.
					if (tmpTable.ContainsKey(X[i][j]))
					{
						Hashtable[] items = (Hashtable[]) tmpTable[X[i][j]];
						items[0].Add(i, null);
						tmpTable = items[1];
					}
					else
					{
						Hashtable currItems = new Hashtable();
						currItems.Add(i, null);
						Hashtable currTable = new Hashtable();
						tmpTable.Add(X[i][j],
						             new Hashtable[2] {currItems, currTable});
						tmpTable = currTable;
					}
				}
			}

			//Collect final nodes
			ArrayList retList = new ArrayList();
			int[] ret = new int[3] {0, 1, -1};
			ArrayList orderList = new ArrayList();
			ArrayList distanceList = new ArrayList();

			// Starts at level 1 because the root's children are joined at D[0], while each deeper
			// level k is joined at D[k].
			int[] elems = getNodes(treerootnode, retList, orderList, distanceList, 1, D);

			// The root row makes the last merge row join every top-level group, so merged and
			// height always have the same length.
			retList.Add(elems);
			distanceList.Add(D[0]);

			merged = new int[retList.Count][];
			order = new int[orderList.Count];
			height = new double[distanceList.Count];
			Array.Copy(orderList.ToArray(), 0, order, 0, order.Length);
			Array.Copy(retList.ToArray(), 0, merged, 0, merged.Length);
			Array.Copy(distanceList.ToArray(), 0, height, 0, height.Length);
		}

		/// <summary>
		/// Recursively appends merge rows, leaf orders and heights, and returns the 1-based row
		/// numbers of the groups formed at this level. Example: rows {1,0},{1,0},{-1,1} give merge
		/// rows [-3], [1], [-1,-2], [3], and calcHierarchy then adds [2,4]. Members in a leaf
		/// follow Hashtable key order, which is not defined.
		/// </summary>
		public static int[] getNodes(
			Hashtable startTable, ArrayList mergeList, ArrayList orderList,
			ArrayList distanceList, int level, double[] dd)
		{
			int[] ret = new int[3] {-1, 0, 1};
			ArrayList retList = new ArrayList();
			ArrayList retList2 = new ArrayList();

			// Children are visited in the order -1, 0, 1. Any other value in X is never reached.
			for (int j = 0; j < ret.Length; j++)
			{
				Hashtable[] localSubTables = (Hashtable[]) startTable[ret[j]];
				if (localSubTables == null)
				{
					continue;
				}

				// A node without children is at the last column, so it becomes a leaf row of
				// negative member indices at height 0.
				if (localSubTables[1].Count == 0)
				{
					int[] items = new int[localSubTables[0].Keys.Count];
					int c = 0;
					foreach (int r in localSubTables[0].Keys)
					{
						// Row r is stored as -(r+1) so that row 0 stays negative; order uses the
						// positive 1-based form.
						items[c++] = -(r + 1);
						orderList.Add(r + 1);
					}

					mergeList.Add(items);
					distanceList.Add(0.0d);
					// The count after the add is the 1-based number of the row just appended, and
					// parents refer to that number.
					retList2.Add(mergeList.Count);
				}
				else if (localSubTables[0].Keys.Count != 0 &&
				         localSubTables[1] != null &&
				         localSubTables[1].Keys.Count > 0)
				{
					int[] tmpVectors =
						getNodes(localSubTables[1], mergeList, orderList, distanceList, level + 1, dd);
					if (tmpVectors.Length > 0)
					{
						mergeList.Add(tmpVectors);
						retList2.Add(mergeList.Count);
						// The parent row takes the weight of the column depth it groups at, so
						// with three levels the heights rise from 0 at the leaves to dd[1], dd[2]
						// and D[0] at the root.
						distanceList.Add(dd[level]);
					}
				}
			}

			int[] retret = new int[retList2.Count];
			Array.Copy(retList2.ToArray(), 0, retret, 0, retret.Length);

			return retret;
		}


		protected void calculateHierarchy()
		{
			double[] dists = new double[D.Length];
			Array.Copy(D, 0, dists, 0, dists.Length);

			int[] inds = new int[D.Length];
			for (int i = 0; i < inds.Length; i++)
				inds[i] = i;


			Array.Sort(dists, inds);
			Array.Reverse(dists);
			Array.Reverse(inds);
		}

		public string getDetails()
		{
			return "SDD min clusters=" + MINCLUSTERSIZE + ", no factors=" + NoFactors;
		}

		public Selection[] getResults()
		{
			return ResultSelections;
		}

		public Selection[] ResultSelections;

		/// <summary>
		/// The analysis does not start here: the thread is only created. The abort handler is wired
		/// up so that a state change can stop a running Sdd.
		/// </summary>
		public CoRegulationProcess(Matrix mdata)
		{
			data = ((PopulatedMatrix) mdata).InternalData;
			Id = "COREGULATION";
			DisplayName = "Coregulation analysis";
			AssociatedThread = new Thread(new ThreadStart(doAnalysis));
			AssociatedThread.Name = "CoregulationThread";
			stateHandler += new StateChangedEventHandler(interruptSdd);
		}

		/// <summary>
		/// Reacts only to this process entering Aborted. Other processes that share the handler are
		/// ignored.
		/// </summary>
		protected void interruptSdd(ProcessState ps, StateChangedEventArgs args)
		{
			if (ps == this)
			{
				if (ps.currentState == States.Aborted)
				{
					// The field is read once, so the null check and the stopIt call use the same
					// instance.
					Sdd running = sdd;
					if (running != null)
						running.stopIt();
				}
			}
		}

		private CalculationProgressEventHandler ct;

		public event CalculationProgressEventHandler progressHandler
		{
			add { ct += value; }
			remove { ct -= value; }
		}

		/// <summary>
		/// Progress runs from 0 to NoFactors times NoIterations, in the same units as getProgress.
		/// </summary>
		public double getMaxProgression()
		{
			return NoFactors*NoIterations;
		}

		public double getMinProgression()
		{
			return 0;
		}

		public double getProgress()
		{
			// Counts completed factors times iterations, plus the iterations done in the current
			// factor. It needs sdd, so it only works after doAnalysis has begun.
			return sdd.NoFactorsCalculated*sdd.noIterations + sdd.NoIterationsInThisCycle;
		}

		public void progressed(object sender, EventArgs args)
		{
			if (ct != null)
				ct(this, EventArgs.Empty);
		}

		/// <summary>
		/// Sorts D ascending along with its indices, then reverses the indices to get descending
		/// order. Example: D={2,5,3} gives indices {1,2,0}, so D becomes {5,3,2} and each row of X
		/// takes its columns 1, 2 and 0 in that order. Y is left as it is.
		/// </summary>
		protected void reorderResults()
		{
			double[] ndd = new double[D.Length];
			int[] indd = new int[D.Length];
			for (int i = 0; i < D.Length; i++)
			{
				ndd[i] = D[i];
				indd[i] = i;
			}

			Array.Sort(ndd, indd);
			Array.Reverse(indd);

			int[][] newListX = new int[X.Length][];

			double[] newListD = new double[D.Length];

			for (int i = 0; i < indd.Length; i++)
				newListD[i] = D[indd[i]];

			for (int i = 0; i < X.Length; i++)
			{
				newListX[i] = new int[X[i].Length];
				for (int j = 0; j < indd.Length; j++)
				{
					newListX[i][j] = X[i][indd[j]];
				}
			}

			X = newListX;
			D = newListD;
		}

		/// <summary>
		/// Thread body. It runs Sdd, stores and reorders the factors, then sets the state to
		/// Stopped, or to Failed if an exception is thrown.
		/// </summary>
		public void doAnalysis()
		{
			try
			{
				if (currentState == States.Aborted) return;
				if (currentState == States.Aborted) return;

				sdd = new Sdd();

				addMessage("Starting SDD: looking for " + NoFactors + " factors");
				sdd.noFactors = NoFactors;
				sdd.noIterations = NoIterations;
				sdd.MainData = data;
				sdd.ProgressEvent += new EventHandler(progressed);
				// Blocks until Sdd finishes or is stopped by interruptSdd, and raises progress
				// events through progressed while it runs.
				sdd.doSdd();

				X = sdd.X;
				Y = sdd.Y;
				D = sdd.D;
				reorderResults();


				// After an abort the state is left as Aborted, so no completion message or Stopped
				// state replaces it.
				if (currentState == States.Aborted)
					return;

				addMessage("SDD analysis complete");
				setDetails();
				ChangeState(States.Stopped);
			}
			catch (Exception)
			{
				// An exception that follows an abort is not reported as Failed.
				if (currentState == States.Aborted) return;

				ChangeState(States.Failed);
			}
		}

		protected void setDetails()
		{
			Details = "Number of determined factor was " + NoFactors;
			Details += ", minimum cluster size of " + MINCLUSTERSIZE + ".";
		}

		/// <summary>
		/// Prints to the console, for each column, how many rows hold -1 and how many hold 1. It
		/// assumes every row is as wide as X[0].
		/// </summary>
		public void dumpStats()
		{
			int[] minussStat = new int[X[0].Length];
			int[] plusStat = new int[X[0].Length];

			for (int i = 0; i < X.Length; i++)
			{
				for (int j = 0; j < X[i].Length; j++)
				{
					if (X[i][j] == -1) minussStat[j]++;
					else if (X[i][j] == 1) plusStat[j]++;
				}
			}
			Console.Write("Minus");
			for (int i = 0; i < minussStat.Length; i++)
			{
				Console.Write("\t" + minussStat[i]);
			}
			Console.Write(Environment.NewLine);
			Console.Write("Plus");
			for (int i = 0; i < plusStat.Length; i++)
			{
				Console.Write("\t" + plusStat[i]);
			}
			Console.Write(Environment.NewLine);
		}

		/// <summary>
		/// Returns a new array; the input is not changed.
		/// </summary>
		public Selection[] removeOnes(Selection[] ss)
		{
			ArrayList r = new ArrayList();

			for (int i = 0; i < ss.Length; i++)
				if (ss[i].NoSelected >= MINCLUSTERSIZE) r.Add(ss[i]);

			Selection[] ss2 = new Selection[r.Count];
			Array.Copy(r.ToArray(), 0, ss2, 0, ss2.Length);

			return ss2;
		}


		/// <summary>
		/// Starts from the filtered ResultSelections. It then groups the still-unselected rows by
		/// ever shorter column prefixes, and returns every inner selection of every step in one
		/// flat array.
		/// </summary>
		public Selection[] getPathSelection()
		{
			SelectionSet currentSelection =
				new SelectionSet(removeOnes(ResultSelections), X.Length);

			ArrayList ret = new ArrayList();
			ret.Add(currentSelection);


			// With D.Length=4 this groups on columns 0–2 and then on columns 0–1. A one-column
			// grouping is never made, because the loop stops before i reaches 0.
			for (int i = D.Length - 2; i > 0; i--)
			{
				Selection[] sdsds = getSelection(i, currentSelection);

				SelectionSet st =
					new SelectionSet(removeOnes(sdsds), X.Length);

				// The next set is built from the previous set and the new one, so rows already
				// grouped are skipped by the next getSelection call.
				currentSelection = new SelectionSet(new Selection[]
				                                    	{
				                                    		(Selection) currentSelection.Clone(),
				                                    		(Selection)
				                                    			st.Clone()
				                                    	},
				                                    X.Length);

				ret.Add(st);
			}


			ArrayList ret2 = new ArrayList();
			for (int j = 0; j < ret.Count; j++)
			{
				SelectionSet srt = (SelectionSet) ret[j];
				for (int k = 0; k < srt.InnerSelections.Length; k++)
					ret2.Add(srt.InnerSelections[k]);
			}

			Selection[] retss = new Selection[ret2.Count];
			Array.Copy(ret2.ToArray(), 0, retss, 0, retss.Length);


			return retss;
		}

		/// <summary>
		/// Groups the rows that ss does not mark by their pattern over columns 0 to maxDims
		/// inclusive, with p for 1, m for -1 and o otherwise. Example: row {1,0,-1,1} with maxDims
		/// 2 gets the key "pom". Rows with the same key share one Selection sized to X.Length.
		/// </summary>
		public Selection[] getSelection(int maxDims, Selection ss)
		{
			try
			{
				Hashtable ht = new Hashtable();

				for (int i = 0; i < X.Length; i++)
				{
					if (ss[i]) continue;

					bool keepIt = false;
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					for (int j = 0; j < X[i].Length; j++)
					{
						if (j > maxDims)
						{
							break;
						}

						if (X[i][j] == 1)
						{
							sb.Append("p");
							keepIt = true;
						}
						else if (X[i][j] == -1)
						{
							sb.Append("m");
							keepIt = true;
						}
						else sb.Append("o");
					}
					// Rows that are all zero over the inspected columns belong to no group.
					if (keepIt)
					{
						string id = sb.ToString();
						if (!ht.Contains(id))
						{
							ht.Add(id, new Selection(X.Length));
						}
						((Selection) ht[id]) [i] = true;
					}
				}
				Console.WriteLine("creating {0} selections", ht.Keys.Count);
				Selection[] ret = new Selection[ht.Keys.Count];
				int co = 0;
				foreach (string s in ht.Keys)
					ret[co++] = (Selection) ht[s];

				ht.Clear();
				ht = null;
				GC.Collect();

				return ret;
			}
			catch (Exception e)
			{
				// Any failure is printed and turns into null, so callers must check for null.
				Console.WriteLine(e);
				return null;
			}
		}

		/// <summary>
		/// Like the full getSelection, but only 1 counts: -1 is written as o, and rows with no 1
		/// are dropped.
		/// </summary>
		public Selection[] getPositiveSelection()
		{
			try
			{
				Hashtable ht = new Hashtable();

				for (int i = 0; i < X.Length; i++)
				{
					bool keepIt = false;
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					for (int j = 0; j < X[i].Length; j++)
					{
						if (X[i][j] == 1)
						{
							sb.Append("p");
							keepIt = true;
						}
						else sb.Append("o");
					}
					if (keepIt)
					{
						string id = sb.ToString();
						if (!ht.Contains(id))
						{
							ht.Add(id, new Selection(X.Length));
						}
						((Selection) ht[id]) [i] = true;
					}
				}
				Console.WriteLine("creating {0} selections", ht.Keys.Count);
				Selection[] ret = new Selection[ht.Keys.Count];
				int co = 0;
				foreach (string s in ht.Keys)
					ret[co++] = (Selection) ht[s];

				ht.Clear();
				ht = null;
				GC.Collect();

				return ret;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				return null;
			}
		}

		/// <summary>
		/// Groups every row by its sign pattern over all columns; no rows are skipped.
		/// </summary>
		public Selection[] getSelection()
		{
			try
			{
				Hashtable ht = new Hashtable();

				for (int i = 0; i < X.Length; i++)
				{
					bool keepIt = false;
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					for (int j = 0; j < X[i].Length; j++)
					{
						if (X[i][j] == 1)
						{
							sb.Append("p");
							keepIt = true;
						}
						else if (X[i][j] == -1)
						{
							sb.Append("m");
							keepIt = true;
						}
						else sb.Append("o");
					}
					if (keepIt)
					{
						string id = sb.ToString();
						if (!ht.Contains(id))
						{
							ht.Add(id, new Selection(X.Length));
						}
						((Selection) ht[id]) [i] = true;
					}
				}
				Console.WriteLine("creating {0} selections", ht.Keys.Count);
				Selection[] ret = new Selection[ht.Keys.Count];
				int co = 0;
				foreach (string s in ht.Keys)
					ret[co++] = (Selection) ht[s];

				ht.Clear();
				ht = null;
				GC.Collect();

				return ret;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				return null;
			}
		}

		/// <summary>
		/// Returns true if a later row of m equals row no over the width of the matching X row. The
		/// last row, and any index beyond it, give false.
		/// </summary>
		protected bool isThereMoreThanOne(int no, int[][] m)
		{
			if (no >= m.Length - 1)
				return false;

			for (int i = no + 1; i < m.Length; i++)
			{
				bool found = true;
				for (int j = 0; j < X[i].Length; j++)
				{
					if (m[i][j] != m[no][j])
					{
						found = false;
						break;
					}
				}
				if (found)
					return true;
			}
			return false;
		}

		~CoRegulationProcess()
		{
			Console.WriteLine("Coregulation process destroyed " + GetHashCode());
		}
	}
}
