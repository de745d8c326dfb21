/*
 * Exposes one facade over two collaborators. Library and result lookups go to retrieveResult, and
 * annotation, ontology, URL and mapping lookups go to retrieveAnnotation, each passing its
 * arguments and return value straight through. Both public fields must be assigned before any
 * method is called, because the constructor leaves them null.
 */
using com.elvanex;
using com.elvanex.model;
using System.Collections;

namespace com.elvanex.connection {
	/// <summary>
	/// Summary description for LocalFileConnection.
	/// </summary>
	public class LocalFileConnection {

		

		/// <summary>
		/// Serves retrieve, library names, library info and groups; Flush and Close also reach it.
		/// </summary>
		public IRetrieveResult retrieveResult;
		public IRetrieveAnnotation retrieveAnnotation;

		public LocalFileConnection() {
		}

		public Hashtable[] retrieve(string[] libs, Hashtable listOfUniqueElements) {
			return this.retrieveResult.retrieve(libs, listOfUniqueElements);
		}
		public string[] retrieveLibraryNames(){
			return this.retrieveResult.retrieveLibraryNames();
		}
		public Library[] getLibraryInfo(string[] ids) {
			return this.retrieveResult.getLibraryInfo(ids);
		}

		public Hashtable getGroups() {
			return this.retrieveResult.getGroups();
		}

		/// <summary>
		/// Complex mapping is turned off here: an empty table is returned and UseComplexMapping
		/// below reports false.
		/// </summary>
		public Hashtable getComplexMapping() {
			return new Hashtable();
		}

		public bool UseComplexMapping() {
			return false;
		}


		public string[] getDescriptionsFromIds(string[] ids, string dbname) {
			return this.retrieveAnnotation.getDescriptionsFromIds(ids, dbname);
		}
		public string[] getSelectionByDescription(string desc, string iddb) {
			return this.retrieveAnnotation.getSelectionByDescription(desc, iddb);
		}
		public ComplexRelationship getIdsForOntology(string[] ontologyTerms, string primerdb) {
			return this.retrieveAnnotation.getIdsForOntology(ontologyTerms, primerdb);
		}
		public string[] getUrlPreAndPost(string dbname) {
			return this.retrieveAnnotation.getUrlPreAndPost(dbname);
		}
		public string[] getMappings(string from) {
			return this.retrieveAnnotation.getMappings(from);
		}


		/// <summary>
		/// Flushes annotations before results; Close below keeps the same order.
		/// </summary>
		private void Flush(){
			this.retrieveAnnotation.Flush();
			this.retrieveResult.Flush();
		}

		private void Close(){
			this.retrieveAnnotation.Close();
			this.retrieveResult.Close();
		}
		

	
	

	}
}
