namespace com.elvanex.chromosome.model {
	/// <summary>
	/// A feature placed on a chromosome from its start position.
	/// </summary>
	public class ChromosomeFeature {
		public int from;
	}
}
