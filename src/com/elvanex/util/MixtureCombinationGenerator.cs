using System;

namespace com.elvanex.util {
	/// <summary>
	/// This class serves for generating combinations for arbitrary rectangular matrices.
	/// It is based on the CombinationGenerator and PermutationGenerator classes. 
	/// The idea here is to construct matrices with an optimum balance between mathematical
    /// permutations using a permutation technique, and combinatorial permutations.
	/// The CombinationGenerator provides the combinatorial permutations, while the
	/// PermutationGenerator provides mathematical permutations.
    ///
    /// NOTE: the combinations werre given methematical, or greater than combinatorial,
    /// significance by the placement of a standard pattern placed at the beginning 
    /// of each combination, which is multiplied to permute on the combinatorial 
    /// permutation.
	/// </summary>
	public class MixtureCombinationGenerator {

		/**
		 * The combination generator.
		 */
		private CombinationGenerator mainCombinationGenerator;

		/**
		 * The template.
		 */
		private int[] template;

		/**
		 * The last permutations returned
		 */
		private PermutationGenerator currentPermutationGenerator;

		/**
		 * Add the template ?
		 */
		private bool addTemplate = false;

		/**
		 * Special case (k == 0)
		 */
		private bool specialCase = false;

		/**
		 * Has more ?
		 */
		private bool hasMore = true;

		/**
		 * Creates a combination generator which will generated combinations of the
		 * form <I>p</I>*<I>r</I> <I>choose</I> <I>c</I>. This is
		 * the constructor to be used for transposed data matrices.
		 *
		 * @param	noRows	The number of rows in the data matrix.
		 * @param	noCols	The number of columns in the data matrix.
		 */
		public MixtureCombinationGenerator (int noRows, int noCols) {
			int noRhos = noRows;
			int noCols_1 = noCols;

			// With more rows than columns, the indices 0..cols-1 are repeated whole times as a
			// template and only the leftover rows are drawn as combinations; e.g. 7 rows and 3
			// columns give template 0,1,2,0,1,2 and combinations of 3 choose 1.
			if (noRhos > noCols_1) 
            {
                //
				// take all combinations of degree 1 (that's right, 1!), and permute
				// these over the remaining r-1 rho's, in a PermutationGenerator
				//
				int mod = noRhos % noCols_1;
				int div = noRhos / noCols_1;
				// rows - mod equals div * cols, the exact length filled by the loops below.
				template = new int [noRhos - mod];
				int index = 0;
				for (int i = 0; i < div; i++) 
                {
					for (int j = 0; j < noCols_1; j++) 
                    {
						template[index++] = j;
					}
				}
				if (mod != 0) 
                {
					// Every leftover combination is appended to the same template and the result
					// is permuted, so each combination gets its own permutation generator.
					mainCombinationGenerator = new CombinationGenerator (noCols_1, mod);
					addTemplate = true;
					int[] nextCombination = mainCombinationGenerator.getNext();
					int[] perm = new int [template.Length + nextCombination.Length];
					Array.Copy(template,perm,template.Length);
					Array.Copy(nextCombination,0,perm,template.Length,nextCombination.Length);
					currentPermutationGenerator = new PermutationGenerator (perm);
				} else 
                {
					// No leftover: the template alone is permuted, and there is no combination
					// generator to advance.
					addTemplate = true;
					specialCase = true;
					currentPermutationGenerator = new PermutationGenerator (template);
				}

			} else 
            {
				//
				// do full combinations here
				//
				mainCombinationGenerator = new CombinationGenerator (noCols_1, noRhos);
				// Each combination of rows indices out of the columns is permuted in turn.
				currentPermutationGenerator = new PermutationGenerator (mainCombinationGenerator.getNext());
			}
		}

		//
		// this guy uses mathematical long ints...
		//
		public long getNoPermutations() {
			// A negative running sum is taken as long overflow and reported as -1.
			long sum = 0;
			if (addTemplate) {
				if (specialCase) {
					sum = currentPermutationGenerator.Total;
					if (sum < 0) 
						return -1;
					else
						return sum;
				} else {
					sum += currentPermutationGenerator.Total;
					if (sum < 0)
						return -1;
					
					// Counting uses up the combination generator; it is reset and its first
					// combination skipped afterwards, because that first one already backs the
					// current permutation generator.
					while (mainCombinationGenerator.hasMore()) {
						int[] nextCombination = mainCombinationGenerator.getNext();
						int[] perm = new int [template.Length + nextCombination.Length];
					    Array.Copy(template,perm,template.Length);
						Array.Copy(nextCombination,0,perm,template.Length,nextCombination.Length);
						PermutationGenerator nextPermutationGenerator = new PermutationGenerator (perm);
						sum += nextPermutationGenerator.Total;
						if (sum < 0)
							return -1;
					}
					mainCombinationGenerator.reset();
					mainCombinationGenerator.getNext();
					return sum;
				}
				
				
			} else {
				sum += currentPermutationGenerator.Total;
				if (sum < 0)
					return -1;

				while (mainCombinationGenerator.hasMore()) {
					PermutationGenerator next = new PermutationGenerator(mainCombinationGenerator.getNext());
					sum += next.Total;
					if (sum < 0)
						return -1;

				}
				mainCombinationGenerator.reset();
				mainCombinationGenerator.getNext();
				return sum;
			}
		}


		/**
		 * Determines if more combinations can be generated.
		 *
		 * @return	True if more combinations are available; otherwise false.
		 */
		public bool hasNext () {
			return hasMore;
		}

		/**
		 * Checks if there are any more combinations to be generated.
		 *
		 */
		protected void checkIt () 
		{
			// Runs after each value is taken, so hasMore turns false as soon as the last
			// permutation of the last combination has been returned.
			if (currentPermutationGenerator.hasMore())
				return;
			if (addTemplate) {
				if (specialCase) {
					hasMore = false;
					return;
				}
				if (mainCombinationGenerator.hasMore()) 
				{
					int[] nc = mainCombinationGenerator.getNext();
					int[] perm = new int [template.Length + nc.Length];
					Array.Copy(template,perm,template.Length);
					Array.Copy(nc,0,perm,template.Length,nc.Length);
					currentPermutationGenerator = new PermutationGenerator (perm);
				} else
					hasMore = false;
			} else {
				if (mainCombinationGenerator.hasMore())
					currentPermutationGenerator = new PermutationGenerator(mainCombinationGenerator.getNext());
				else
					hasMore = false;
			}
		}

		/**
		 * Gets the next combination.
		 *
		 * @return	An array of integers representing the next combination in the data
		 *			matrix; or null if no combinations are available.
		 */
		public int[] getNext () {
			// Returns null once every permutation of every combination has been returned.
			if (currentPermutationGenerator.hasMore())
			{
				int[] retArray = currentPermutationGenerator.getNext();
				checkIt();
				return retArray;
			} else
				return null;
		}
	}
}
