/*
 * Euclidean distance between a row of FirstArray and a row of SecondArray, both held by the base
 * class.
 */
using System;

namespace com.elvanex.stats.models {
    /// <summary>
    /// Summary description for EucledianDistanceMeasure.
    /// </summary>
    public class EucledianDistanceMeasure : AbstractDistanceMeasure
    {
	public EucledianDistanceMeasure(Matrix m) : base(m) {
	}
	
	public override string ToString() {
	    return "Eucledian Distance";
	}
	
	public EucledianDistanceMeasure():base() {
			
	}
	
	/// <summary>
	/// The column count comes from FirstArray; e.g. rows {0,0} and {3,4} give sqrt(9+16) = 5.
	/// </summary>
	public override double getDistance(int row1, int row2) {
	    double val = 0;
	    for (int i = 0; i< FirstArray.GetLength(1); ++i) {
		val += Math.Pow((FirstArray[row1, i]- SecondArray[row2, i]), 2);
	    }
	    return Math.Sqrt(val);
	}
    }
}
