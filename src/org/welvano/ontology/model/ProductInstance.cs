using System;

namespace org.welvano.ontology.model
{
	/// <summary>
	/// The Unit of information
	/// </summary>
	[Serializable]
	public class ProductInstance
	{
		/// <summary>
		/// Several classified instances may belong to one product.
		/// </summary>
		public ClassifiedInstance[] classifiedInstances;
		public string Name;
		public string Database;
		public string Description;
		/// <summary>
		/// Unit data
		/// </summary>
		public ProductInstance()
		{
			
		}
		public override string ToString()
		{
			// e.g. Database "db" and Name "x" give "db/x".
			return this.Database+"/"+this.Name;
		}
	}
}
