using System;
namespace com.elvanex.util
{
	/// <summary>
	/// Yields every ordering of the given items, n! of them, as permutations of their positions in
	/// ascending lexicographic order (equal items give repeated orderings). The same array instance
	/// is returned each call and overwritten by the next one.
	/// </summary>
	public class PermutationGenerator 
	{
		private int[] items;
		private int[] a;
		private int[] perm;
		private long numLeft;
		private long total;

		public PermutationGenerator (int[] items) 
		{
			// A copy, as CombinationGenerator hands out an array it overwrites.
			this.items = (int[])items.Clone();
			a = new int[items.Length];
			perm = new int[items.Length];
			for (int i = 0; i < a.Length; i++)
			{
				a[i] = i;
			}
			total = CombinationGenerator.getFactorial (items.Length);
			numLeft = total;
		}

		public bool hasMore () 
		{
			return numLeft != 0;
		}

		public long Total 
		{
			get { return total; }
		}

		//--------------------------------------------------------
		// Generate next permutation (algorithm from Rosen p. 284)
		//--------------------------------------------------------

		public int[] getNext () 
		{
			// The first call returns the items in their given order.
			if (numLeft != total) 
			{
				int j = a.Length - 2;
				while (a[j] > a[j + 1]) 
				{
					j--;
				}
				int k = a.Length - 1;
				while (a[j] > a[k]) 
				{
					k--;
				}
				int t = a[k];
				a[k] = a[j];
				a[j] = t;
				Array.Reverse (a, j + 1, a.Length - j - 1);
			}
			numLeft = numLeft - 1;
			for (int i = 0; i < a.Length; i++)
			{
				perm[i] = items[a[i]];
			}
			return perm;
		}
	}
}
