/*
 * Declares what a data source gives the commands: library names, values per library, groups,
 * library info, and annotation lookups by id, by description and between id databases.
 */
using System;
using System.Collections;
using com.elvanex.model;

namespace com.elvanex.connection
{
	/// <summary>
	/// A source of expression data and of the annotations of its ids.
	/// </summary>
	public interface Connection
	{
		Hashtable[] retrieve(string[] libs, Hashtable listOfUniqueElements);
		string[] retrieveLibraryNames();
		ExperimentGroup[] getGroups();
		string[] getDescriptionsFromIds(string[] ids, string dbname);
		string[] getSelectionByDescription(string desc, string iddb);
		ComplexRelationship getRelationship(string[] terms, string primerdb, string targetdb);
		Library[] getLibraryInfo(string[] ids);
		string getUrl(string id, string dbname);
		string[] getMappings(string from);
		Hashtable getComplexMapping();
		bool UseComplexMapping();
		void Flush();
		void Close();
	}
}
