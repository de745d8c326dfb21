/*
 * Holds per-component parameters for a normal fit with separate upper and lower spreads, and
 * formats them as text. The arrays are indexed by component, and lowerstdev and upperstdev must be
 * at least as long as means.
 */
using System;
using System.Text;

namespace com.elvanex.stats
{
	[Serializable]
	public class RobustNormalEMModel:EMSubModel
	{
		public double[] lowerstdev;
		public double[] upperstdev;
		public double[] means;
		public double[] Centers;
		public RobustNormalEMModel()
		{
			
		}

		public override object[] getSubObjects()
		{
			object[] result = new object[means.Length];
			for(int i=0;i<result.Length;i++)
			{
				// Rounded to three places, e.g. mean 1.23456 shows as u: 1.235.
				result[i]="u: "+Math.Round(means[i],3)+" s1: "+Math.Round(upperstdev[i],3)+" s2: "+
					Math.Round(lowerstdev[i],3);
			}
			return result;
		}
		public override string ToString()
		{

			StringBuilder result = new StringBuilder();
			for(int i =0;i<means.Length;i++)
				result.Append("("+ i +")"+"mean: "+this.means[i]+" upperstd: "+this.upperstdev[i]+" lowerstd: "+this.lowerstdev[i]+"\n");
			return result.ToString();
		}
	}
}
