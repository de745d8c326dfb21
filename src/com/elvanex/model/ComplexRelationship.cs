using System;

namespace com.elvanex.model
{

	/// <summary>
	/// Summary description for ComplexRelationship.
	/// </summary>
	public class ComplexRelationship
	{
		/// <summary>
		/// Plain field holder. count and hasMetric are set separately and are not derived from the
		/// arrays.
		/// </summary>
		public String[][] target;
		public String[] source;	
		public double[][] metric;
		public string sql; //if not from a groups we need to store the sql
		public bool hasMetric;
		public string sourceDatabase;
		public string targetDatabase;
		public int count;
		public ComplexRelationship()
		{
				}
	}
}
