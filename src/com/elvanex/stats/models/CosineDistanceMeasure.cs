/*
 * Computes a cosine-based distance between a row of one matrix and a row of another. It first
 * shifts every value by the smaller of the two matrices' minimums, so every entry is non-negative.
 */
using System;

namespace com.elvanex.stats.models
{
	/// <summary>
	/// Summary description for CosineDistanceMeasure.
	/// </summary>
	public class CosineDistanceMeasure : AbstractDistanceMeasure 
	{
		public CosineDistanceMeasure(Matrix m):base(m)
		{
		}
		public CosineDistanceMeasure():base()
		{
		}
		
		
		public override double getDistance(int row1, int row2)
		{					
			double min = FirstMatrix.Statistics.getMin();
			if (min > SecondMatrix.Statistics.getMin())
				min = SecondMatrix.Statistics.getMin();
			
			double den1=0, den2=0,num= 0;
			double firstValue, secondValue;
			
			for(int col=0;col< FirstMatrix.NumberOfColumns; col++)
			{									
				firstValue = (FirstArray[row1,col] - min);
				secondValue =  (SecondArray[row2,col]-min);
			
				den1 += Math.Pow(firstValue,2);
				den2 += Math.Pow(secondValue,2);
				
				
				num +=  firstValue * secondValue;
			}
			
			den1 = Math.Sqrt(den1);
			den2 = Math.Sqrt(den2);
			
			double val = 0;
			if (den1 == 0 && den2 == 0)
				val = 1;
			else if (den1 == 0)
				val =  num/den2;
			else if (den2 == 0)
				val =  num /den1;
			else
				val =  num / (den1 * den2);
			// For non-negative inputs the similarity lies in 0..1, so 2 minus it gives a distance
			// from 1 to 2, and equal directions give 1. Example: shifted rows (1,0) and (0,1) give
			// num 0 and distance 2.
			val = -val;
			val += 2;
			return val;
		}

		public override string ToString()
		{
			return "Cosine Distance"; 
		}
		
	}
}
