/*
 * Reads and writes the viewer's configuration tables in a SQL Server database: identifier filter
 * rules, library groups, chained navigation paths, default relationships, mapping and library
 * descriptions, URL prefix/suffix pairs and library metadata. All methods share one SqlConnection
 * field. Each method opens it at the start and closes it before returning, so calls on one
 * instance must not overlap. Most methods catch every exception, close the connection and report
 * failure as false or null instead of throwing. Every caller-supplied value reaches SQL through
 * addParameter, which sends null as an empty string.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using com.elvanex.model;

//Sage database changes v0.2 05/09/2004
//
//removed
//removeGroupature
//getExperimentGroups
//setExperiment
//setRelationships
//
//renamed (now to)
//removeSelectionGroup (removeGroup)
//getGroups (getGroups)
//setSelectionGroup (setGroup)
//
//now uses string[][] instead of selection for many functions (due to merge of selection/selectiongroup tables).
//Sage database now contains lists of backup relationships: getComplexPaths, setComplexPath
//Changes to meaning of biodatabase:
//	database information now refers to mappings
//	new table added for mapping description: DatabaseDescriptions
//	new table added for library descriptions: LibraryInfo
namespace com.elvanex.connection
{
	/// <summary>
	/// Summary description for SageDBViewerConnection.
	/// </summary>
	public class SageDBViewerConnection
	{
		/// <summary>
		/// Single connection reused by every method, which is why each one opens it first and
		/// closes it again on both the success and the failure path.
		/// </summary>
		private SqlConnection sageConnection;

		public SageDBViewerConnection()
		{
			sageConnection = new SqlConnection();

			string machineName = Environment.MachineName;

			// Targets the SAGEDB named instance on the machine this runs on, database sagedb; the
			// same machine name is also sent as the workstation id.
			String datasource = machineName+"\\SAGEDB";

			sageConnection.ConnectionString = "data source="+datasource+";Database=sagedb;persist security info=False;user id=sage;password=YOUR_PASSWORD;workstation id="+machineName+";packet size=4096";

		}

		/// <summary>
		/// Binds a named parameter and replaces null with an empty string, so a null argument is
		/// stored as "" rather than reaching the command as null.
		/// </summary>
		private static void addParameter(SqlCommand cmd, string name, string value)
		{
			cmd.Parameters.AddWithValue(name, value == null ? "" : value);
		}

		/// <summary>
		/// Maps each dbname in dbrules to a four-element array of remove-prefix, add-prefix,
		/// remove-postfix and add-postfix strings, in that column order. Query errors are not
		/// caught here and propagate to the caller.
		/// </summary>
		public Hashtable getFilterRules()
		{
			// Opens only when closed and closes again before returning.
			if (sageConnection.State == ConnectionState.Closed)
				sageConnection.Open();

			string sqlCommand = "select dbname,removeprefix,addprefix,removepostfix,addpostfix from dbrules";

			SqlCommand cmd = new SqlCommand(sqlCommand,sageConnection);

			SqlDataReader sdr = cmd.ExecuteReader();

			Hashtable returnval = new Hashtable();

			while (sdr.Read())
			{
				string[] rules = new string[4];
			
				for (int i=0; i<rules.Length; i++)
				{
					// A rule column that cannot be read as a string, such as a SQL NULL, becomes
					// an empty string and the row is still kept.
					try
					{
						rules[i] = sdr.GetString(i+1);
					}catch (Exception e)
					{
						rules[i] = "";
					}
				}

				string dbname = sdr.GetString(0);

				// A second row with the same dbname makes Hashtable.Add throw ArgumentException,
				// which ends the read.
				returnval.Add(dbname,rules);
			}

			sageConnection.Close();

			return returnval;

		}

		/// <summary>
		/// Replaces the rules for dbname. The old row is deleted, and a new row is inserted only
		/// when at least one of the four strings is non-empty, so passing four empty strings just
		/// clears the rules. A null rule string makes the length check throw, which returns false.
		/// </summary>
		public bool setFilterRules(string dbname, string removePre, string addPre, string removePost, string addPost)
		{
			if (sageConnection.State == ConnectionState.Closed)
				sageConnection.Open();

			// A failed delete is ignored so that the insert is still attempted.
			try
			{
				string sqlCommand = "delete from dbrules where dbname=@dbname";

				SqlCommand cmd = new SqlCommand(sqlCommand,sageConnection);
				addParameter(cmd, "@dbname", dbname);

				cmd.ExecuteNonQuery();

			}catch (Exception e)
			{
			}

			// Only a failure in this insert step turns into a false result.
			try
			{
				if (removePre.Length !=0 || addPre.Length != 0 || removePost.Length != 0 || addPost.Length != 0)
				{
					string sqlCommand = "insert into dbrules values (@dbname, @removePre, @addPre, @removePost, @addPost)";

					SqlCommand cmd = new SqlCommand(sqlCommand,sageConnection);
					addParameter(cmd, "@dbname", dbname);
					addParameter(cmd, "@removePre", removePre);
					addParameter(cmd, "@addPre", addPre);
					addParameter(cmd, "@removePost", removePost);
					addParameter(cmd, "@addPost", addPost);

					cmd.ExecuteNonQuery();
				}

			}catch (Exception e)
			{
				sageConnection.Close();
				return false;
			}

			sageConnection.Close();
			return true;


		}

		/// <summary>
		/// Deletes every Groups row for groupName; a name with no rows still counts as success. It
		/// opens the connection itself, so it must not be called while the connection is open.
		/// </summary>
		public bool removeGroup(string groupName)
		{
			try
			{
				sageConnection.Open();
				string sqlCommand = "delete from Groups where groupname=@groupName";

				SqlCommand cmd = new SqlCommand(sqlCommand,sageConnection);
				addParameter(cmd, "@groupName", groupName);

				cmd.ExecuteNonQuery();

				sageConnection.Close();

				return true;
			}catch (Exception e)
			{
				sageConnection.Close();
				return false;
			}
		}

		/// <summary>
		/// Rewrites a group as one Groups row per library id. removeGroup first clears the old rows
		/// and closes the connection, which is then reopened for the inserts. No transaction wraps
		/// these steps, so an exception after some inserts leaves those rows in place and returns
		/// false.
		/// </summary>
		public bool setGroup(string groupName, string[] libId)
		{
			try
			{
				if (!removeGroup(groupName))
					return false;

				sageConnection.Open();

				SqlCommand cmd = new SqlCommand();
				cmd.Connection = sageConnection;

				for (int i=0; i<libId.Length; i++)
				{
					string sqlCommand = "insert into Groups values (@groupName, @libId)";

					cmd.CommandText = sqlCommand;
					// One command object is reused, and clearing its parameters on each pass
					// leaves only this row's two values bound.
					cmd.Parameters.Clear();
					addParameter(cmd, "@groupName", groupName);
					addParameter(cmd, "@libId", libId[i]);

					cmd.ExecuteNonQuery();
				}

				sageConnection.Close();

				return true;
			}catch (Exception e)
			{
				sageConnection.Close();
				return false;
			}

		}


		//SAve the nav path
		/***
		 * ids = array of rows that need to be overwritten
		 ***/
		public bool setComplexPath(string[][] nvs, string[] oldids)
		{
            // Stores a chain of path steps; nvs[ix] holds the db1, db2, type and
            // forward-navigability strings. Rows named in oldids are deleted first, and their ids
            // are reused in order for the leading steps. Further steps get ids above the current
            // maximum. Each row also stores the next step's id (-1 for the last step) and the
            // first step's id, which links the rows into one path.
            try
            {
				sageConnection.Open();

				SqlCommand cmd = new SqlCommand();
				cmd.Connection = sageConnection;
				
				int ix=0;
				string sqlCommand;

				for (;ix<oldids.Length;ix++)
				{
					sqlCommand = "delete from ComplexPath where id=@id";
					cmd.CommandText = sqlCommand;
					cmd.Parameters.Clear();
					addParameter(cmd, "@id", oldids[ix]);
					cmd.ExecuteNonQuery();
				}
				
				sqlCommand = "select max(id) from ComplexPath";
				cmd.CommandText = sqlCommand;
				cmd.Parameters.Clear();
				// When max(id) is NULL on an empty table, the cast to int throws and newid stays
				// 1.
				int newid = 1;
				try
				{
					//default to 1 if we get an exception.
					newid = (int)cmd.ExecuteScalar();
				}catch (Exception e)
				{
				}


				string firstId = null;
				bool hasFirst = true;
				for (ix=0; ix<nvs.Length; ix++)
				{
					string newId = "";
					string nextId = "";

					// Example: old ids "7" and "9", three steps, max id 20 after the deletes. Step
					// 0 reuses 7 and points to 9. Step 1 reuses 9 and points to 21 (newid+1). Step
					// 2 takes id 21 and points to -1. With no old ids, ids become 21, 22 and 23,
					// because newid+2 looks one past the id about to be taken.
					if (ix+1 == nvs.Length)
						nextId = "-1";
					else if (ix+1 < oldids.Length)
						nextId = oldids[ix+1];
					else
						nextId = (ix < oldids.Length ? newid+1 : newid+2).ToString();

					if (ix < oldids.Length)
						newId = oldids[ix];
					else
					{
						newId = (++newid).ToString();						
					}

					// The first step's id, whether reused or new, is written into every row, so
					// all rows of one path share it.
					if (hasFirst)
					{
						hasFirst = false;
						firstId = newId;
					}

					//id,DB1,DB2,type,forward navigability,path
					string sqlCmd = "insert into ComplexPath values(@newId, @db1, @db2, @type, @forwardNav, @nextId, @firstId)";
					cmd.CommandText = sqlCmd;
					cmd.Parameters.Clear();
					addParameter(cmd, "@newId", newId);
					addParameter(cmd, "@db1", nvs[ix][0]);
					addParameter(cmd, "@db2", nvs[ix][1]);
					addParameter(cmd, "@type", nvs[ix][2]);
					addParameter(cmd, "@forwardNav", nvs[ix][3]);
					addParameter(cmd, "@nextId", nextId);
					addParameter(cmd, "@firstId", firstId);
					cmd.ExecuteNonQuery();


				}

				sageConnection.Close();

				return true;

			}catch (Exception e)
			{
				sageConnection.Close();
				return false;
			}
		}

		/// <summary>
		/// Returns every ComplexPath row keyed by its id string; each value holds all six columns
		/// as strings in select order. GetSqlValue(...).ToString() gives "Null" for SQL NULLs
		/// instead of throwing.
		/// </summary>
		public Hashtable getComplexPaths()
		{
			try
			{
				sageConnection.Open();

				string sqlCommand = "select id,db1,db2,type,forwardnav,path from ComplexPath";

				SqlCommand cmd = new SqlCommand(sqlCommand,sageConnection);

				SqlDataReader sdr = cmd.ExecuteReader();

				Hashtable returnval = new Hashtable();

				while (sdr.Read())
				{
					string[] vals = new string[6];
    
					for (int i=0; i<vals.Length; i++)
						vals[i] = sdr.GetSqlValue(i).ToString();

					returnval.Add(vals[0],vals);
				}

				sageConnection.Close();

				return returnval;

			}catch (Exception e)
			{
				sageConnection.Close();
				return null;
			}
		}

		/// <summary>
		/// Summarises PhenotypeRelationships as rows of iddbname, dbname and row count, one row per
		/// distinct pair, with the count turned into a string. The three columns are collected in
		/// parallel lists and zipped into arrays after the connection closes.
		/// </summary>
		public string[][] getRelationshipSummary()
		{
			try
			{
				string[][] DBs = null;
				sageConnection.Open();

				string sqlCommand = "select iddbname,dbname,count(*) from PhenotypeRelationships group by iddbname,dbname";

				SqlCommand cmd = new SqlCommand(sqlCommand,sageConnection);
				SqlDataReader sdr = cmd.ExecuteReader();

				ArrayList rel = new ArrayList();
				ArrayList species = new ArrayList();
				ArrayList dbnames = new ArrayList();

				while (sdr.Read())
				{
					rel.Add(sdr.GetString(0));
					species.Add(sdr.GetString(1));
					dbnames.Add(sdr.GetInt32(2).ToString());
				}

				sageConnection.Close();

				DBs = new string[rel.Count][];

				for (int i=0; i<DBs.Length; i++)
				{
					DBs[i] = new string[3];
					DBs[i][0] = (string)rel[i];
					DBs[i][1] = (string)species[i];
					DBs[i][2] = (string)dbnames[i];

				}

				return DBs;
			}catch (Exception e)
			{
				sageConnection.Close();
				return null;
			}


		}

		//Returns the current groups IDs and Libraries.
        public Hashtable getGroups()
        {
            // Builds a table from group name to an ArrayList of its library ids as strings,
            // appended in reader order; a group without rows does not appear.
            try
            {
				Hashtable returnVal = new Hashtable();

                string sqlCommand = "select GroupName, g.libraryid from Groups g";
                sageConnection.Open();

                SqlDataReader sdr;

                SqlCommand cmd = new SqlCommand(sqlCommand,sageConnection);
                sdr = cmd.ExecuteReader();
				
				while (sdr.Read())
				{
					string groupId = sdr.GetString(0);
					// The library id column is read as an int, so any other column type throws and
					// the whole call returns null.
					int libId = sdr.GetInt32(1);

					if (!returnVal.Contains(groupId))
					{
						returnVal.Add(groupId,new ArrayList());
					}

					ArrayList a = (ArrayList)returnVal[groupId];

					a.Add(libId.ToString());
				}

                sageConnection.Close();

                return returnVal;
            }
            catch (Exception er)
            {
                sageConnection.Close();
                return null;
            }
        }

        /// <summary>
        /// Only updates an existing DatabaseDescriptions row. If no row has this iddbname, nothing
        /// changes and the method still returns true.
        /// </summary>
        public bool setMappingDescription(string dbname, String description)
        {
            try
            {
				sageConnection.Open();

                String sqlCommand = "update DatabaseDescriptions set description=@description where iddbname=@dbname";

                SqlCommand cmd = new SqlCommand(sqlCommand, sageConnection);
                addParameter(cmd, "@description", description);
                addParameter(cmd, "@dbname", dbname);

                cmd.ExecuteNonQuery();

				sageConnection.Close();

				return true;
            }
            catch (Exception er)
            {
                sageConnection.Close();
                return false;
            }
        }

        /// <summary>
        /// Makes db2 the single type-1 path for db1. Earlier type-1 rows for db1 are deleted, then
        /// one row is inserted whose third column is '1' when useMetric is set and '0' otherwise.
        /// </summary>
        public bool setDefaultRelationship(string db1, string db2, bool useMetric)
        {

            try
            {
				sageConnection.Open();

                //Set the relationships.
                string sql1 = "delete from RelationshipPath where type=1 and db1=@db1";

				SqlCommand cmd = new SqlCommand(sql1,sageConnection);
				addParameter(cmd, "@db1", db1);
				cmd.ExecuteNonQuery();

                if (useMetric)
                    sql1 = "insert into RelationshipPath values(@db1, @db2, '1', '1')";
                else
                    sql1 = "insert into RelationshipPath values(@db1, @db2, '0', '1')";

                // The command still holds @db1 from the delete; @db2 is added so the insert has
                // both values.
                cmd.CommandText = sql1;
                addParameter(cmd, "@db2", db2);
				cmd.ExecuteNonQuery();

				sageConnection.Close();

				return true;
			}
            catch (Exception er)
            {
				sageConnection.Close();
				return false;
			}
        }
        /// <summary>
        /// Returns db2 of a type-1 RelationshipPath row for db. With no such row, ExecuteScalar
        /// yields null, the ToString call throws, and the method returns null.
        /// </summary>
        public string getDefaultRelationship(string db)
        {
            try
            {
                sageConnection.Open();

                string q = "select db2 from RelationshipPath where type=1 and db1=@db";

                SqlCommand cmd = new SqlCommand(q,sageConnection);
                addParameter(cmd, "@db", db);

                string db2 = cmd.ExecuteScalar().ToString();

                sageConnection.Close();

                return db2;

            }
            catch (Exception e)
            {
                sageConnection.Close();
                return null;
            }
        }

        //get all the databases with which the database has a complex relationship with
        public string[] getRelationshipsForDb(string db)
        {
            // Collects, without repeats, the database at the other end of each type-0 ComplexPath
            // row that has db at either end. It returns null rather than an empty array when
            // nothing matches.
            try
            {
                sageConnection.Open();

                string q = "select db1,db2 from ComplexPath where type=0 and (db1=@db"
                            +" or db2=@db)";

                SqlCommand cmd = new SqlCommand(q,sageConnection);
                addParameter(cmd, "@db", db);

                SqlDataReader sdr = cmd.ExecuteReader();

                ArrayList rels = new ArrayList();

                while (sdr.Read())
                {
                    string DB1 = sdr.GetString(0);
                    string DB2 = sdr.GetString(1);

                    string Curr = null;

                    // When both ends equal db, DB2 is taken, so db itself is listed.
                    if (DB1.Equals(db))
                        Curr = DB2;
                    else
                        Curr = DB1;

                    if (!rels.Contains(Curr))
                        rels.Add(Curr);
                }

                string[] r = null;

                if (rels.Count > 0)
                {
                    r = new string[rels.Count];
                    Array.Copy(rels.ToArray(),0,r,0,r.Length);
                }

                sageConnection.Close();

                return r;

            }
            catch (Exception e)
            {
                sageConnection.Close();
                return null;
            }
        }

        public bool setLibraryDescription(string dbname, string description)
        {
            // Like setMappingDescription, this only updates: an id with no LibraryInfo row gets no
            // row, and true is still returned.
            try
            {
				sageConnection.Open();

				string sqlCmd = "update LibraryInfo set decription=@description where id=@dbname";
                
				SqlCommand cmd = new SqlCommand(sqlCmd,sageConnection);
				addParameter(cmd, "@description", description);
				addParameter(cmd, "@dbname", dbname);

				cmd.ExecuteNonQuery();

				sageConnection.Close();

				return true;

			}catch (Exception e)
			{
				sageConnection.Close();
				return false;
			}
		}

        public string getMappingDescription(string dbname)
        {
            // Returns null both when no row matches and when the query fails, so callers cannot
            // tell these cases apart.
            try
            {
				sageConnection.Open();

				string sqlCommand = "select description from DatabaseDescriptions where iddbname=@dbname";

				SqlCommand cmd = new SqlCommand(sqlCommand,sageConnection);
				addParameter(cmd, "@dbname", dbname);

				SqlDataReader sdr = cmd.ExecuteReader();

				ArrayList mappings = new ArrayList();

				string ret = null;

				// Only the first matching row is used.
				if (sdr.Read())
				{
					ret = sdr.GetString(0);
				}
                			
				sageConnection.Close();

                return ret;
			}
            catch (Exception er)
            {
				sageConnection.Close();
                return null;
			}
        }
        
        public string[] getAllMappingNames()
        {
            // Lists every iddbname in DatabaseDescriptions in reader order; an empty table gives
            // an empty array and a failure gives null.
            try
            {
				sageConnection.Open();

				string sqlCommand = "select iddbname from DatabaseDescriptions";

				SqlCommand cmd = new SqlCommand(sqlCommand,sageConnection);

				SqlDataReader sdr = cmd.ExecuteReader();

				ArrayList mappings = new ArrayList();

				while (sdr.Read())
				{
					mappings.Add(sdr.GetString(0));
				}

				string[] mappingList = new string[mappings.Count];

				Array.Copy(mappings.ToArray(),0,mappingList,0,mappingList.Length);
                			
				sageConnection.Close();

				return mappingList;
			}
            catch (Exception er)
            {
				sageConnection.Close();
				return null;
			}
        }

        public string[] getUrlPreAndPost(string dbname)
        {

            // Returns pre and post for dbname. With no matching row, Read returns false, GetString
            // throws, and the result is null.
            try
            {
                sageConnection.Open();

                string q = "select pre,post from urlref where dbname=@dbname";

                SqlCommand cmd = new SqlCommand(q,sageConnection);
                addParameter(cmd, "@dbname", dbname);

                SqlDataReader sdr = cmd.ExecuteReader();

                sdr.Read();

                string[] PreAndPost = new string[2];

                PreAndPost[0] = sdr.GetString(0);
                PreAndPost[1] = sdr.GetString(1);

                sageConnection.Close();

                return PreAndPost;

            }
            catch (Exception e)
            {
                sageConnection.Close();
                return null;
            }
        }

        public bool setUrlPreAndPost(string dbname, string[] preAndPost) 
        {
            // Inserts or updates the URL prefix and suffix, using count(*) to choose. The same
            // command, still holding @dbname, is reused with @pre and @post added. preAndPost
            // needs at least two elements; otherwise the index error makes the call return false.
            try
            {

                sageConnection.Open();

                string chk = "select count(*) from urlref where dbname=@dbname";

                SqlCommand cmd = new SqlCommand(chk,sageConnection);
                addParameter(cmd, "@dbname", dbname);

                int count = (int)cmd.ExecuteScalar();

                string q;

                if (count == 0)
                {
                    q = "insert into urlref values(@dbname, @pre, @post)";
                }
                else
                {
                    q = "update urlref set pre=@pre, post=@post where dbname=@dbname";
                }

                cmd.CommandText =q;
                addParameter(cmd, "@pre", preAndPost[0]);
                addParameter(cmd, "@post", preAndPost[1]);
                cmd.ExecuteNonQuery();

                sageConnection.Close();

                return true;

            }
            catch (Exception er)
            {
                sageConnection.Close();
                return false;
            }
        }

		public Library[] getLibraries()
		{
			// Loads every LibraryInfo row into Library objects and turns the integer id into a
			// string. A NULL in any of the five columns makes GetString or GetInt32 throw, so the
			// whole call returns null instead of skipping that row.
			try
			{
				ArrayList libvals = new ArrayList();

                string getAllLibsCmd = "select l.libraryname, l.id,l.species,l.iddbname,l.decription from  LibraryInfo l";

				sageConnection.Open();

				SqlDataReader sdr;

                SqlCommand cmd = new SqlCommand(getAllLibsCmd,sageConnection);
					
				sdr = cmd.ExecuteReader();

				while (sdr.Read())
				{
					string libname = sdr.GetString(0);
					int idlib = sdr.GetInt32(1);
					string species = sdr.GetString(2);
					string dbname = sdr.GetString(3);
					string desc = sdr.GetString(4);

					Library l = new Library();
					l.name = libname;
					l.id = idlib.ToString();
					l.species = species;
					l.dbname = dbname;
					l.description = desc;
					libvals.Add(l);
				}

				sageConnection.Close();

				Library[] libraries = new Library[libvals.Count];

				Array.Copy(libvals.ToArray(),0,libraries,0,libraries.Length);

				return libraries;

			
			}catch (Exception e)
			{
				sageConnection.Close();
				return null;
			}
		}

        /// <summary>
        /// Console check: writes a pair for "test", reads it back and prints it, then writes a pair
        /// under "1test" and prints the "test" pair again.
        /// </summary>
        public static void aMain(string[] args)
        {
            SageDBViewerConnection s = new SageDBViewerConnection();

            s.setUrlPreAndPost("test", new string[] {"ert", "bert"});

            string[] preAndPost = s.getUrlPreAndPost("test");

            Console.WriteLine("{0} {1}", preAndPost[0], preAndPost[1]);

            s.setUrlPreAndPost("1test", new string[] { "ert", "bert" });


            preAndPost = s.getUrlPreAndPost("test");

            Console.WriteLine("{0} {1}", preAndPost[0], preAndPost[1]);
        }

	}
}
