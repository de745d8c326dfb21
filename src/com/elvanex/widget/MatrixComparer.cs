/*
 * Orders column names by their values in one row of a Matrix, largest value first. Setting sorting
 * to false makes Compare throw, which ends any sort in progress with an exception.
 */
using System;
using System.Collections;
using com.elvanex;
using com.elvanex.stats;

namespace com.elvanex.widget
{
	/// <summary>
	/// Summary description for MatrixComparer.
	/// </summary>
	public class MatrixComparer: IComparer
   {
      private Matrix matrix;
      private string row;

      public bool sorting = true;
      public MatrixComparer(Matrix d, string r)
      {
	      matrix = d;
	      row = r;
      }
      public int Compare(object o1, object o2)
      {
	      if (!sorting)
		      throw new Exception();

	      string first = (string)o1;
	      string second = (string)o2;

	      // For example, if first is 5 and second is 3, value is -2, so first sorts ahead of
	      // second.
	      double value = matrix[row][second] - matrix[row][first];
			// Only an exact tie counts as equal.
			if (value < 0) return -1; else if (value > 0) return 1; else return 0;
		}
   }
}
