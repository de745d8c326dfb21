/*
 * Gives the distance between two rows as the smallest gap in template position between any feature
 * block mapped to one row and any mapped to the other, on the same template. A row with no mapping
 * gets maxvalue, which is twice the length of the longest template.
 */
using System;
using com.elvanex.stats;

using com.seqexpress.genome.connection;
using com.seqexpress.genome.model;

namespace com.elvanex.stats.models
{
	/// <summary>
	/// Summary description for GenomeDistanceMeasure.
	/// </summary>
	public class GenomeDistanceMeasure : AbstractDistanceMeasure
	{

		

		protected com.seqexpress.genome.model.TemplateSequence[] templates;

		/// <summary>
		/// MappingArray[row][template] is an n-by-2 array; each of its rows holds a pair of indexes
		/// into templates[template].blocks.
		/// </summary>
		protected int[][][,] MappingArray;
		protected double maxvalue = double.MaxValue;

		public GenomeDistanceMeasure(com.seqexpress.genome.model.TemplateSequence[] temps, int[][][,] map)
		{
			this.templates = temps;
			this.MappingArray = map;
			int maxLen=0;
			for (int i  =0 ; i<temps.Length;i++)
			{
				if (temps[i].Length>maxLen)
					maxLen = temps[i].Length;
			}
			// For example, templates of length 500 and 1200 give a maxvalue of 2400.
			maxvalue = maxLen *2;
		}
		
		public override string ToString()
		{
			return "Genome Distance";
			
		}

	
		public override double getDistance(int row1, int row2)
		{
			double normalized = 1;

			if (MappingArray[row1] == null || MappingArray[row1].Length == 0)
				return maxvalue;
			else if  (MappingArray[row2] == null || MappingArray[row2].Length == 0)
				return maxvalue;
			// If the two rows share no template with mappings, the result stays maxvalue.
			double minValue = maxvalue;
			for (int j = 0;j<MappingArray[row1].Length;j++)
			{
				int j2 = j;
				// Only mappings on the same template are compared, because j2 always equals j.
				if ((MappingArray[row1][j].Length != 0) && (MappingArray[row2][j2].Length != 0))
				{
					for (int f1 = 0; f1<MappingArray[row1][j].GetLength(0);f1++)
					{
						FeatureBlock f1b = templates[j].blocks[MappingArray[row1][j][f1,0]][MappingArray[row1][j][f1,1]];
						for (int f2 = 0; f2 <MappingArray[row2][j2].GetLength(0);f2++)
						{
							FeatureBlock f2b = templates[j].blocks[MappingArray[row2][j2][f2,0]][MappingArray[row2][j2][f2,1]];

							// A block's position is its start on the forward strand and its end
							// otherwise. For example, a forward block starting at 100 and a
							// reverse block ending at 160 are 60 apart.
							double v1 = f1b.TemplateStart; 
							if (!f1b.TemplateForwardDirection)
								v1 = f1b.TemplateEnd;
		
							double v2 = f2b.TemplateStart; 
							if (!f2b.TemplateForwardDirection)
								v2 = f2b.TemplateEnd;
							
							double dif = Math.Abs(v1 - v2);
							if (dif < minValue)
								minValue = dif;
						}
					}
				}
			}


			return minValue / normalized;
		}

	}
}
