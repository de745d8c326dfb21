/*
 * Checks that a generator over pairs from three items reports six permutations, yields each pair
 * in both orders, and then returns null.
 */
using System.Collections.Generic;
using com.elvanex.util;
using Xunit;

namespace GeneExpression.Tests
{
	public class UtilTests
	{
		[Fact]
		public void MixtureCombinationsPermuteEachCombination()
		{
			MixtureCombinationGenerator g = new MixtureCombinationGenerator(2, 3);
			Assert.Equal(6, g.getNoPermutations());
			List<string> seen = new List<string>();
			while (g.hasNext())
				seen.Add(string.Join(",", g.getNext()));
			Assert.Equal(new[] { "0,1", "1,0", "0,2", "2,0", "1,2", "2,1" }, seen);
			Assert.Null(g.getNext());
		}
	}
}
