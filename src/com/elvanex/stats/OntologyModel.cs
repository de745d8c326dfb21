namespace com.elvanex.stats
{
	/// <summary>
	/// The ontology a TermDetection run belongs to; nothing reads it yet.
	/// </summary>
	public class OntologyModel
	{
	}
}
