using System;
using System.Collections;
using com.elvanex.model;
using com.elvanex.stats;

namespace com.elvanex.connection
{
	// This class acts as a data connection to retrieve expression info from a 
	// matrix in memory
	[Serializable]
	public class MemoryConnection: Connection
	{
		protected Matrix dataMatrix;

		/// <summary>
		/// The connection keeps a reference to the matrix and copies nothing, so later changes to
		/// the matrix show up in retrieve.
		/// </summary>
		public MemoryConnection(Matrix dd)
		{
			dataMatrix = dd;
		}
	
		/// <summary>
		/// Retrieve all counts for a set of the unique element id's 
		/// </summary>
		/// <param name="libs">The names of the libraries to retrieve</param>
		/// <param name="listOfUniqueElements">Filled with all unique element names</param>
		/// <returns>
		/// Array of Hashtables Per Lib. A HashTable per library contains all counts 
		/// in a library keyed by Unique Element name. This is returned in a one 
		/// dimensional array in the same order as the libraries
		/// </returns>
		public System.Collections.Hashtable[] retrieve(System.String[] libs, System.Collections.Hashtable listOfUniqueElements)
		{
			// One table per requested library, in the order of libs; an empty libs gives an empty
			// array and still fills listOfUniqueElements.
			Hashtable[] ret = new Hashtable[libs.Length];
			// fill the ret with the actual data
			for (int i =0; i < libs.Length; i++) 
			{
				ret[i] = new Hashtable();
				// The row is looked up by library name, so every name in libs must be a row name
				// of the matrix.
				int rowid = dataMatrix.getRowId(libs[i]);
				// Every column is copied, so each library table holds a count for every element,
				// including zero counts.
				for (int j = 0; j < dataMatrix.NumberOfColumns; j++) 
				{
					// Hashtable.Add throws ArgumentException on a duplicate key, so the matrix
					// headers must be unique.
					ret[i].Add(dataMatrix.Headers[j], dataMatrix[rowid][j]);
				}
			}
			// fill the listOfUniqueElements with all elements
			for (int i=0; i<dataMatrix.Headers.Length; i++)
				listOfUniqueElements.Add(dataMatrix.Headers[i], null);
			// listOfUniqueElements must not already hold any header, since Add above throws on an
			// existing key.
			return ret;
		}
		/// <summary>
		/// Retrieves a list of library names
		/// </summary>
		/// <returns>
		/// An array of library names
		/// </returns>
		public string[] retrieveLibraryNames()
		{
			// This is the matrix's own row-name array, so callers changing it change what the
			// matrix reports.
			return dataMatrix.RowNames;
		}
		/// <summary>
		/// Retrieves descriptions from a set of id's
		/// </summary>
		/// <returns>
		/// Always null for this connection
		/// </returns>
		public string[] getDescriptionsFromIds(string[] ids, string dbname)
		{
			return null;
		}
		/// <summary>
		/// Retrieves the <c>ExperimentGroup</c>'s
		/// </summary>
		/// <returns>
		/// Always null for this connection
		/// </returns>
		public ExperimentGroup[] getGroups()
		{
			return null;
		}
		/// <summary>
		/// Retrieves a list of id's for a given description
		/// </summary>
		/// <param name="desc">
		/// The description string used to search 
		/// </param>
		/// <returns>
		/// Always null for this connection
		/// </returns>
		public string[] getSelectionByDescription(string desc, string iddb)
		{
			return null;
		}

		/// <summary>
		/// Retrieves an ComplexRelationship object that holds ontologyId to
		/// target id mappings
		/// </summary>
		/// <returns>Always null for this connection</returns>
		public ComplexRelationship getRelationship(string[] ontologyTerms, string primerdb, string targetdb)
		{
			return null;
		}

		/// <summary>
		/// Retrieves a library information object
		/// </summary>
		/// <returns>
		/// A Library object per id, named after the id
		/// </returns>
		public Library[] getLibraryInfo(string[] ids)
		{
			// There is no database here, so each record just repeats the id as its name.
			Library[] libs = new Library[ids.Length];
			for (int i = 0; i < ids.Length; i++) 
			{
				libs[i] = new Library();
				libs[i].id = ids[i];
				libs[i].name = ids[i];
				// Marks the record as not coming from a database.
				libs[i].dbname = "No Connection";
			}
			return libs;
		}

		/// <summary>
		/// Gets a url corresponding to an id
		/// </summary>
		/// <param name="id">The id used for the url query</param>
		/// <returns>Always null for this connection</returns>
		public string getUrl(string id, string dbname)
		{
			return null;
		}
		/// <summary>
		/// Returns a list of possible mappings from id's
		/// </summary>
		/// <returns>
		/// Always null for this connection
		/// </returns>
		public string[] getMappings(string from)
		{
			return null;
		}

		/// <summary>
		/// returns a mapping from ID to Ontology term, bypassing
		/// the use of a database
		/// </summary>
		/// <returns>Always null for this connection</returns>
		public System.Collections.Hashtable getComplexMapping()
		{
			return null;
		}

		/// <summary>
		/// Whether this connection uses complex mappings to
		/// retrieve ID's
		/// </summary>
		/// <returns>Always false for this connection</returns>
		public bool UseComplexMapping()
		{
			return false;
		}

		/// <summary>
		/// Flushes all appropriate data from caches
		/// </summary>
		public void Flush()
		{
		}
		
		/// <summary>
		/// Closes all connections
		/// </summary>
		public void Close()
		{
		}
	}
}
