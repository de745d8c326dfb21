namespace com.elvanex.chromosome.model {
	/// <summary>
	/// Basic class which defines a chromosome . 
	/// A chromosome has a string name and an id.
	/// There can be an arbitary amount of features which are usually assigned to a chromosome.
	/// </summary>
	public class Chromosome {
		
		public int Length ;
		
		public ChromosomeFeature[] Features;
		
		public GeneTag[] Tags;
		
		public int id;
		
		public string name;
		
		public string species;
		
		public Chromosome() {
		}
	}

}
