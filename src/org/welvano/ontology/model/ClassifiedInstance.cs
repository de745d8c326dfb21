/*
 * Pairs a product instance with the concept it was classified under, plus an evidence text and a
 * score; ToString shows the product instance.
 */
using System;

namespace org.welvano.ontology.model
{
	/// <summary>
	/// Summary description for ClassifiedInstance.
	/// </summary>
	[Serializable]
	public class ClassifiedInstance
	{
		public Concept concept;
		public string evidence;
		public double score;
		public ProductInstance productInstance;
		public override string ToString()
		{
			return productInstance.ToString();
		}
	}
}
