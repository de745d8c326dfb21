/*
 * Serves data from a GEO dataset file through the Connection methods. init parses fileName once
 * and keeps the first dataset and, if there is one, the first platform. It also copies the
 * dataset's library names, leaving out the first two entries. retrieve matches the requested names
 * to those libraries and builds one row-name-to-value table per name, adding each row name to the
 * caller's table as well. Flush clears the loaded flag, so the next call parses the file again.
 */
using System;
using System.Collections;
using com.elvanex.model;
using com.elvanex.geo;
namespace com.elvanex.connection
{
	/// <summary>
	/// Summary description for GEODataSetConnection.
	/// </summary>
	[Serializable]
	public class GEODataSetConnection:Connection

	{
		/// <summary>
		/// Parsed objects are not serialized; after deserialization isLoaded is false again, so
		/// init parses fileName anew.
		/// </summary>
		[NonSerialized]
		public GEODataset geoDataSet;
		[NonSerialized]
		public GEOPlatform geoPlatform;
		
		public string fileName;
		private string[] libraryNames;
		[NonSerialized]
		protected bool isLoaded =false;
		public GEODataSetConnection()
		{
			
		}

		public void init()
		{
			if (isLoaded)
				return;
			
			GEOParser geo = new GEOParser(fileName);
			geoDataSet = geo.Datasets[0];
			if ((geo.Platforms!=null) &&(geo.Platforms.Length>0))
				geoPlatform= geo.Platforms[0];

			// The first two entries of Libraries are skipped. For example, 7 entries give 5
			// library names, so at least 2 entries are needed.
			libraryNames = new string[geoDataSet.Libraries.Length-2];
			Array.Copy(geoDataSet.Libraries,2,libraryNames,0,libraryNames.Length);
			isLoaded = true;
		}

		
	
		public System.Collections.Hashtable[] retrieve(string[] libs, System.Collections.Hashtable listOfUniqueElements)
		{
			init();
			Hashtable[] retval= new Hashtable[libs.Length];
			int i;
			for (i=0; i<retval.Length;i++)
				retval[i] = new Hashtable();
			
			int[] libraryNumbers=new int[libs.Length];

			for (i = 0; i<libs.Length;i++)
			{	
				// -1 marks a requested name that matches no library.
				libraryNumbers[i]=-1;
				for (int j = 0; j<libraryNames.Length;j++)
				{
					if (libs[i].Equals(libraryNames[j]))
					{
						libraryNumbers[i] = j;break;
					}
				}
			}
					
			// Data is indexed as [library, row], so GetLength(1) is the number of rows.
			for (i = 0; i<geoDataSet.Data.GetLength(1);i++)
			{
				if (!listOfUniqueElements.ContainsKey(geoDataSet.RowNames[i]))
						listOfUniqueElements.Add(geoDataSet.RowNames[i],null);

				for (int k =0 ; k<libraryNumbers.Length; k++)
				{
					int j = libraryNumbers[k];
					// For an unmatched name (-1), or a row name that is already in the table, the
					// exception is caught and that value is left out.
					try
					{
						retval[k].Add(geoDataSet.RowNames[i],geoDataSet.Data[j,i]);
					}
					catch(Exception )
					{

					}
				}
			}


			return retval;
		}

		public string[] retrieveLibraryNames()
		{
			init();
			return libraryNames;
		}

	
		public  com.elvanex.model.ExperimentGroup[] getGroups()
		{
			return null;
		}
		
		

		public string[] getDescriptionsFromIds(string []ids, string dbname)
		{
			init();
			return null;
		}

	

		public string[] getSelectionByDescription(string desc, string iddb)
		{
			init();
			return null;
		}
		public ComplexRelationship getRelationship(string []ontologyTerms, string primerdb, string targetdb)
		{
			init();
			ComplexRelationship cs = new ComplexRelationship();
			cs.sourceDatabase = primerdb;
			cs.targetDatabase = targetdb;
			cs.hasMetric = false;
			cs.source = ontologyTerms;
			return null;

		}

		/// <summary>
		/// Every id becomes a Library whose id and name are the id itself and whose database and
		/// species come from the dataset.
		/// </summary>
		public com.elvanex.model.Library[] getLibraryInfo(string []ids)
		{
			init();
			Library[] libs = new Library[ids.Length];
			for (int i = 0; i<ids.Length;i++)
			{
				libs[i] = new Library();
				libs[i].dbname = geoDataSet.PlatformId;
				libs[i].species = geoDataSet.Organism;
				libs[i].id = ids[i];
				libs[i].name = ids[i];
			}
			return libs;
		}

		
		
		public string getUrl(string id, string dbname)
		{
			init();
			return null;
		}

		
		public string[] getMappings(string from)
		{
			init();
			
			return null;
		}

		public Hashtable getComplexMapping()
		{
			return new Hashtable();
		}
		
		public bool UseComplexMapping()
		{
			return false;
		}


		public void Flush()
		{
			isLoaded=false;
		}

		public void Close()
		{
			geoDataSet = null;
			geoPlatform =null;
		}

	}
}
