using System;

namespace org.welvano.ontology.model

{
	/// <summary>
	/// The ClassifiedInstance wraps all information about a classified probe.  It stores:
	///  a concept - the information gathered from a lookup table
	///  an evidence string - what part of the probe was used to look it up
	///  a score - how much "confidence" comes with the evidence string pair
	///  productInstance - the actual probe that was classified
	/// </summary>
	[Serializable]
	public class ClassifiedInstance
	{
		/// <summary>
		/// Fields are public and may be null; ToString throws if productInstance has not been set.
		/// </summary>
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
