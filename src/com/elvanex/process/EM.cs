/*
 * Fits a Gaussian mixture to the rows of a matrix by expectation maximisation, with one standard
 * deviation per component shared by all columns, and turns the fit into row selections. Unless the
 * constructor supplied components, Start seeds them from profile bumps, two-sigma peak patterns
 * and PCA scores of the leftover rows. Start then calls Iterate until Stop clears the loop flag.
 * Each Iterate runs one E/M step in iteration, which reads responsibilities from the _old copies
 * made by new_old, then checks how much the mixing weights moved. On settled checks
 * performSecondStage may split wide components and drop near-duplicates; once it returns false,
 * the next settled check ends the run.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.CompilerServices;

using com.elvanex.connection;
using com.elvanex.model;
using com.elvanex.stats;
using System.Threading;

namespace com.elvanex.process {
	/// <summary>
	/// Expectation maximisation clustering of a data matrix.
	/// </summary>
	public class EM : ProcessState, IDistanceCluster {
	#region Instance Variables
		/// <summary>
		/// Backing delegate for progressHandler; Start and Iterate invoke it with empty EventArgs
		/// after seeding and after every step.
		/// </summary>
		private CalculationProgressEventHandler ca;
		/// <summary>
		/// Filled once by getBumps and reused; doPCAAnalysis seeds one component per bump, and
		/// BumpedClusters regroups rows by them.
		/// </summary>
		public Selection[] Bumps;
		/// <summary>
		/// stdevOfStdevs and meanOfStdevs are filled by calculateStats from v; a component counts
		/// as wide when its std reaches their sum.
		/// </summary>
		protected double stdevOfStdevs;
		protected double meanOfStdevs;

		/// <summary>
		/// input parameters
		/// </summary>

		private Matrix data;
		/// <summary>
		/// Kept equal to the length of P, u and v by setDistribution, setParameter and
		/// initComponents; every loop over components runs to M.
		/// </summary>
		private int M;     //number of mixtures
		/// <summary>
		/// Row count, set by initialise; P_xs and P_x_olds hold one marginal per row.
		/// </summary>
		private int N;     //number of samples
		/// <summary>
		/// Taken from the length of the first row, so all rows are treated as having this many
		/// columns; it is the length of each mean vector.
		/// </summary>
		private int d;     //number of laneNames

		// added to support SDD stopping conditions
		private double[] stdChange;
		/// <summary>
		/// Allocated and filled with 1 on the first checkConvergence call; afterwards only the
		/// length of mixingChange is read, and it fixes how many weights are compared.
		/// </summary>
		private double[] mixingChange;
		private double[][] meanChange;

		/// <summary>
		/// output parameters
		/// </summary>
		public double[] P;	     //P(j)
		/// <summary>
		/// u[j] is the mean vector of component j, P[j] is its weight, and v[j] is one std used for
		/// every column, so each component is spherical.
		/// </summary>
		public double[][] u;	 //u(j)
		public double[] v;	     //v(j)
		/// <summary>
		/// Overwritten on every read of Clusters with the hard label of each row.
		/// </summary>
		protected int[] clusters;

		/// <summary>
		/// temporal variables
		/// </summary>
		private double[] P_old;
		/// <summary>
		/// Snapshot of P, u and v taken by new_old; the M-step reads responsibilities from it, so
		/// rewriting u and v part-way through a step leaves the weights used for later components
		/// unchanged.
		/// </summary>
		private double[][] u_old;
		private double[] v_old;
		/// <summary>
		/// Mixture density of each row under the current and the snapshot parameters; these are the
		/// denominators of the posteriors.
		/// </summary>
		private double[] P_xs, P_x_olds;

		/// <summary>
		/// minimum and maximum values for distribution generation
		/// </summary>
		private double[] Min;
		/// <summary>
		/// Per-column range over all rows, rebuilt whenever initialise runs.
		/// </summary>
		private double[] Max;

		/// <summary>
		/// holder for secondary mean, used when defining secondary mean conversion
		/// </summary>
		private double[][] secondaryMeans;
		/// <summary>
		/// Copies of u, v and P taken in Iterate each time performSecondStage returns true; Start
		/// clears secondaryMeans.
		/// </summary>
		private double[] secondaryStd;
		private double[] secondaryMixing;

	#endregion

	#region Events
		/// <summary>
		/// Add and remove are marked Synchronized, so registering and unregistering lock the
		/// instance.
		/// </summary>
		public event CalculationProgressEventHandler progressHandler {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { ca += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {ca -= value;}
		}

		/// <summary>
		/// Return a list of Selected points in a group co-efficient matrix.
		/// </summary>
		/// <returns></returns>
		public Selection[] getResults() {
			// Mode 1 gives one disjoint selection per hard label from BumpedClusters. Mode 2 gives
			// the two-sigma boxes, which may overlap. Any other Mode returns null.
			if (Mode == 1) {
				//From the clusters go and make a selection
				int[] groups = this.BumpedClusters;
				Selection all = new Selection(this.Data.NumberOfRows, true);
				// Labels run from 0 to the largest label, so there are largest+1 slots; labels
				// {0,2,2} give three slots, and the empty slot 1 is dropped below.
				int noClus = 0;
				for (int i=0; i<groups.Length; i++) {
					if (groups[i] > noClus)
						noClus = groups[i];
				}
				noClus++;
				Selection[] selections = new Selection[noClus];
				for (int a=0; a<selections.Length; a++) {
					selections[a] = new Selection(all.Length);
				}
				for (int i=0; i<groups.Length; i++) {
					// Each row is set only in the slot of its own label.
					selections[groups[i]][i] = true;
				}
				//Take out eemety results
				int isNotNull = 0;
				ArrayList list = new ArrayList();
				//find out if none of the selections have been selected
				for (isNotNull=0; isNotNull<selections.Length; isNotNull++) {
					if (selections[isNotNull].Length != 0) {
						int noSel = 0;
						for (int j=0; j<selections[isNotNull].Length; j++)
							if (selections[isNotNull][j])
								noSel += 1;
						if (noSel != 0) {
							list.Add(selections[isNotNull]);
						}
					}
				}
				if (list.Count != 0) {
					Selection[] nonNull = new Selection[list.Count];
								Array.Copy(list.ToArray(), 0, nonNull, 0, nonNull.Length);
					return nonNull;
				} else {
					return null;
				}
			} else if (Mode == 2) {
				// A row may fall in several boxes or in none; empty boxes are dropped, and null is
				// returned if all are empty.
				Selection[] groups = this.getOverlappingSelections();
				ArrayList list = new ArrayList();
				for (int a=0; a<groups.Length; a++) {
					if (groups[a].NoSelected != 0) {
						list.Add(groups[a]);
					}
				}
				if (list.Count != 0) {
					Selection[] nonNull = new Selection[list.Count];
								Array.Copy(list.ToArray(), 0, nonNull, 0, nonNull.Length);
					return nonNull;
				} else {
					return null;
				}
			}
			return null;
		}
		public string getDetails() {
			return "EM - automatic seeding using SDD";
		}
		public void doAnalysis() {
			// Runs Start on the calling thread, not on AssociatedThread.
			Start();
		}

		/// <summary>
		/// Loop flag for Start, cleared by Stop; IsRunning and hasStopped report it, so before the
		/// first Start they say stopped.
		/// </summary>
		protected bool ever = false;
		/// <summary>
		/// Set by the parameter constructor, so Start skips PCA seeding and iterates from the
		/// supplied components.
		/// </summary>
		protected bool givenDistribution = false;
		protected bool useSecondary = true;
		protected bool useTertiary = false;
		/// <summary>
		/// Running maximum of every responsibility computed by P_j_x_old; it only ever rises.
		/// </summary>
		protected double LargeNumber = 0;
		/// <summary>
		/// A publicized number of iterations
		/// </summary>
		public int NoIterations = 0;
		/// <summary>
		/// Set when performSecondStage returns false; the next settled convergence check then stops
		/// the run.
		/// </summary>
		protected bool convergeCheckDone = false;
		/// <summary>
		/// Largest std seen by an earlier performSecondStage call.
		/// </summary>
		protected double lastMaxStd = 0;

		/// <summary>
		/// isFirst and isSecond record whether that largest std rose on successive
		/// performSecondStage calls.
		/// </summary>
		protected bool isFirst = false;
		protected bool isSecond = false;

		//affects finishing criterion
		private double minRateOfChange = 0.1;
		/// <summary>
		/// Factor count handed to Sdd in doaSDDAnalysis and shown in the details string.
		/// </summary>
		public int NoFactors = 10;
		/// <summary>
		/// Latched by iteration when a std becomes zero or NaN. From then on iteration returns at
		/// once, P stops changing, and the mixing check settles.
		/// </summary>
		private bool converged = false;
		/// <summary>
		/// Selects how getResults builds its selections; see getResults.
		/// </summary>
		public int Mode = 1;
	#endregion

	#region Constructors
		/// <summary>
		/// Constructor where passed with parameters to get results, faster but less accurate.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="mixing"></param>
		/// <param name="mu"></param>
		/// <param name="std"></param>
		public EM(Matrix data, double[] mixing, double[][] mu, double[] std) {
			// initialise must run first, because setDistribution sizes u_old from d and P_xs from
			// N.
			this.initialise(data);
			// The arrays are stored by reference, so later EM steps write into the caller's
			// mixing, mu and std.
			setDistribution(mixing, mu, std);
			givenDistribution = true;
			DisplayName = "Expectation maximisation";
			Id = "EM";
			// The thread is created with Start as its entry point but is not started here.
			this.AssociatedThread = new Thread(new ThreadStart(Start));
						this.AssociatedThread.Name = "EMThread";
		}

		/// <summary>
		/// This is the constructor used in the GAT tester.
		/// </summary>
		public EM() {
			// No data or components are set. Data must be assigned before Start: without data,
			// seeding returns early, reading v then fails, and Start reports Failed.
			DisplayName = "Expectation maximisation";
			Id = "EM";
			this.AssociatedThread = new Thread(new ThreadStart(Start));
						this.AssociatedThread.Name = "EMThread";
		}

	#endregion

	#region Public Methods
		public Selection[] getOverlappingSelections() {
			// One selection per component, in component order, each sized to the row count.
			Selection[] selections = new Selection[this.v.Length];
			for (int j=0; j<selections.Length; j++) {
				selections[j] = new Selection(Data.NumberOfRows, false);
				for (int i=0;i<Data.NumberOfRows;i++) {
					bool inRange = true;
					for (int k=0; k<this.Data.NumberOfColumns; k++) {
						// A row stays in range only if every column lies within u[j][k] ± 2·v[j];
						// a mean of 1.0 with std 0.25 accepts 0.5 to 1.5.
						if (Data[i][k] > this.u[j][k]+(this.v[j]*2) || Data[i][k] < this.u[j][k]-(this.v[j]*2)) {
							inRange = false;
							break;
						}
					}
					if (inRange)
						selections[j][i] = true;
				}
			}
			return selections;
		}
		/// <summary>
		/// Calculates some stats of the standard deviations
		/// </summary>
		protected void calculateStats() {
			// Mean and sample standard deviation (divisor count−1) of the component stds. Stds 1,
			// 2 and 3 give mean 2 and stdev 1, so only the std of 3 reaches the threshold. With
			// one component the divisor is zero, 0/0 gives NaN, and every later test against the
			// threshold is false.
			meanOfStdevs = 0;
			stdevOfStdevs = 0;
			for (int a=0; a<this.v.Length; a++) {
				meanOfStdevs += v[a];
			}
			meanOfStdevs /= v.Length;
			for (int a=0; a<this.v.Length; a++) {
				this.stdevOfStdevs += (v[a]-this.meanOfStdevs)*(v[a]-meanOfStdevs);
			}
			this.stdevOfStdevs = Math.Sqrt(this.stdevOfStdevs/(v.Length-1));
		}

		/// <summary>
		/// Use secondary stopping function?
		/// </summary>
		public bool UseSecondary {
			get { return useSecondary;}
			set { useSecondary = value;}
		}
		/// <summary>
		/// Use tertiary action
		/// </summary>
		public bool UseTertiary {
			get { return this.useTertiary;}
			set { this.useTertiary = value;}
		}
	#region Data

		/// <summary>
		/// Gets a matrix that represents the probabilities of a point being in a group.
		/// </summary>
		/// <returns></returns>
		public Matrix getEMMatrix() {
			// Rows of the result are components and columns are data rows. Each cell is
			// matchDistribution, a density without the mixing weight, so columns need not sum to
			// one.
			double[,] data = new double[P.Length, this.Data.NumberOfRows];
			for (int x=0; x<data.GetLength(0); x++) {
				for (int y=0; y<data.GetLength(1); y++) {
					data[x,y] = matchDistribution(y, x);
				}
			}
			return new PopulatedMatrix(data, data.GetLength(0), data.GetLength(1));
		}

		public Matrix Data {
			get { return data;}
			// Null is ignored. A new matrix resets N, d and the ranges, but the components stay
			// until Start reseeds them, which it does not for components given to the constructor.
			set { if (value == null) return; data = value; initialise(data);}
		}
	#endregion

	#endregion
	#region initalisation
		protected void initComponents(int[][] components, double[] mixing) {
			// Does nothing without data. components[a] lists the row indices of component a;
			// mixing becomes P by reference and must have one entry per component.
			if (data == null) return;
			v = new double[components.Length];
			P = mixing;
			M = mixing.Length;
			u = new double[components.Length][];
			for (int a=0; a<u.Length; a++)
				u[a] = new double[d];

			P_old = new double[M];
			u_old = new double[M][];
			for (int a=0; a<u_old.Length; a++)
				u_old[a] = new double[d];
			v_old = new double[M];
			P_xs = new double[N];
			P_x_olds = new double[N];
			// Each mean is the plain average of the member rows; an empty member list divides by
			// zero and gives NaN.
			for (int a=0; a<components.Length; a++) {
				for (int b=0; b<components[a].Length; b++)
					for (int c=0; c<d; c++)
						u[a][c] += data[components[a][b]][c];
				for (int c=0; c<d; c++)
					u[a][c] /= components[a].Length;
			}

			// Pooled std over all d columns of all members, divided by d·n−1. Members (0,0) and
			// (2,2) have mean (1,1), squared deviations totalling 4 and divisor 3, so std ≈ 1.155.
			for (int a=0; a<components.Length; a++) {
				for (int b=0; b<components[a].Length; b++) {
					for (int c=0; c<d; c++) {
						v[a] += (data[components[a][b]][c]-u[a][c])*
							(data[components[a][b]][c]-u[a][c]);
					}
				}
				v[a] = Math.Sqrt(v[a]/((d*components[a].Length)-1));
			}
		}
		private void initialise(Matrix data) {
			this.data = data;
			// N is the row count and d the first row's length. Min and Max start from row 0 and
			// widen over the other rows.
			N = data.Length;
			d = data[0].Length;
			// this is a tricky one, need to go through data to find out max and min
			Min = new double[d];
			Max = new double[d];
			for (int c=0; c<this.d; c++) {
				Min[c] = data[0][c];
				Max[c] = data[0][c];
				for (int c2=1; c2<N; c2++) {
					if (Min[c] > data[c2][c]) Min[c] = data[c2][c];
					else if (Max[c] < data[c2][c]) Max[c] = data[c2][c];
				}
			}
		}
		protected void setDistribution(double[] mixing, double[][] mu, double[] std) {
			// All three arrays must have one entry per component, or an exception is thrown before
			// any field changes. The snapshot and marginal buffers are reallocated as zeros, so
			// new_old must run before anything reads them.
			if (mixing.Length != mu.Length || mu.Length != std.Length)
				throw new Exception("Distributions do not match");
			this.M = mixing.Length;
			this.P = mixing;
			this.v = std;
			this.u = mu;

			P_old = new double[M];
			u_old = new double[M][];
			for (int a=0; a<u_old.Length; a++)
				u_old[a] = new double[d];
			v_old = new double[M];
			P_xs = new double[N];
			P_x_olds = new double[N];
		}
		/// <summary>
		/// Seeds three components with weight 1/3 and std 0.05, and means of 0.25, 0.75 and 0.5 in
		/// the first five columns. It indexes v[2] and u[*][4], so M must be at least 3 and d at
		/// least 5. Any components past the third get weight 1/3 with zero std and mean.
		/// </summary>
		private void setParameter(int M) {
			//the following is extremly stupid and simple ...
			this.M = M;

			P = new double[M];
			u = new double[M][];
			for (int a=0; a<u.Length; a++)
				u[a] = new double[d];
			v = new double[M];

			P_old = new double[M];
			u_old = new double[M][];
			for (int a=0; a<u.Length; a++)
				u_old[a] = new double[d];
			v_old = new double[M];
			P_xs = new double[N];
			P_x_olds = new double[N];

			for (int i=0; i<M; i++)
				P[i] = 1.0 / 3.0;
			v[0] = 0.05;
			v[1] = 0.05;
			v[2] = 0.05;

			u[0][1] = 0.25;
			u[0][0] = 0.25;
			u[0][2] = 0.25;
			u[0][3] = 0.25;
			u[0][4] = 0.25;

			u[1][0] = 0.75;
			u[1][1] = 0.75;
			u[1][2] = 0.75;
			u[1][3] = 0.75;
			u[1][4] = 0.75;

			u[2][0] = 0.5;
			u[2][1] = 0.5;
			u[2][2] = 0.5;
			u[2][3] = 0.5;
			u[2][4] = 0.5;
		}
	#endregion
	#region internal states transistion
		private void new_old() {
			// Copies element by element, so later writes to P, u and v leave the snapshot
			// unchanged.
			for (int j=0; j<M; j++) {
				P_old[j] = P[j];
				v_old[j] = v[j];
				for (int k=0; k<d; k++)
					u_old[j][k] = u[j][k];
			}
		}
		/// <summary>
		/// Spherical Gaussian density exp(−|x−u|²/(2v²)) / (2πv²)^(d/2); d/2D keeps the exponent
		/// fractional for odd d. With d=1, v=1 and x=u the value is 1/√(2π) ≈ 0.399. A zero std
		/// gives NaN.
		/// </summary>
		private double P_x_j(int n, int j) {
			int l;
			double lhs = 0;
			for (l=0; l<d; l++)
				lhs += (data[n][l]-u[j][l])*(data[n][l]-u[j][l]) ;
			lhs /= (-2 * v[j] * v[j]);
			double val = Math.Exp (lhs) / Math.Pow(2 * Math.PI * v[j] * v[j],d/2D);

			return val;
		}
		private double P_j_x(int n, int j) {
			// Posterior of component j for row n under the current parameters; P_x must have
			// filled P_xs first.
			return P_x_j(n, j) * P[j] / P_xs[n];
		}
		/// <summary>
		/// The marginal of a row is the weighted sum of all component densities.
		/// </summary>
		public void P_x() {
			for (int i=0; i<N; i++) {
				int j;
				double val = 0;
				for (j=0; j<M; j++) {
					val += P_x_j(i, j)*P[j];
				}
				P_xs[i] = val;
			}
		}
		/// <summary>
		/// Same density as P_x_j, computed from u_old and v_old.
		/// </summary>
		private double P_x_j_old(int n, int j) {
			int l;
			double lhs = 0;
			for (l=0; l<d; l++)
				lhs += (data[n][l]-u_old[j][l])*(data[n][l]-u_old[j][l]) ;
			lhs /= (-2 * v_old[j] * v_old[j]);
			double val = Math.Exp (lhs) / Math.Pow(2 * Math.PI * v_old[j] * v_old[j],d/2D);

			return val;
		}
	#endregion

		public Selection[] getPeakSelections() {
			// Groups rows by their pattern of extreme columns. Per column the mark is p above
			// mean+2·sd, m below mean−2·sd, and o otherwise. With three columns, a row that is
			// high only in the first has pattern poo and shares a selection with every other poo
			// row. Rows with no extreme column join no selection. The result follows Hashtable
			// order.
			Matrix data = this.Data;
			Hashtable hash = new Hashtable();
			for (int x=0; x<data.NumberOfRows; x++) {
				bool added = false;
				StringBuilder pattern = new StringBuilder();
				ArrayList selected = new ArrayList();
				for (int y=0; y<data.NumberOfColumns; y++) {
					double hi = data.Statistics.getColMeans()[y]+(data.Statistics.getColStdDevs()[y]*2);
					double lo = data.Statistics.getColMeans()[y]-(data.Statistics.getColStdDevs()[y]*2);
					if (data[x][y] > hi) {
						pattern.Append("p");
						added = true;
					}
					else if (data[x][y] < lo) {
						pattern.Append("m");
						added = true;
					}
					else
						pattern.Append("o");
				}
				if (added) {
					string pat = pattern.ToString();
					if (!hash.Contains(pat)) {
						hash.Add(pat, new Selection(data.NumberOfRows));
					}
					((Selection)hash[pat])[x] = true;
				}
			}
			Selection[] selecs = new Selection[hash.Keys.Count];
			int count=0;
			foreach (string sel in hash.Keys) {
				selecs[count++] = (Selection)hash[sel];
			}
			return selecs;
		}

		/// <summary>
		/// Same value as matchDistribution, negated when the residuals x−u summed over columns are
		/// negative; residuals −1 and 0.5 sum to −0.5, so the density is returned with a minus
		/// sign.
		/// </summary>
		private double matchDistributionWithNegativeResiduals(int n, int j) {
			int l;
			double lhs = 0;
			double r = 0;
			for (l=0; l<d; l++) {
				lhs += (data[n][l]-u[j][l])*(data[n][l]-u[j][l]) ;
				r += data[n][l]-u[j][l];
			}
			lhs /= (-2 * v_old[j] * v_old[j]);
			double val = Math.Exp (lhs) / Math.Pow(2 * Math.PI * v[j] * v[j],d/2D);

			if (r < 0) return -val;
			else return val;
		}
		/// <summary>
		/// Density without the mixing weight, used for hard assignment. The exponent is scaled by
		/// v_old and the normaliser by v, so the value matches P_x_j only after new_old has run.
		/// </summary>
		private double matchDistribution(int n, int j) {
			int l;
			double lhs = 0;
			for (l=0; l<d; l++)
				lhs += (data[n][l]-u[j][l])*(data[n][l]-u[j][l]) ;
			lhs /= (-2 * v_old[j] * v_old[j]);
			double val = Math.Exp (lhs) / Math.Pow(2 * Math.PI * v[j] * v[j],d/2D);

			return val;
		}

		/// <summary>
		/// Mixture density at any point x of length d, under the current parameters.
		/// </summary>
		private double pdf(double[] x) {
			int k, j;
			double lhs=0;
			double val=0;
			for (j=0; j<M; j++) {
				lhs = 0;
				for (k=0; k<d; k++)
					lhs += (x[k]-u[j][k])*(x[k]-u[j][k]);
				lhs /= (-2 * v[j] * v[j]);
				lhs = Math.Exp(lhs) / Math.Pow(2 * Math.PI * v[j] * v[j],d/2D);
				val += lhs * P[j];
			}
			return val;
		}

		private double P_j_x_old(int n, int j) {
			// A zero marginal, where every density underflowed, returns 1, so the row counts fully
			// toward every component instead of dividing by zero.
			if (P_x_olds[n] == 0) {
				return 1;
			} else {
				double val = P_x_j_old(n, j) * P_old[j] / P_x_olds[n];
				if (val > LargeNumber) {
					LargeNumber = val;
				}
				return val;
			}
		}
		/// <summary>
		/// Fills P_x_olds from the snapshot parameters; P_j_x_old divides by it.
		/// </summary>
		private void P_x_old() {
			for (int i=0; i<N; i++) {
				int j;
				double val = 0;
				for (j=0; j<M; j++)
					val += (P_x_j_old (i, j) * P_old[j]);
				this.P_x_olds[i] = val;
			}
		}

		/// <summary>
		/// Rebuilds the components from hard labels: clusters holds one label per row and groups
		/// the row count per label. Labels with no rows vanish, so M shrinks. With N=10 and only
		/// labels 0 and 2 present, this gives two components weighted groups[0]/10 and
		/// groups[2]/10.
		/// </summary>
		protected void recalculateComponents(int[] groups, int[] clusters) {
			//find out which points are mapped to which cluster
			Hashtable hash = new Hashtable();
			for (int a=0; a<clusters.Length; a++) {
				if (!hash.ContainsKey(clusters[a]))
					hash.Add(clusters[a], new ArrayList());
				ArrayList list = (ArrayList)hash[clusters[a]];
				list.Add(a);
			}
			int count = 0;
			int[][] components = new int[hash.Keys.Count][];
			// Both loops enumerate the same unmodified Hashtable, so components[i] and mixing[i]
			// refer to the same label.
			foreach(int key in hash.Keys) {
				ArrayList list = (ArrayList)hash[key];
				components[count] = new int[list.Count];
				for (int a=0; a<list.Count; a++) {
					components[count][a] = (int)list[a];
				}
				count++;
			}
			int total = 0;
			// total equals the row count, since groups counts each row once.
			for (int a=0; a<groups.Length; a++) total += groups[a];
			double[] mixing = new double[count];
			int m = 0;
			foreach (int key in hash.Keys)
				mixing[m++] = ((double)groups[key])/((double)total);
			initComponents(components, mixing);
		}

		/// <summary>
		/// Do an iteration. Used for GAT testing
		/// </summary>
		/// <returns></returns>
		private bool iteration() {
			// Once converged is latched, no further updates happen.
			if (converged) return false;
			// The snapshot must come first, because every responsibility below reads u_old, v_old
			// and P_old.
			new_old();
			if (this.currentState == States.Aborted) return false;
			int i, j, k;
			// A component with no rows triggers a reseed from the current labels, and the step
			// ends without the M-step.
			int[] groups = matchGroups();
			// Right after new_old, the two marginal arrays hold the same values.
			P_x();
			P_x_old();
				if (this.currentState == States.Aborted) return false;
			for (int a=0; a<groups.Length; a++) {
				if (this.currentState == States.Aborted) return false;
				if (groups[a] == 0) {
					recalculateComponents(groups, this.Clusters);
					return true;
				}

			}

			for (j=0; j<M; j++) {
				if (this.currentState == States.Aborted) return false;
				// P_x_sum is the effective row count of component j, the sum of its
				// responsibilities with NaN values skipped.
				double P_x_sum = 0;
				for (i=0; i<N; i++) {
					if (this.currentState == States.Aborted) return false;
					double val = P_j_x_old(i, j);
					if (double.IsNaN(val))
						P_x_sum += 0;
					else
						P_x_sum += P_j_x_old(i, j);
				}
				for (k=0; k<d; k++) {
					if (this.currentState == States.Aborted) return false;
					// Weighted mean Σr·x / Σr, with r taken from the snapshot; a zero P_x_sum
					// makes the mean NaN.
					u[j][k] = 0;
					for (i=0; i<N; i++) {
						if (this.currentState == States.Aborted) return false;
						double val = P_j_x_old(i, j);
						if (!double.IsNaN(val))
							u[j][k] += P_j_x_old(i, j)*data[i][k];
					}
					u[j][k] /= P_x_sum;
				}
				// Responsibility-weighted squared distance to the new mean, divided by P_x_sum·d,
				// then square-rooted. One row at distance² 0.08 with r=1 and d=2 gives v = √0.04 =
				// 0.2.
				v[j] = 0;
				for (i=0; i<N; i++) {
					if (this.currentState == States.Aborted) return false;
					double sum = 0;
					for (k=0; k<d; k++) {
						sum += (data[i][k]-u[j][k])*(data[i][k]-u[j][k]);
					}
					double val = P_j_x_old(i, j);
					if (!double.IsNaN(val))
						v[j] += sum*P_j_x_old(i,j);
				}
				v[j] /= P_x_sum*d;
				v[j] = Math.Sqrt(v[j]);
				// A NaN or zero std latches converged, which ends the updates.
				if (double.IsNaN(v[j])) converged = true;
				if (v[j] == 0) converged = true;
				// The new weight is the mean responsibility over all N rows.
				P[j] = P_x_sum/N;
				if (this.currentState == States.Aborted) return false;
			}
			return true;
		}
		private void display() {
			string newline = "\n";
			for (int i=0; i<M; i++) {
				Console.WriteLine("P["+i+"] = "+P[i]+newline);
				Console.WriteLine("V["+i+"] = "+v[i]+newline);
			}
			Console.WriteLine(newline);
		}
	#region SDD
		/// <summary>
		/// When iterations occur, attempt to match points into groups
		/// </summary>
		/// <returns></returns>
		public int[] matchGroups() {
			// Returns counts per component, not labels per row. Each row is counted under the
			// component with the largest matchDistribution. maxVal starts at 0 and the test is
			// strict, so ties go to the lower index and all-zero rows go to component 0.
			int[] groups = new int[this.data.NumberOfRows];
			for (int i=0; i<this.data.Length; i++) {
				double maxVal = 0;
				for (int j=0; j<M; j++) {
					double val = this.matchDistribution(i, j);
					if (val > maxVal) {
						groups[i] = j;
						maxVal = val;
					}
				}
			}
			int[] counts = new int[M];
			for (int i=0; i<groups.Length; i++)
				counts[groups[i]]++;
			return counts;
		}

		public int[] BumpedClusters {
			get {
				// Without tertiary mode or bumps, this is the same as Clusters.
				if (!this.useTertiary)return this.Clusters;
				if (this.Bumps == null || Bumps.Length == 0) return this.Clusters;

				//determine outlier leptokurtic distributions
				calculateStats();

				// clus is the same array that Clusters stored in the clusters field, so the labels
				// written below also appear there until Clusters is read again.
				int[] clus = this.Clusters;

				ArrayList list = new ArrayList();
				for (int clust=0; clust<this.v.Length; clust++) {
					if ((this.v[clust] >= this.meanOfStdevs + this.stdevOfStdevs)) {
						list.Add(clust);
					}
				}
				int[] leptoCluster = new int[list.Count];
				Array.Copy(list.ToArray(), 0, leptoCluster, 0, leptoCluster.Length);
				list = new ArrayList();

				Hashtable map = new Hashtable();
				int no = 0;
				// no ends as the largest existing label, and new labels start at no+1; map holds
				// the rows labelled with a wide component.
				for (int b=0; b<clus.Length; b++) {
					if (no < clus[b])
						no = clus[b];
					for (int a=0; a<leptoCluster.Length; a++) {
						if (clus[b] == leptoCluster[a]) {
							map.Add(b, null);
							a = leptoCluster.Length;
						}
					}
				}

				ArrayList[] bumpHashes = new ArrayList[Bumps.Length];
				// A bump with more than one row is taken over when its first row found in map
				// belongs to a wide component. All its rows go into bumpHashes[a], and that entry
				// row is removed from map.
				for (int a=0; a<this.Bumps.Length; a++) {
					bumpHashes[a] = new ArrayList();
					for (int b=0; b<Bumps[a].Length; b++) {
						if (Bumps[a].NoSelected > 1) {
							if (Bumps[a][b]) {
								//this is the one we deal with
								if (map.ContainsKey(b)) {
									for (int c=0; c<Bumps[a].Length; c++) {
										if (Bumps[a][c]) bumpHashes[a].Add(c);
									}
									map.Remove(b);
									b = Bumps[a].Length;
								}
							}
						}
					}
				}

				// Each taken bump gets a fresh label, and one-row lists are pooled into a last
				// group; with largest label 4, two taken bumps get labels 5 and 6.
				ArrayList newOnes = new ArrayList();
				ArrayList singles = new ArrayList();
				//need to fix those that've not been associated to a bump
				for (int b=0; b<bumpHashes.Length; b++) {
					if (bumpHashes[b].Count == 1)
						singles.Add(bumpHashes[b][0]);
					else if (bumpHashes[b].Count != 0) {
						newOnes.Add(bumpHashes[b]);
					}
				}
				if (singles.Count != 0)
					newOnes.Add(singles);

				//update clustering
				for (int a=0; a<newOnes.Count; a++) {
					ArrayList l = (ArrayList)newOnes[a];
					for (int j=0; j<l.Count; j++) {
						int i = (int)l[j];
						clus[i] = no+1+a;
					}
				}
				return clus;
			}
		}

		public int[] Clusters {
			get {
				// Labels are recomputed on every read with the same argmax rule as matchGroups, so
				// a row whose densities are all zero gets label 0.
				this.clusters = new int[this.data.NumberOfRows];
				for (int i=0; i<this.data.Length; i++) {
					double maxVal = 0;
					for (int j=0; j<M; j++) {
						double val = this.matchDistribution(i, j);
						if (val > maxVal) {
							clusters[i] = j;
							maxVal = val;
						}
					}
				}
				return this.clusters;
			}
		}
	#endregion
	#region PCA
		/// <summary>
		/// Perform an SDD to get initial selections
		/// </summary>
		public Selection[] doaSDDAnalysis() {
			// Runs SDD with NoFactors factors and 50 iterations on the transposed data. Rows of
			// sdd.X are grouped by sign pattern: 1 gives p, −1 gives m, anything else o. Rows with
			// no 1 or −1 join no selection.
			if (this.data == null) return null;
			Sdd sdd = new Sdd();
			sdd.noFactors = this.NoFactors;
			sdd.noIterations = 50;
			sdd.MainData = ((PopulatedMatrix)new MatrixTranspose().transform(this.Data)).InternalData;
			sdd.doSdd();
			int[][] res = sdd.X;
			System.Collections.Hashtable hash = new System.Collections.Hashtable();
			for (int i=0; i<res.Length; i++) {
				bool added = false;
				StringBuilder pattern = new StringBuilder();
				for (int j=0; j<res[i].Length; j++) {
					if (res[i][j] == 1) {
						pattern.Append("p");
						added = true;
					}
					else if (res[i][j] == -1) {
						pattern.Append("m");
						added = true;
					}
					else
						pattern.Append("o");
				}
				if (added) {
					string pat = pattern.ToString();
					if (!hash.Contains(pat)) {
						hash.Add(pat, new Selection(res.Length));
					}
					((Selection)hash[pat])[i] = true;
				}
			}
			Selection[] selecs = new Selection[hash.Keys.Count];
			int count=0;
			foreach (string sel in hash.Keys)
				selecs[count++] = (Selection)hash[sel];
			// Drops the references and forces a full garbage collection before returning.
			sdd = null;
			hash.Clear();
			hash = null;
			GC.Collect();
			return selecs;
		}
		public void doPCAAnalysis() {
			// Seeds one component per bump and per peak pattern, plus components for the orphan
			// rows that fall in none of those selections.
			if (data == null) return;
			if (this.Bumps == null)
				getBumps();
			Selection[] peaks = this.getPeakSelections();
			Selection[] sels = new Selection[this.Bumps.Length+peaks.Length];
			Array.Copy(this.Bumps, 0, sels, 0, this.Bumps.Length);
			Array.Copy(peaks, 0, sels, this.Bumps.Length, peaks.Length);
			Selection orphans = new Selection(data.Length, true);
			for (int a=0; a<data.Length; a++) {
				for (int b=0; b<sels.Length; b++) {
					if (sels[b][a]) {
						orphans[a] = false;
						break;
					}
				}
			}
			// factorLoadings = data × eigenvectors gives each row one score per principal axis.
			// The comparison keeps the smaller value, so each orphan goes to the axis with its
			// lowest score.
			PCA pca = new PCA(data);
			pca.doAnalysis();
			Matrix evectors = new PopulatedMatrix(pca.EigenVectors, pca.EigenVectors.GetLength(0), pca.EigenVectors.GetLength(1));
			double[] evalues = pca.EigenValues;

			Matrix factorLoadings = MatrixMaths.multiply(data, evectors);

			//work out component loadings and allocate orphans
			ArrayList[] list = new ArrayList[evalues.Length];
			for (int i=0; i<evalues.Length; i++) {
				list[i] = new ArrayList();
			}
			for (int i=0; i<factorLoadings.Length; i++) {
				if (orphans[i])
				{
					double max = factorLoadings[i][0];
					int dim = 0;
					for (int j=1; j<factorLoadings[i].Length; j++) {
						if (max > factorLoadings[i][j]) {
							max = factorLoadings[i][j];
							dim = j;
						}
					}
					list[dim].Add(i);
				}
			}

			// Non-empty orphan groups come first, then bumps, then peaks, matching the order of
			// mixings below.
			int counter = 0;
			int clusCount = 0;
			for (int i=0; i<list.Length; i++) {
				if (list[i].Count != 0) clusCount++;
			}
			clusCount += sels.Length;

			int[][] comps = new int[clusCount][];
			for (int i=0; i<list.Length; i++) {
				if (list[i].Count != 0) {
					comps[counter] = new int[list[i].Count];
					Array.Copy(list[i].ToArray(), 0, comps[counter], 0, comps[counter].Length);
					counter++;
				}
			}
			for (int i=0; i<sels.Length; i++) {
				comps[counter] = new int[sels[i].NoSelected];
				int pos = 0;
				for (int j=0; j<sels[i].Length; j++) {
					if (sels[i][j])
						comps[counter][pos++] = j;
				}
				counter++;
			}

			// Each weight is a group's size over the row count, so a 20-row bump among 100 rows
			// gets 0.2. A row can sit in both a bump and a peak, so the weights are not normalised
			// and may sum to more than one.
			double[] mixings = new double[clusCount];
			double total = 0;
			for (int i=0; i<evalues.Length; i++)
				if (list[i].Count != 0) {
				total += evalues[i];
			}
			counter=0;
			double num2 = (double)(orphans.NoSelected)/(double)orphans.Length;
			for (int i=0; i<list.Length; i++) {
				if (list[i].Count != 0) {
					mixings[counter] = (double)(list[i].Count)/(double)orphans.Length;
					counter++;
				}
			}
			for (int i=0; i<sels.Length; i++) {
				mixings[counter++] = (double)sels[i].NoSelected/(double)sels[i].Length;
			}
			// initComponents derives the means and stds from the member rows; new_old then fills
			// the freshly zeroed snapshot.
			this.initComponents(comps, mixings);
			//save old parameters
			this.new_old();
			return;
		}
	#endregion
		/// <summary>
		/// Sets the details.
		/// </summary>
		protected void setDetails() {
			this.Details = "Factor size of "+NoFactors;
			if (UseSecondary)
				this.Details += ", with distribution convergence/divergence";
			else
				this.Details += ", without distribution convergence/divergence";
			if (this.UseTertiary)
				this.Details +="and with bump detection.";
			else
				this.Details +=".";
		}

		/// <summary>
		/// Run the expectation maximisation process.
		/// </summary>
		public void Start() {
			// Exceptions end in the Failed state and are rethrown as ArgumentException, except a
			// ThreadAbortException while the state is Aborted, which returns quietly.
			try {
						this.addMessage("Started EM analysis");
						addMessage("Calculating initial components");
			//calculate initial componenets, unless the constructor was given them
						if (!givenDistribution)
							this.doPCAAnalysis();
						this.addMessage("Initial components: "+this.v.Length);
			
						if (this.ca != null)
							this.ca(this, new EventArgs());
			// Only these three and NoIterations are reset here; isFirst, isSecond, lastMaxStd,
			// converged and mixingChange keep their values from any earlier run.
			secondaryMeans = null;
			convergeCheckDone = false;
			NoIterations = 0;
						setDetails();
						ever = true;
						// Stop, called by Iterate on final convergence or from another thread,
						// ends the loop after the current pass; Thread.Sleep(0) gives up the rest
						// of the time slice.
						while (ever) {
							if (this.currentState == States.Aborted) return;
							this.Iterate();
							this.addMessage("Components: "+this.v.Length);
							if (this.currentState == States.Aborted) return;
							Thread.Sleep(0);
						}
						if (this.currentState == States.Aborted) return;
						// Stopped is set only on a normal finish, never after an abort.
						this.ChangeState(States.Stopped);
					} catch (Exception ex) {
						if (this.currentState == States.Aborted)
							if (ex is ThreadAbortException)return;
						this.addMessage("Internal error " + ex);
						this.ChangeState(States.Failed);
						throw new ArgumentException("Error in calculating cosine clusters: " + ex, "prob");
					}

		}

		public bool IsRunning() {
			return ever;
		}
		public bool hasStopped() {
			return !ever;
		}

		/// <summary>
		/// Only clears the flag; any Iterate already running completes.
		/// </summary>
		public void Stop() {
			this.ever = false;
		}

		/// <summary>
		/// Get the bumps in a dataset. These cause problems in the cluster detection.
		/// </summary>
		protected void getBumps() {
			// ProfileBuilder runs once on the transposed data; later calls reuse Bumps.
			if (this.Bumps == null) {
				ProfileBuilder pb = new ProfileBuilder();
				pb.Data = ((PopulatedMatrix)new MatrixTranspose().transform(this.Data)).InternalData;
				pb.doAnalysis();
				this.Bumps = pb.getSelection();
			}
		}


		/// <summary>
		/// Convergence checker.
		/// return true if we've converged, else false.
		/// </summary>
		/// <returns></returns>
		public bool checkConvergence() {
			// The first call only allocates and reports not converged, so at least two steps run.
			// Later calls report convergence when every compared weight moved at most
			// minRateOfChange relative to new plus old. P=0.3 and P_old=0.2 give 0.1/0.5 = 0.2, so
			// that weight is still moving.
			if (mixingChange == null) {
				mixingChange = new double[this.P.Length];
				for (int i=0; i<mixingChange.Length; i++)
					mixingChange[i] = 1;
				stdChange = new double[this.P.Length];
				for (int i=0; i<stdChange.Length; i++)
					stdChange[i] = 1;
				meanChange = new double[u.Length][];
				for (int i=0; i<meanChange.Length; i++) {
					meanChange[i] = new double[u[i].Length];
					for (int j=0; j<meanChange[i].Length; j++)
						meanChange[i][j] = 1;
				}
				return false;
			}
			else {
				// Double division does not throw, so 0/0 gives NaN, fails the test and counts as
				// settled. The catch turns an index past the end of P, when fewer components
				// remain than at the first call, into convergence.
				for (int i=0; i<this.mixingChange.Length; i++) {
					try {
						double val = Math.Abs(this.P[i]-this.P_old[i])/Math.Abs(this.P[i]+this.P_old[i]);
						if (val > minRateOfChange)
							return false;
			    }
					catch (Exception) {
						return true;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Runs one step, then the convergence and staging logic.
		/// </summary>
		public void Iterate() {
			if (this.currentState == States.Aborted) return;
			this.iteration();
			if (this.currentState == States.Aborted) return;
			NoIterations++;
			// P_old still holds the weights from before this step, because iteration took the
			// snapshot first; new_old then advances it.
			bool hasConverged = this.checkConvergence();
			this.new_old();
			// On a settled check, performSecondStage runs; while it returns true its result is
			// snapshotted and iteration goes on. Once it returns false, convergeCheckDone makes
			// the next settled check final.
			if (hasConverged) {
				if (convergeCheckDone) {
					this.addMessage("All converged");
					if (UseTertiary) {
						this.addMessage("Checking bumps");
						getBumps();
					}
					this.addMessage("Completed EM");
					Stop();
				}
				else {
					if (this.performSecondStage()) {
						this.addMessage("Checking second stage convergence");
						if (this.currentState == States.Aborted) return;

						secondaryMeans = new double[this.u.Length][];
						secondaryStd = new double[this.v.Length];
						secondaryMixing = new double[this.P.Length];
						for (int i=0; i<this.secondaryMeans.Length; i++) {
							secondaryStd[i] = this.v[i];
							secondaryMixing[i] = this.P[i];
							secondaryMeans[i] = new double[this.u[i].Length];
							for (int j=0; j<secondaryMeans[i].Length; j++) {
								secondaryMeans[i][j] = this.u[i][j];
							}
						}
					} else {
						convergeCheckDone = true;
					}
				}
			}

			// Raised after every step, including the final one.
			if (ca != null) ca(this, new EventArgs());
		}
		/// <summary>
		/// Bins each listed row by where its columns fall within the group's own per-column range.
		/// A column's position is (x−min)/gap, with gap = range/noBuckets, and it is counted in the
		/// first bin i whose upper bound i+1 exceeds it. A value at the column maximum, or a
		/// zero-range column giving NaN, is counted in no bin.
		/// </summary>
		protected int[][] getBuckets(int[] items, int noBuckets) {
			int[][] buckets = new int[noBuckets][];
			double[] min = new double[this.d];
			double[] max = new double[this.d];
			for (int a=0; a<d; a++) {
				min[a] = data[items[0]][a];
				max[a] = data[items[0]][a];
			}
			for (int a=0; a<items.Length; a++) {
				for (int b=0; b<data[items[a]].Length; b++) {
					if (min[b] > data[items[a]][b])
						min[b] = data[items[a]][b];
					if (max[b] < data[items[a]][b])
						max[b] = data[items[a]][b];
				}
			}
			//work out buckets
			double[] gap = new double[d];
			for (int a=0; a<gap.Length; a++)
				gap[a] = (max[a]-min[a])/noBuckets;
			ArrayList[] hbuckets = new ArrayList[noBuckets];
			for (int a=0; a<noBuckets; a++)
				hbuckets[a] = new ArrayList();
			for (int a=0; a<items.Length; a++) {
				double total = 0;
				int[] null1 = new int[noBuckets];
				double[] trans = new double[d];
				for (int b=0; b<d; b++) {
					trans[b] = (data[items[a]][b]-min[b])/gap[b];
					total += (data[items[a]][b]-min[b])/gap[b];
				}
				total /= d;
				for (int b=0; b<trans.Length; b++) {
					for (int i=1; i<=noBuckets; i++) {
						if (trans[b] < ((double)i)) {
							null1[i-1]++;
							break;
						}
					}
				}
				// Counts are weighted by distance from the middle bin plus one, times d; for three
				// bins the factors are 2, 1, 2 times d. With d=4 and positions 0.5, 1.2, 1.5, 1.9,
				// counts 1, 3, 0 become 8, 12, 0, so the row goes to bin 1. Ties, and rows with no
				// counted column, go to the lowest bin.
				double divisor = (double)this.d;
				//we need to get the value closest to the middle of the buckets
				int half = noBuckets/2;
				int left = noBuckets % 2;
				int index = 0;
				double val = 0;
				for (int b=0; b<noBuckets; b++) {
					//how close are we to the middle?
					int dist = Math.Abs(half-b);
					if (left == 0) {
						 if (b<half) {
							 dist = (half-b-1);
						 }
					}
					dist += 1;
					//add it on
					null1[b] *= dist*d;
					if (null1[b] > val) {
						val = null1[b];
						index = b;
					}
				}
				hbuckets[index].Add(items[a]);
			}
			for (int a=0; a<buckets.Length; a++) {
				buckets[a] = new int[hbuckets[a].Count];
				Array.Copy(hbuckets[a].ToArray(), 0, buckets[a], 0, buckets[a].Length);
			}
			return buckets;
		}
		/// <summary>
		/// Converts distributions outlined by the results into a specified skewness.
		/// </summary>
		/// <param name="results"></param>
		protected void changeDistributions(int[] dims, int[] results) {
			//convert dims and results into sets of arrays
			ArrayList sets = new ArrayList();
			ArrayList randomQuant = new ArrayList();
			// Each wide component in dims is split: its rows, those labelled with it in results,
			// are binned in three and regrouped into new components that share its weight in
			// proportion to size.
			for (int a=0; a<dims.Length; a++) {
				//find sets
				ArrayList l = new ArrayList();
				for (int b=0; b<results.Length; b++) {
					if (results[b] == dims[a]) {
						l.Add(b);
					}
				}
				if (l.Count != 0) {
					int[] l2 = new int[l.Count];
										Array.Copy(l.ToArray(), 0, l2, 0, l2.Length);
					//get buckets from l2
					int[][] buckets = getBuckets(l2, 3);
					// quan is the old weight per row. Weight 0.3 over 10 rows with bins of 6, 3
					// and 1: bin 0 holds at least the other two together, giving sets of bins 1+2
					// with 4·0.03 = 0.12 and of bin 0 with 0.18.
					double quan = this.P[dims[a]]/l2.Length;

					//set distribution parameters of buckets - do some csasting
					//get min value in buckets
					if (buckets[0].Length >= (buckets[1].Length+buckets[2].Length)) {
						int[] bs = new int[buckets[1].Length+buckets[2].Length];
						Array.Copy(buckets[1], 0, bs, 0, buckets[1].Length);
						Array.Copy(buckets[2], 0, bs, buckets[1].Length, buckets[2].Length);
						sets.Add(bs);
						randomQuant.Add(bs.Length*quan);
						sets.Add(buckets[0]);
						randomQuant.Add(buckets[0].Length*quan);
					} else if (buckets[2].Length >= (buckets[1].Length+buckets[0].Length)) {
						int[] bs = new int[buckets[1].Length+buckets[0].Length];
						Array.Copy(buckets[1], 0, bs, 0, buckets[1].Length);
						Array.Copy(buckets[0], 0, bs, buckets[1].Length, buckets[0].Length);
						sets.Add(bs);
						randomQuant.Add(bs.Length*quan);
						sets.Add(buckets[2]);
						randomQuant.Add(buckets[2].Length*quan);
					} else {
						sets.Add(buckets[0]);
						randomQuant.Add(buckets[0].Length*quan);
						sets.Add(buckets[1]);
						randomQuant.Add(buckets[1].Length*quan);
						sets.Add(buckets[2]);
						randomQuant.Add(buckets[2].Length*quan);
					}
				}
			}
			//defines the clusters
			int[][] comps = new int[sets.Count][];
			for (int i=0; i<comps.Length; i++)
				comps[i] = (int[])sets[i];
			double[] mixing = new double[randomQuant.Count];
			for (int i=0; i<mixing.Length; i++)
				mixing[i] = (double)randomQuant[i];
						DistributionDefinition[] dd = DistributionDefinition.getFromComponents(comps, mixing, Data);

			// Kept components fill the first slots and the new sets follow; slots left unfilled
			// keep weight 0.
			double[][] newU = new double[this.P.Length-dims.Length+sets.Count][];
			double[] newStd = new double[this.P.Length-dims.Length+sets.Count];
			double[] newMix = new double[this.P.Length-dims.Length+sets.Count];

			//for each of the dims it needs to be converted
			//Integer positions of mixing that should be removed
			Hashtable dimsH = new Hashtable();
			for (int i=0; i<dims.Length; i++)
				dimsH.Add(dims[i], null);
			//Conversions
			Hashtable replacements = new Hashtable();
			// A component is kept only if some row carries its label and it is not in dims, so
			// components with no rows are dropped here too. Their mean arrays are shared, not
			// copied.
			for (int i=0; i<results.Length; i++) {
				if (!dimsH.Contains(results[i])) {
					if (!replacements.Contains(results[i]))
						replacements.Add(results[i], new ArrayList());
					((ArrayList)replacements[results[i]]).Add(i);
				}
			}
			//for each dims, what do we replace it with, if anything
			int no=0;
			foreach (int key in replacements.Keys) {
				double val = this.P[key];
				newStd[no] = this.v[key];
				newU[no] = this.u[key];
				newMix[no] = val;
				no++;
			}
			for (int i=0; i<sets.Count; i++) {
				//work out parameters of new distributions
								try {
									newStd[no] = dd[i].V;
									newU[no] = dd[i].U;
									newMix[no] = (double)randomQuant[i];
										no++;
								} catch (Exception ex) {
									Console.WriteLine(ex);//doesnt matter - broken distribution
								}
			}
			// Entries with zero weight are removed; toDelete ends as the number of entries kept.
			bool[] deletes = new bool[newMix.Length];
			int toDelete = 0;
			for (int i=0; i<deletes.Length; i++) {
				if (!deletes[i] && newMix[i] != 0) {
					toDelete++;
				}
			}
			double[] mixings = new double[toDelete];
			double[] std = new double[toDelete];
			double[][] mus = new double[toDelete][];
			int k = 0;
			for (int i=0; i<deletes.Length; i++) {
				if (!deletes[i] && newMix[i] != 0) {
					mixings[k] = newMix[i];
					std[k] = newStd[i];
					mus[k] = newU[i];
					k++;
				}
			}
			// Replaces P, u and v, so M changes and the snapshot buffers return to zeros.
			setDistribution(mixings, mus, std);
		}
		/// <summary>
		/// Finds distributions which are extremely similar and merges them.
		/// </summary>
		/// <returns></returns>
		public bool ConvergeDistributions() {
			// Component i is removed when a later component has a std ratio above 0.9 and a mean
			// whose average absolute column difference is below 0.2·v[i]. Stds 1.0 and 1.05 give
			// ratio 0.952, so with a mean gap of 0.1 component i is dropped and the later one
			// kept. The dropped weight is not added to the survivor.
			bool[] toKill = new bool[v.Length];
			for (int i=0; i<v.Length-1; i++) {
				bool foundMatch = false;
				for (int j=i+1; j<v.Length; j++) {
					double val = 0;
					try {
						if (this.v[j] > this.v[i]) val = ((double)this.v[i])/((double)this.v[j]);
						else val = ((double)this.v[j])/((double)this.v[i]);
						if (val > 0.9) {
							//check mean - are they close enough?
							double val2 = 0;
							for (int k=0; k<this.u[i].Length; k++) {
								val2 += Math.Abs(this.u[i][k]-this.u[j][k]);
							}
							if (val2/this.u[i].Length < this.v[i]*0.2)
								foundMatch = true;
						}
					} catch (Exception) {
						//result is there is almost surely no difference between the distributions
					}
					if (foundMatch) j = v.Length;
				}
				toKill[i] = foundMatch;
				if (foundMatch) {
					// Prints the index of each component marked for removal.
					Console.WriteLine(i);
				}

			}
			int totalSize = 0;
			for (int i=0; i<toKill.Length; i++) if (!toKill[i]) totalSize++;
			if (totalSize == v.Length) return false;
			double[] mix = new double[totalSize];
			double[] s = new double[totalSize];
			double[][] us = new double[totalSize][];
			int no=0;
			for (int i=0; i<toKill.Length; i++) {
				if (!toKill[i]) {
					mix[no] = P[i];
					s[no] = v[i];
					us[no] = u[i];
					no++;
				}
			}
			// The next iteration's new_old refills the snapshot reallocated here.
			this.setDistribution(mix, us, s);
			return true;
		}

	#region Tertiary stage

		/// <summary>
		/// Performs the secondary convergence.
		/// </summary>
		/// <returns></returns>
		protected bool performSecondStage() {
			try {
				// Returns true after running the split and merge pass, or false to let the run
				// finish. False comes when the stage is disabled, past twice the column count of
				// iterations, when the largest std keeps rising, or on any exception.
				if (!this.useSecondary) return false;
				//get current cluster allocation
				//from the last abserved components calculate the complete distribution
				//works out the shapes of the distributions, then matches the points together
				this.new_old();
				// Labels are read after new_old, so matchDistribution uses matching stds.
				int[] allocation = this.Clusters;
				int[] groups = matchGroups();
				//from it calculate the match point of each distribution
				double maxStd = v[0];
				for (int j=0; j<this.v.Length; j++) if (v[j] > maxStd) maxStd = v[j];
				// Tracks the largest std across calls. Splitting stops once the maximum has risen
				// on two successive calls and rises again, or once NoIterations exceeds twice the
				// column count; a steady maximum would otherwise cycle here for ever.
				if (NoIterations > this.Data.NumberOfColumns * 2) return false;
				// Call 1 sets isFirst and records the max. If call 2 sees a larger max it sets
				// isSecond; otherwise both flags clear. If call 3 sees a still larger max it
				// returns false; otherwise both flags clear and splitting goes ahead.
				if (isSecond && isFirst)
				{
					//make sure we dont go back
					if (lastMaxStd < maxStd) {
						//no change
						return false;
					}
					if (NoIterations > this.Data.NumberOfColumns * 2)
						return false;
					isFirst = false;
					isSecond = false;
				}
				else if (isFirst)
				{
					if (lastMaxStd < maxStd) {
						lastMaxStd = maxStd;
						this.isSecond = true;
						if (NoIterations > this.Data.NumberOfColumns * 2) return false;
					}
					else {
						this.isFirst = false;
						this.isSecond = false;
					}
				}
				else
				{
					this.isSecond = false;
					this.isFirst = true;
					lastMaxStd = maxStd;
				}
				//if any distributions show kurtosis, then do the performSecondStage approach
				//true if the distribution is gaussian
				bool gaussian = true;
				double totalStdDev = data.Statistics.getStdDev();
				// Every component whose std reaches meanOfStdevs+stdevOfStdevs is split in one
				// call, with allocation giving each row's label.
				calculateStats();
				for (int i=0; i<v.Length; i++) {
					if (this.v[i] >= this.meanOfStdevs+this.stdevOfStdevs) {
						gaussian = false;
					}
				}
				if (!gaussian) {
					//modify all distributions to make them more mesokurtic
					ArrayList list = new ArrayList();
					for (int i=0; i<this.v.Length; i++) {
						if (v[i] >= this.meanOfStdevs+this.stdevOfStdevs) list.Add(i);
					}
					int[] results = new int[list.Count];
					Array.Copy(list.ToArray(), 0, results, 0, results.Length);
					changeDistributions(results, allocation);
				}
				// Near-duplicates are removed after any split; true is returned whether or not
				// anything changed.
				bool killin = ConvergeDistributions();
				return true;
			} catch (Exception ex) {
				Console.WriteLine(ex);
				return false;
			}
		}
	#endregion

		/// <summary>
		/// Main program.
		/// </summary>
		/// <param name="args"></param>
		static void aMain(string[] args) {
			// Loads three named experiments, filters the first two to values above 1.0 and
			// transposes. The PCA eigenvalues are then scaled to fractions of their sum, so
			// eigenvalues 3 and 1 become 0.75 and 0.25.
			SageConnection test = new SageConnection();
			String[] expts = new String[] { "SAGE_normal_heart", "SAGE_normal_lung", "SAGE_normal_liver" };
			FilterByValue lv = new FilterByValue(FilterByValue.Operator.GreaterThan, 1.0);
			lv.Action = expts[0];
			test.addFilter(expts[0], lv);
			test.addFilter(expts[1], lv);
			Matrix datas = test.getData(expts);
			datas = new MatrixTranspose().transform(datas);
			PCA pca = new PCA(datas);
			Matrix evectors = new PopulatedMatrix(pca.EigenVectors, pca.EigenVectors.GetLength(0), pca.EigenVectors.GetLength(1));
			double[] evalues = pca.EigenValues;
			Matrix factorLoadings = MatrixMaths.multiply(datas, evectors);
			double sum = 0;
			for (int i=0; i<evalues.Length; i++)
				sum += evalues[i];
			//normalise
			double[] normalised = new double[evalues.Length];
			for (int i=0; i<normalised.Length; i++) {
				normalised[i] = evalues[i] / sum;
			}
		}

		/// <summary>
		/// Holds one component's std, weight and mean as computed by getFromComponents.
		/// </summary>
		private class DistributionDefinition {
			/*
			 *  Just a holder for the working out of a new distribution
			 *  Holds, v, mixing and the mean... leave it public and get someone
			 *  Else to modify it
			 */
			public double V;
			public double Mixing;
			public double[] U;

			/// <summary>
			/// Gets the parameters of a distribution from knowing the points in each mixing.
			/// </summary>
			/// <param name="components"></param>
			/// <param name="mixing"></param>
			/// <param name="data"></param>
			/// <returns></returns>
			public static DistributionDefinition[] getFromComponents(int[][] components, double[] mixing, Matrix data) {
				// Uses the same mean and pooled-std formulas as initComponents; components and
				// mixing must have equal length. An empty component gives NaN means.
				double[] v = new double[components.Length];
				double[] P = mixing;
				int M = mixing.Length;
				int d = data[0].Length;
				int N = data.Length;
				double[][] u = new double[components.Length][];
				for (int a=0; a<u.Length; a++)
					u[a] = new double[d];

				for (int a=0; a<components.Length; a++) {
					for (int b=0; b<components[a].Length; b++)
						for (int c=0; c<d; c++)
							u[a][c] += data[components[a][b]][c];
					for (int c=0; c<d; c++)
						u[a][c] /= components[a].Length;
				}

				for (int a=0; a<components.Length; a++) {
					for (int b=0; b<components[a].Length; b++) {
						for (int c=0; c<d; c++) {
							v[a] += (data[components[a][b]][c]-u[a][c])*
								(data[components[a][b]][c]-u[a][c]);
						}
					}
					v[a] = Math.Sqrt(v[a]/((d*components[a].Length)-1));
				}
				// One result per mixing entry, in component order; each U is the mean array built
				// above.
				DistributionDefinition[] dds = new DistributionDefinition[mixing.Length];
				for (int a=0; a<dds.Length; a++) {
					dds[a] = new DistributionDefinition();
					dds[a].V = v[a];
					dds[a].Mixing = mixing[a];
					dds[a].U = u[a];
				}
				return dds;
			}
		}
	}
}
