using com.elvanex.model;

namespace com.elvanex.connection
{
	/// <summary>
	/// The annotation half of a connection, plugged into LocalFileConnection.
	/// </summary>
	public interface IRetrieveAnnotation
	{
		string[] getDescriptionsFromIds(string[] ids, string dbname);
		string[] getSelectionByDescription(string desc, string iddb);
		ComplexRelationship getIdsForOntology(string[] ontologyTerms, string primerdb);
		string[] getUrlPreAndPost(string dbname);
		string[] getMappings(string from);
		void Flush();
		void Close();
	}
}
