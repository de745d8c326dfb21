/*
 * Turns the counts for one ontology concept within a gene selection into enrichment statistics.
 * Probabilities are worked in base-10 logs: MultiCalc adds and DivCalc subtracts the log of a
 * binomial coefficient, and HyperGeometric and Binomial chain them before raising 10 to the
 * result. Both probability properties cache their value on first read, with -1 as the
 * not-yet-computed mark, so the count fields must be set before then.
 */
using System;

namespace com.elvanex.stats {
	[Serializable()]
	public class TermPredictionResult : IComparable {
		protected org.welvano.ontology.model.Concept concept;
		protected string acc;
		public com.elvanex.model.Selection Selection;
		public int SelectionSize;
		public int TotalSize;
		public int ConceptInSelectionSize;
		public int ConceptInTotalSize;
		public int ActualSelectionSize;
		public int ActualTotalSize;

		public org.welvano.ontology.model.Concept Concept
		{
			get
			{
				return concept;
			}
			set
			{
				concept = value;
				// Because the accession is copied here, setting a null concept throws.
				acc = concept.Acc;
			} 
		}


		public int CompareTo(object obj) {
			if(obj is TermPredictionResult) {
				// The reversed comparison sorts the most probable result first; objects of other
				// types compare as equal.
				return ((TermPredictionResult)obj).Probability.CompareTo(Probability);
			}
			else return 0;
		}


		protected double binomialProb = -1;
		protected double hyperProb = -1;
		public TermPredictionResult() {}
	
		public double Factorial(double i) {
			if(i <= 1) return 1;
			else {
				i = i * Factorial(i-1);
				return i;
			}
		}
		/// <summary>
		/// Multiplies by ns down to ns-nr+1, then divides by 1 to nr, giving startingprob times
		/// C(ns, nr) without logs.
		/// </summary>
		public double Calc(double startingprob, int ns, int nr) {
			
			for(int i = ns; i > ns-nr; i--) startingprob = startingprob * i;

			for(int j = 1; j <= nr; j++) startingprob = startingprob / j;
			
			return startingprob;
		}


		public static double Binomial(int N,int k,int R,int x) {
			double p = ((double)R) / (double)N;
			double q = 1-p;
			// Log of p^x·q^(k-x), skipping a term whose exponent is 0; with N=10, k=3, R=2, x=1,
			// MultiCalc then adds log C(3,1), so the result is 3·0.2·0.64 = 0.384.
			double logpq = (x == 0 ? 0 : x * Math.Log10(p)) + (k-x == 0 ? 0 : (k-x) * Math.Log10(q));
			double logprob = MultiCalc(logpq,k,x);
			return Math.Pow(10,logprob);
		}

		public double Probability {
			get{
				// Falls back to the binomial value only when the hypergeometric one is exactly 0,
				// such as after Math.Pow underflows.
				if(HyperGeometriProbability == 0)
					return BinomialProbability;
				else
					return HyperGeometriProbability;
			}
		}

		/// <summary>
		/// Adds log10 of ns down to ns-nr+1 and subtracts log10 of 1 to nr, choosing between them
		/// by the running value's side of 1 while both remain; nr of 0 returns the input unchanged,
		/// and nr above ns reaches Log10(0).
		/// </summary>
		public static double MultiCalc(double startingprob, int ns, int nr) {
			int i = ns;
			int falloff = ns-nr;
			int j = 1;
			int jfalloff = nr;
			int k = i;
			int l = j;
			bool first = false;
			bool second = false;
			while (true) {
				if(k <= falloff) first = true;
				if(l > jfalloff) second = true;
				if ((first && second)) {
					break;
				}
				if(second) { // after the second or (nr) condition cleared
					startingprob = startingprob + Math.Log10(k);
					k--;
				} else if(first) { // after the first or (N) condition cleared
					startingprob = startingprob - Math.Log10(l);
					l++;
				} else { //if neither condition has cleared
					if(startingprob < 1) {
						startingprob = startingprob + Math.Log10(k);
						k--;
					} else {
						startingprob = startingprob - Math.Log10(l);
						l++;
					}
				}
			}
			return startingprob;
		}


		/// <summary>
		/// Mirror of MultiCalc: subtracts log10 C(ns, nr) from startingprob.
		/// </summary>
		public static double DivCalc(double startingprob, int ns, int nr) {
			int i = ns;
			int falloff = ns-nr;
			int j = 1;
			int jfalloff = nr;
			int k = i;
			int l = j;
			bool first = false;
			bool second = false;
			while (true) {
				if(k <= falloff) first = true;
				if(l > jfalloff) second = true;
				if ((first && second)) {
					break;
				}
				if(second) { // after the second or (nr) condition cleared
					startingprob = startingprob - Math.Log10(k);
					k--;
				} else if(first) { // after the first or (N) condition cleared
					startingprob = startingprob + Math.Log10(l);
					l++;
				} else { //if neither condition has cleared
					if(startingprob > 1) {
						startingprob = startingprob - Math.Log10(k);
						k--;
					} else {
						startingprob = startingprob + Math.Log10(l);
						l++;
					}
				}
			}
			return startingprob;
		}


		/// <summary>
		/// Computes C(R,x)·C(N-R,k-x)/C(N,k), the chance of exactly x concept genes among R chosen
		/// from N of which k carry the concept; both branches sum the same log terms in a different
		/// order. With N=10, k=3, R=2, x=1 this is 2·28/120 ≈ 0.467.
		/// </summary>
		public static double HyperGeometric(int N,int k,int R,int x)  {
			double bd1 = MultiCalc(Math.Log10(1),R,x);
			double bd2 = DivCalc(bd1,N,k);
			double bd3 = 0;
			if(bd2 == 0) {
				double bd4 = MultiCalc(bd1,N-R,k-x);
				double bd6 = DivCalc(bd4,N,k);
				bd3 = bd6;
			} else {
				double bd4 = MultiCalc(bd2,N-R,k-x);
				bd3 = bd4;
			}
			return Math.Pow(10,bd3);
		}

		public double HyperGeometriProbability {
			get {
				if(hyperProb == -1) {
					hyperProb = HyperGeometric(ActualTotalSize,ConceptInTotalSize,ActualSelectionSize,ConceptInSelectionSize);
				} 
				return hyperProb;
			}
		}

		public double BinomialProbability {
			get {
				if(binomialProb == -1) {
					binomialProb = Binomial(ActualTotalSize,ConceptInTotalSize,ActualSelectionSize,ConceptInSelectionSize);
				}
				return binomialProb;
			}
		}

		public int ExpectedSize {
			get {
				// Truncates toward zero: with the counts above, 2·3/10 = 0.6 gives 0.
				return (int) ((double)ActualSelectionSize * ConceptInTotalSize/(double)ActualTotalSize);
			}
		}

		public double Ratio {
			get {
				// Uses the untruncated expectation, so 1/0.6 ≈ 1.67 for the counts above; zero
				// counts give infinity or NaN rather than an exception.
				return ((double)ConceptInSelectionSize) / ((double)ActualSelectionSize * ConceptInTotalSize/(double)ActualTotalSize);
			}
		}
		
		public double Precision {
			get {
				return ((double)ConceptInSelectionSize) / ((double)SelectionSize);
			}
		}

		public double Recall {
			get {
				return ((double)ConceptInSelectionSize) / ConceptInTotalSize;
			}
		}
	}
}
