/*
 * Steps through the r-element combinations of 0..n-1 in lexicographic order, overwriting one
 * shared array on each call. The constructor computes the total count and calls reset. The first
 * getNext returns {0..r-1}, and later calls advance it. numLeft counts down, so callers should
 * check hasMore before getNext and copy any result they keep.
 */
using System;
namespace com.elvanex.util
{
	public class CombinationGenerator 
	{
		private int[] a;
		private int n;
		private int r;
		private long numLeft;
		private long total;

		//------------
		// Constructor
		//------------
		public CombinationGenerator (int n, int r) 
		{
			if (r > n) 
			{
				throw new Exception();
			}
			if (n < 1) 
			{
				throw new Exception();
			}
			this.n = n;
			this.r = r;
			a = new int[r];
			// E.g. n=5, r=2 gives (4 / 1) * 5 / 2 = 10 combinations.
			total = 1;
			// Each division is exact because the running product is always a binomial coefficient.
			for (int k = 1; k <= r; k++)
			{
				total = total * (n - r + k) / k;
			}
			reset ();
		}

		//------
		// Reset
		//------
		public void reset () 
		{
			for (int i = 0; i < a.Length; i++)
			{
				a[i] = i;
			}
			numLeft = total;
		}
		
		//------------------------------------------------
		// Return number of combinations not yet generated
		//------------------------------------------------
		public long getNumLeft () 
		{
			return numLeft;
		}
		
		//------------------------------
		// Are there more combinations?
		//------------------------------
		public bool hasMore () 
		{
			return numLeft != 0;
		}
		
		//------------------------------------
		// Return total number of combinations
		//------------------------------------

		public long getTotal () 
		{
			return total;
		}
		
		//------------------
		// Compute factorial
		//------------------
		public static long getFactorial (int n) 
		{
			long fact = 1;
			for (int i = n; i > 1; i--) 
			{
				fact *= i;
			}
			return fact;
		}

		//--------------------------------------------------------
		// Generate next combination (algorithm from Rosen p. 286)
		//--------------------------------------------------------

		public int[] getNext () 
		{
			// The first call returns the initial combination unchanged.
			if (numLeft == total) 
			{
				numLeft = numLeft - 1;
				return a;
			}
			// Finds the rightmost position below its maximum n-r+i. For n=5, r=3 and a={0,3,4}, i
			// falls to 0 and a becomes {1,2,3}.
			int i = r - 1;
			while (a[i] == n - r + i) 
			{
				i--;
			}
			a[i] = a[i] + 1;
			for (int j = i + 1; j < r; j++) 
			{
				a[j] = a[i] + j - i;
			}
			numLeft = numLeft - 1;
			return a;
		}


	}

}
