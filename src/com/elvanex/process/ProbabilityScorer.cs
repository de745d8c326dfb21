namespace com.elvanex.process
{
	using System;
	using System.Collections;

	/// <summary>
	/// Summary description for ProbabilityScorer.
	/// </summary>
	[Serializable]
	public class ProbabilityScorer
	{
		/// <summary>
		/// The initial aspect weightings.
		/// </summary>
		public double[,] SeededPwz;
		/// <summary>
		/// Initial aspect to document weightings.
		/// </summary>
		public double[,] SeededPdz;
		/// <summary>
		/// Initial aspect selections.
		/// </summary>
		public double[] SeededPz;
		/// <summary>
		/// Optimized aspect weightings.
		/// </summary>
		public double[,] ResultPwz;
		/// <summary>
		/// Optimized aspect to doc weightings.
		/// </summary>
		public double[,] ResultPdz;
		/// <summary>
		/// Optimized aspect weights.
		/// </summary>
		public double[] ResultPz;

		/// <summary>
		/// Temporary cache of optimized expectation values.
		/// </summary>
		[NonSerialized]
		protected double[,,] eCache;

		/// <summary>
		/// Temporary cache for factors.
		/// </summary>
		[NonSerialized]
		protected double[][] factorCache;

		/// <summary>
		/// Temporary cache of expectation sums per aspect.
		/// </summary>
		[NonSerialized]
		protected double[] sumCache;

		/// <summary>
		/// Indicator variable of whether caches should be used by default.
		/// </summary>
		public bool USEBUFFER = true;		
		
		[NonSerialized]
		private double[,] data;

		[NonSerialized]
		private double[,] heldout;

		[NonSerialized]
		private double R;

		/// <summary>
		/// Temporary variable indicating whether caches are in use.
		/// </summary>
		protected bool EBUFFER = false;

		/// <summary>
		///  Document difference variable.
		/// </summary>
		[NonSerialized]
		public double decaylimit = 0;

		[NonSerialized]
		protected com.elvanex.model.Selection[] selections = null;

		/// <summary>
		/// Container class for probability model paramters.
		/// </summary>
		public class ProbScore
		{
			/// <summary>
			/// The aspect weightings.
			/// </summary>
			public double[,] Pwz;
			/// <summary>
			/// The document to aspect weights.
			/// </summary>
			public double[] Pz;
			/// <summary>
			/// The document to aspect weights.
			/// </summary>
			public double[,] Pdz;
			/// <summary>
			/// The loglikelyhood score.
			/// </summary>
			public double log;
			/// <summary>
			/// The beta score (PLUS).
			/// </summary>
			public double beta; 
			
			/// <summary>
			/// Creates a new ProbScore object.
			/// </summary>
			/// <param name="z">The document aspect weightings.</param>
			/// <param name="wz">The word aspect weightings.</param>
			/// <param name="dz">The document to aspect weightings.</param>
			/// <param name="l">The loglikelyhood of the data given the values.</param>
			/// <param name="b">The beta score.</param>
			public ProbScore (double[] z, double[,] wz, double[,] dz, double l, double b)
			{
				this.Pz = z;
				this.Pwz = wz;
				this.Pdz = dz;
				this.log = l;
				this.beta = b;
			}
		}

		private int noWords = 10;

		private int noDocuments = 5;

		private int noAspects = 4;

		/// <summary>
		/// Small test run of the scorer.
		/// </summary>
		public static void aMain (string[] args) 
		{
			double[,] dd = new double [,] { {1.2,1.3,1.2,1.4},
											{1.32,2.4,2.5,1.03},
											{1.21,3.2,1.9,0.97},
											{1.323,1.344,0.943,1.0322} };

			double[,] ho = new double [,] { {1.22,1.23,1.22,1.24},
											{1.322,3.44,2.45,1.3403},
											{1.241,3.42,1.49,0.974},
											{1.3423,1.144,1.1943,1.04322} };

			com.elvanex.stats.Matrix d = new com.elvanex.stats.PopulatedMatrix (dd,dd.GetLength(0),dd.GetLength(1));

			com.elvanex.stats.Matrix h = new com.elvanex.stats.PopulatedMatrix (ho,ho.GetLength(0),ho.GetLength(1));
			
			ProbabilityScorer aspect = new ProbabilityScorer (d,h,4);

			aspect.doAnalysis();

		}
		
		/// <summary>
		/// Creates a new ProbabilityScorer object given the known data and the heldout data from which to learn the model.
		/// </summary>
		/// <param name="dd">The known data.</param>
		/// <param name="ho">The heldout data.</param>
		/// <param name="na">The number of aspects to divide the model into.</param>
		public ProbabilityScorer(com.elvanex.stats.Matrix dd, com.elvanex.stats.Matrix ho, int na)
		{
			// The cast means both matrices must be PopulatedMatrix; the arrays are read in place,
			// not copied, with rows as words and columns as documents.
			this.data = ((com.elvanex.stats.PopulatedMatrix)dd).InternalData;
			this.heldout = ((com.elvanex.stats.PopulatedMatrix)ho).InternalData;
			this.noWords = data.GetLength(0);
			this.noDocuments = data.GetLength(1);
			this.noAspects = na;
			// R is the total count over all of data and is the denominator of every Pz update, so
			// an all-zero data matrix makes each Pz NaN.
			this.R = 0;
			for (int w =0;w<noWords;w++) {
				for (int d = 0; d < noDocuments;d++) {
					R += data[w,d];
				}
			}
		}

		public void doAnalysis () {
			
			selections = null;

			ProbScore init = seedProbs ();

			double[] Pz = init.Pz;
			double[,] Pdz = init.Pdz;
			double[,] Pwz = init.Pwz;
			
			normaliseProbs(Pz,Pwz,Pdz);
			double oldlog = logLikelyhood(heldout,Pz,Pdz,Pwz);
			System.Console.WriteLine("first ll is {0}",oldlog);

			double oldDataLog = averageLikelyhood(Pz,Pdz,Pwz);

			double beta = 1.0;

			double finalBeta = beta;

			bool betaLoop = true;

			bool first = true;

			bool reducingBeta = false;

			int count =0;

			while (betaLoop) {

				// the new model values.
				// word to aspect
				double[,] nPwz = new double[noWords,noAspects];
				// which model created document
				double[,] nPdz = new double[noDocuments,noAspects];
				// aspect choice
				double[] nPz = new double[noAspects];

				// do the em
				if (USEBUFFER) {
					calculateEBuffer (data,Pz,Pwz,Pdz,beta);
					EBUFFER = true;
				}

				for (int a =0;a<noAspects;a++) {
					
					double factorsum = 0;

					nPz[a] = PzStep (data,a,factorsum,Pz,Pwz,Pdz,beta);

					for (int d=0;d<noDocuments;d++) {		
						nPdz[d,a] = PdzMStep (data,d,a,factorsum,Pz,Pwz,Pdz,beta);
					}
					
					for (int w=0;w<noWords;w++) {						
						nPwz[w,a] = PwzMStep (data,w,a,factorsum,Pz,Pwz,Pdz,beta);
					}	
				} 

				if (USEBUFFER) {
					EBUFFER = false;
					eCache = null;
				}

				normaliseProbs (nPz,nPwz,nPdz);

				double log = logLikelyhood(heldout,nPz,nPdz,nPwz);

				// also calculate the average expectation values
				double exps = averageLikelyhood (nPz,nPdz,nPwz);
				
				System.Console.WriteLine ("{0} {1} {2} {3}",log,oldlog,exps,oldDataLog);
				// An iteration counts as an improvement only if held-out log likelihood rises by
				// more than 1 plus decaylimit; otherwise the model is discarded and beta shrinks
				// by 10 percent, e.g. 1.0, then 0.9, then 0.81.
				if (log-1-decaylimit <= oldlog) {
					beta = beta*0.9;
					System.Console.WriteLine ("lowering beta to {0}",beta);
					// Tempering stops once beta falls below 0.5, or on a second straight failure
					// after beta has already gone below 0.85 and then improved.
					if (beta < 0.5)
						betaLoop = false;
					if (first && reducingBeta)
						betaLoop = false;
					else 
						first = true;
					// Resetting decaylimit after a failure lets the next, more tempered step be
					// judged only against the fixed margin of 1.
					decaylimit = 0;
				} else {
					if (count >-1)
					{
						// decaylimit only grows to a thousandth of the best gain seen, e.g. a gain
						// of 500 sets it to 0.5, so later steps need to beat that margin too.
						if (decaylimit==1)
							decaylimit = (log - oldlog)/1000;
						else
						{
							if (decaylimit < (log - oldlog)/1000)
								decaylimit = (log - oldlog)/1000;
						}
					}
					if (beta < 0.85)
						reducingBeta = true;
					count++;
					// Only accepted models replace the current ones, so Pz, Pdz and Pwz always
					// hold the best held-out score found.
					oldlog = log;
					oldDataLog = exps;
					Pz=nPz;
					Pdz=nPdz;
					Pwz=nPwz;					
					first = false;
					finalBeta = beta;
				}
			}

			// final log likelyhood
			double hll = logLikelyhood(heldout,Pz,Pdz,Pwz);

			// final average expectations
			double hee = averageLikelyhood (Pz,Pdz,Pwz); 

			System.Console.WriteLine("{0} {1}",hll,hee);

			int maxStep = 20;			

			// Refinement reuses the last beta that produced an accepted step, not the lowered
			// value that ended the loop.
			beta = finalBeta;

			double[] npz = Pz;
			double[,] npw = Pwz;
			double[,] npd = Pdz;

			decaylimit = 0;
			bool fImprovement = false;
			ProbScore imp;
			double dataLog = logLikelyhood(data,npz,npd,npw);

			for (int step = 0; step < maxStep; step++) {
				// This pass fits on heldout and scores on data, the reverse of the main loop, so
				// it compares with dataLog, which was scored on data.
				imp = improveIt (heldout,data,dataLog,npz,npw,npd,beta);
				// Here the margin grows to a tenth of the best gain, e.g. a gain of 40 sets it to
				// 4, and the first failure ends the pass.
				if (imp.log > dataLog+decaylimit+1) {
					if (decaylimit == 0)
						decaylimit = (imp.log - dataLog)/10;
					else {
						if (decaylimit < (imp.log - dataLog)/10)
							decaylimit = (imp.log - dataLog)/10;
					}
					System.Console.WriteLine("Improvement {0} {1}",imp.log,dataLog);
					dataLog = imp.log;
					npz = imp.Pz;
					npd = imp.Pdz;
					npw = imp.Pwz;
					fImprovement = true;
				} else {
					System.Console.WriteLine("No Improvement {0} {1}",imp.log,dataLog);
					break;
				}
			}

			if (fImprovement) {
				Pwz = npw;
				Pz = npz;
				Pdz = npd;
			}

			oldlog = logLikelyhood(heldout,Pz,Pdz,Pwz);
			fImprovement = false;
			npz = Pz;
			npw = Pwz;
			npd = Pdz;
			decaylimit = 0;

			for (int step = 0; step < maxStep; step++) {
				// This pass fits on data and scores on heldout again, starting from whatever the
				// previous pass kept.
				imp = improveIt (data,heldout,oldlog,npz,npw,npd,beta);
				if (imp.log > oldlog+decaylimit+1) {
					if (decaylimit == 0)
						decaylimit = (imp.log - oldlog)/10;
					else {
						if (decaylimit < (imp.log - oldlog)/10)
							decaylimit = (imp.log - oldlog)/10;
					}
					System.Console.WriteLine("Improvement {0} {1}",imp.log,oldlog);
					oldlog = imp.log;
					npz = imp.Pz;
					npd = imp.Pdz;
					npw = imp.Pwz;
					fImprovement = true;
				} else {
					System.Console.WriteLine("No Improvement {0} {1}",imp.log,oldlog);
					break;
				}
			}

			if (fImprovement) {
				Pwz = npw;
				Pz = npz;
				Pdz = npd;
			}

			ResultPwz = Pwz;
			ResultPz = Pz;
			ResultPdz = Pdz;
		}

		/// <summary>
		/// Rows of ResultPwz are grouped by a code string of one letter per aspect, so doAnalysis
		/// must run first; the result is cached until the next doAnalysis.
		/// </summary>
		public com.elvanex.model.Selection[] getSelection () {
			if (selections == null) {
				com.elvanex.stats.PopulatedMatrix m = new com.elvanex.stats.PopulatedMatrix(ResultPwz,ResultPwz.GetLength(0),ResultPwz.GetLength(1));
				com.elvanex.stats.MatrixStats ms = m.Statistics;				

				Hashtable classgroup = new Hashtable();
				for (int a=0;a<ResultPwz.GetLength(0);a++) {
					
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					// class it
					for (int b=0;b<ResultPwz.GetLength(1);b++) {
						// A weight at least two column standard deviations above its aspect mean
						// gives "p", at least two below gives "n", anything else "o"; e.g. mean
						// 0.1 and deviation 0.02 make 0.14 a "p".
						if (ResultPwz[a,b] >= ms.getColMeans()[b] + 2*ms.getColStdDevs()[b]) {
							sb.Append("p");
						} else if (ResultPwz[a,b] <= ms.getColMeans()[b] - 2*ms.getColStdDevs()[b]) {
							sb.Append("n");
						} else
							sb.Append("o");
					}
					string st = sb.ToString();
					com.elvanex.model.Selection sel = null;
					// Rows sharing a code string land in the same Selection, so each row belongs
					// to exactly one group.
					if (classgroup.ContainsKey(st)) {
						sel = (com.elvanex.model.Selection)classgroup[st];
					}
					else {
						sel = new com.elvanex.model.Selection(ResultPwz.GetLength(0),false);
						classgroup.Add(st,sel);
					}

					sel[a] = true;

				}
				// now get the selections...
				selections = new com.elvanex.model.Selection[classgroup.Keys.Count];
				int ind =0;
				foreach (string st in classgroup.Keys)
					selections[ind++] = (com.elvanex.model.Selection)classgroup[st];
			}
			return selections;
		}

		/// <summary>
		/// Caches the value of the expectation function for every word document pair.
		/// </summary>
		/// <param name="data">The number of times worth <code>word</code>
		/// occurs in <code>document</code>.</param>
		/// <param name="Pz">The model priors per aspect.</param>
		protected void calculateEBuffer (double[,] data, double[] Pz, double[,] Pwz, double[,] Pdz, double beta) 
		{
			// The cache holds responsibilities for the current parameters only; it must be rebuilt
			// whenever Pz, Pwz or Pdz change, which is why callers recompute it each step and
			// clear it afterwards.
			this.eCache = new double[noAspects,noWords,noDocuments];
			this.sumCache = new double[noAspects];
			for (int aspect =0;aspect<noAspects;aspect++) {
				double sum = 0;
				for (int w =0;w<noWords;w++) {
					for (int d = 0; d < noDocuments;d++) {
						// EBUFFER is still false here, so EStep computes the value rather than
						// reading the cache being filled.
						eCache[aspect,w,d] = EStep (w,d,aspect,sum,Pz,Pwz,Pdz,beta);						
						// sumCache[aspect] is the count-weighted responsibility total that both
						// M-steps divide by, so it is built alongside the cache.
						sumCache[aspect] += data[w,d]*eCache[aspect,w,d];
					}
				}
			}
		}

		/// <summary>
		/// One re-estimation step of the model.
		/// </summary>
		public ProbScore improveIt(double[,] dd, double[,] ho, double oldLogLikelyhood, double[] Pz, double[,] Pwz, double[,] Pdz, double beta)
		{

			// the new model values.
			// word to aspect
			double[,] nPwz = new double[noWords,noAspects];
			// which model created document
			double[,] nPdz = new double[noDocuments,noAspects];
			// aspect choice
			double[] nPz = new double[noAspects];

			if (USEBUFFER) {
				calculateEBuffer (dd,Pz,Pwz,Pdz,beta);
				EBUFFER = true;
			}

			for (int a =0;a<noAspects;a++) {

				double factorsum = 0;
				
				nPz[a] = PzStep (dd,a,factorsum,Pz,Pwz,Pdz,beta);
				
				for (int d=0;d<noDocuments;d++) {		
					nPdz[d,a] = PdzMStep (dd,d,a,factorsum,Pz,Pwz,Pdz,beta);
				}
				
				for (int w=0;w<noWords;w++) {						
					nPwz[w,a] = PwzMStep (dd,w,a,factorsum,Pz,Pwz,Pdz,beta);
				}	
			} 

			if (USEBUFFER) {
				EBUFFER = false;
				eCache = null;
			}
			
			
			normaliseProbs (nPz,nPwz,nPdz);			
			
			double log = logLikelyhood(ho,nPz,nPdz,nPwz);
			
			ProbScore aScore = new ProbScore (nPz,nPwz,nPdz,log, beta);

			return aScore;

		}

		/// <summary>
		/// Seed probabilities in order to start calculation.
		/// </summary>
		public ProbScore seedProbs () {
			
			System.Random rand = new System.Random(134);

			double[,] Pwz = new double[noWords,noAspects];
			
			for (int a =0;a<Pwz.GetLength(0);a++) {
				for (int b=0;b<Pwz.GetLength(1);b++) {
					if (SeededPwz != null)
						Pwz[a,b] = SeededPwz[a,b];
					else
						Pwz[a,b] = rand.NextDouble ()*rand.NextDouble();
				}
			}
			
			// note its in reverse order to normal - document x aspect
			double[,] Pdz = new double[noDocuments,noAspects];
			
			for (int a=0;a<Pdz.GetLength(0);a++) {
				for (int b=0;b<Pdz.GetLength(1);b++) {
					if (SeededPdz != null)
						Pdz[a,b] = SeededPdz[a,b];
					else
						Pdz[a,b] = rand.NextDouble ()*rand.NextDouble();
				}
			}

			double[] Pz = new double[noAspects];
			
			for (int a=0;a<Pz.Length;a++) {
				if (SeededPz != null)
					Pz[a] = SeededPz[a];
				else
					Pz[a] = rand.NextDouble ()*rand.NextDouble();
			}
			
			return new ProbScore (Pz,Pwz, Pdz,1,1);

		}

		/// <summary>
		/// Normalises the probabilities and makes sure comparable.
		/// </summary>
		public void normaliseProbs (double[] nPz, double[,] nPwz, double[,] nPdz) 
		{

			// Each Pwz column and Pdz column is scaled to sum to 1 over words and documents, and
			// Pz over aspects; an all-zero column is left as zeros rather than divided by zero.
			double rsum = 0;
			
			for (int a = 0; a < noAspects;a++) {
				rsum = 0;
				
				for (int b=0;b<noWords;b++)
					rsum += nPwz[b,a];

				for (int b=0;b<noWords;b++)
					if (rsum != 0)
						nPwz[b,a] /= rsum;
			}
			
			rsum =0;
			
			for (int a = 0; a < noAspects;a++) {
				rsum = 0;
				
				for (int b=0;b<noDocuments;b++)
					rsum += nPdz[b,a];

				for (int b=0;b<noDocuments;b++)
					if (rsum != 0)
						nPdz[b,a] /= rsum;
			}

			rsum =0;

			for (int b=0;b<noAspects;b++)
				rsum += nPz[b];

			for (int b=0;b<noAspects;b++)
				if (rsum != 0)
					nPz[b] /= rsum;
			
		}

		/// <summary>
		///  Returns the complete sum for a word/document pair.
		/// </summary>
		/// <param name="w">The word index.</param>
		/// <param name="d">The document index.</param>
		/// <param name="Pz">The prior model.</param>
		/// <param name="Pwz">Probability of word given aspect.</param>
		/// <param name="Pdz">Probabilit of aspect given document.</param>
		public double getFactorSum (int w, int d, double[] Pz, double[,] Pwz, double[,] Pdz, double beta) {
			double factorsum = 0;

			for (int a=0;a<noAspects;a++)
				factorsum += Pz[a]*Math.Pow(Pwz[w,a]*Pdz[d,a],beta);

			return factorsum;
			
		}

		/// <summary>
		/// The e expectation function.
		/// </summary>
		/// <param name="word">The word index.</param>
		/// <param name="document">The document index.</param>
		/// <param name="aspect">The aspect index.</param>
		/// <param name="sum">The cumulative factor sum.</param>
		/// <param name="Pz">The prior probabilities per aspect.</param>
		/// <param name="Pwz">Prob of word per aspect.</param>
		/// <param name="Pdz">Prob of aspect per document.</param>
		public double EStep (int word, int document, int aspect, double sum, double[] Pz,double[,] Pwz, double[,] Pdz, double beta) 
		{
			// While EBUFFER is set the parameter arguments are ignored and the cached values from
			// the last calculateEBuffer are returned.
			if (EBUFFER)
				return eCache[aspect,word,document];
			// A word that no aspect gives (a gene that is never counted) takes no share, not 0/0.
			double fs = getFactorSum (word,document,Pz,Pwz,Pdz,beta);
			return fs == 0 ? 0 : Pz[aspect]*Math.Pow(Pwz[word,aspect]*Pdz[document,aspect],beta)/fs;
		}

		/// <summary>
		/// The word model re-estimation function.
		/// </summary>
		/// <param name="dd">The number of times a specific word occurs in a document.</param>
		/// <param name="word">The word index.</param>
		/// <param name="aspect">The aspect index.</param>
		/// <param name="factorsum">The partial factor sum.</param>
		/// <param name="Pz">The prior aspect frequencies.</param>
		/// <param name="Pwz">The word to aspect frequencies.</param>
		/// <param name="Pdz">The aspect to document frequencies.</param>
		public double PwzMStep (double[,] dd, int word, int aspect, double factorsum, double[] Pz, double[,] Pwz,
			double[,] Pdz, double beta) {

			double sum = 0;
			
			for (int d=0;d<noDocuments;d++) {
				sum+= dd[word,d]*EStep (word,d,aspect,factorsum,Pz,Pwz,Pdz,beta);
			}
			
			// now do the difficult bit
			
			double dsum = 0;
			if (EBUFFER)
				dsum = sumCache[aspect];
			else 
			{
			
				for (int dw = 0; dw < noWords;dw++) {
					for (int dd1 = 0;dd1<noDocuments;dd1++) {
						dsum += dd[dw,dd1]*EStep (dw,dd1,aspect,factorsum,Pz,Pwz,Pdz,beta);
					}
				}
			}
			
			// If the aspect has no weighted responsibility dsum is 0, giving NaN or infinity,
			// which normaliseProbs does not repair.
			return sum/dsum;
		}


		/// <summary>
		/// The document model re-estimation function.
		/// </summary>
		/// <param name="document">The document index.</param>
		/// <param name="dd">The number of times a specific word occurs in a document.</param>
		/// <param name="aspect">The index of the aspect being updated.</param>
		/// <param name="factorsum">The partial factor sum.</param>
		/// <param name="Pz">The priors per aspect.</param>
		/// <param name="Pwz">The probabilities of words per aspect.</param>
		/// <param name="Pdz">The probabilities of aspect per document.</param>
		public double PdzMStep (double[,] dd, int document, int aspect, double factorsum, double[] Pz,
			double[,] Pwz, double[,] Pdz, double beta) {

			double sum = 0;
			
			for (int w=0;w<noWords;w++) {
				sum+= dd[w,document]*EStep (w,document,aspect,factorsum,Pz,Pwz,Pdz,beta);
			}
			
			// now do the difficult bit

			double dsum = 0;
			if (EBUFFER)
				dsum = sumCache[aspect];
			else 
			{
				
				for (int dw = 0; dw < noWords;dw++) {
					for (int dd1 = 0;dd1<noDocuments;dd1++) {
						dsum +=dd[dw,dd1]*EStep (dw,dd1,aspect,factorsum,Pz,Pwz,Pdz,beta);
					}
				}
			}
			
			return sum/dsum;
		}

		/// <summary>
		/// The aspect model estimation.
		/// </summary>
		/// <param name="dd">The number of times a word occurs in a document.</param>
		/// <param name="aspect">The aspect to calculate probability on.</param>
		/// <param name="factorsum">The partial factor sum.</param>
		/// <param name="Pz">The priors per aspect.</param>	
		/// <param name="Pwz">Word to aspect frequencies.</param>
		/// <param name="Pdz">Aspect to document frequencies.</param>
		public double PzStep (double[,] dd, int aspect, double factorsum, double[] Pz,
			double[,] Pwz, double[,] Pdz, double beta) {

			double sum = 0;
			
			for (int w = 0; w < noWords;w++) {
				for (int d = 0;d<noDocuments;d++) {
					sum +=dd[w,d]*EStep (w,d,aspect,factorsum,Pz,Pwz,Pdz,beta);
				}
			}
			
			// Summed over aspects these values add to 1 when responsibilities do, since R is the
			// same total count.
			return sum/R;
		}

		/// <summary>
		/// Calculates a score that is proportional to the average of all the expectations.
		/// </summary>
		public double averageLikelyhood (double[] nz, double[,] ndz, double[,] nwz) {
			double sum=0;
			for (int w=0;w<nwz.GetLength(0);w++) {
				for (int d=0;d<ndz.GetLength(0);d++) {
					for (int z=0;z<noAspects;z++)
						sum+= nz[z]*ndz[d,z]*nwz[w,z];
				}
			}
			
			// The score is divided by the number of word-document cells, so it is comparable
			// between matrices of different size.
			return sum/(ndz.GetLength(0)*nwz.GetLength(0));
		}

		/// <summary>
		/// Calculates the likelyhood of the data x given the weights.
		/// </summary>
		/// <param name="dd">The data.</param>
		/// <param name="nz">The priors per aspect.</param>
		/// <param name="ndz">The aspect to document scoring.</param>
		/// <param name="nwz">The word to aspect scoring.</param>
		public double logLikelyhood (double[,] dd, double[] nz, double[,] ndz, double[,] nwz) {

			double ll = 0;

			for (int w =0;w<dd.GetLength(0);w++) {
				for (int d = 0; d < dd.GetLength(1);d++) {
					double t =0;
					for (int z = 0; z < nz.Length;z++)
						t += (nz[z]*nwz[w,z]*ndz[d,z]);
					// Cells whose mixture probability is exactly 0 are skipped instead of adding
					// log 0, so such cells add nothing to the score.
					if (t != 0) {
						ll+= (dd[w,d]*Math.Log(t));
					}
				}
			}
			
			return ll;
			
		}

	}
}
