/*
 * Reads expression data and annotations through query, which borrows a pooled SQL connection and
 * returns rows as object arrays, or null on failure. Each public method maps those rows into the
 * model types. Annotation lookups go through getRelationship, which gathers id-value pairs stored
 * in either direction. Before matching, it cleans the requested terms by the source database's
 * rules.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using com.elvanex.model;
using com.elvanex.util;

namespace com.elvanex.connection
{
	/// <summary>
	/// The database back end of SageConnection: libraries, groups, values and annotations of sagedb,
	/// through DatabasePool. Every call gives null when the database can't be reached.
	/// Annotations are PhenotypeRelationships rows (iddbname, dbname, id, value); dbname
	/// "description" holds the descriptions of ids.
	/// </summary>
	[Serializable]
	public class DbConnection : Connection
	{
		/// <summary>
		/// Runs sql with values as @p0, @p1... and gives its rows, or null on any error.
		/// </summary>
		protected static ArrayList query(string sql, params object[] values)
		{
			// Declared outside the try so the catch can also return the connection to the pool.
			SqlConnection dbConnection=null;
			try{
				dbConnection=DatabasePool.checkOut();
				SqlCommand command=new SqlCommand(sql,dbConnection);
				// Parameter names follow the order of values, so the first value binds to @p0, the
				// second to @p1, and so on.
				for (int i=0;i<values.Length;i++)
					command.Parameters.AddWithValue("@p"+i,values[i]);
				SqlDataReader resultSet=command.ExecuteReader();
				ArrayList rows=new ArrayList();
				// Each row is copied whole into an object array so the reader can be closed before
				// the rows are returned.
				while (resultSet.Read()){
					object[] row=new object[resultSet.FieldCount];
					for (int i=0;i<row.Length;i++) row[i]=resultSet.GetValue(i);
					rows.Add(row);
				}
				resultSet.Close();
				DatabasePool.checkIn(dbConnection);
				return rows;
			}catch(Exception e){
				Console.WriteLine(e.Message);
				DatabasePool.checkIn(dbConnection);
				return null;
			}
		}

		/// <summary>
		/// Puts an id into the form its database stores, by the database's dbrules.
		/// </summary>
		protected static string clean(string id, DBRULES rules)
		{
			// Each removal applies only when its affix is non-empty and present. Example with
			// RemovePrefix "ab", AddPostfix ".1" and MaxLength 5: "ab1234" becomes "1234", then
			// "1234.1", then "1234.".
			if (rules.RemovePrefix!=null && rules.RemovePrefix.Length>0 && id.StartsWith(rules.RemovePrefix))
				id=id.Substring(rules.RemovePrefix.Length);
			if (rules.RemovePostfix!=null && rules.RemovePostfix.Length>0 && id.EndsWith(rules.RemovePostfix))
				id=id.Substring(0,id.Length-rules.RemovePostfix.Length);
			id=rules.AddPrefix+id+rules.AddPostfix;
			if (rules.MaxLength>0 && id.Length>rules.MaxLength) id=id.Substring(0,rules.MaxLength);
			return id;
		}

		public Hashtable[] retrieve(string[] libs, Hashtable listOfUniqueElements)
		{
			Hashtable[] tables=new Hashtable[libs.Length];
			for (int i=0;i<libs.Length;i++){
				// One query per library; a failure on any library drops the whole result.
				ArrayList rows=query("select id,value from ExpressionValues where libraryid=@p0",libs[i]);
				if (rows==null) return null;
				tables[i]=new Hashtable();
				foreach (object[] row in rows){
					// A repeated id keeps its last value. Each id becomes a key of
					// listOfUniqueElements with a null value; the indexer also accepts ids already
					// present.
					tables[i][row[0]]=Convert.ToDouble(row[1]);
					listOfUniqueElements[row[0]]=null;
				}
			}
			return tables;
		}

		public string[] retrieveLibraryNames()
		{
			// Names come back sorted by id.
			ArrayList rows=query("select id from LibraryInfo order by id");
			if (rows==null) return null;
			string[] names=new string[rows.Count];
			for (int i=0;i<names.Length;i++) names[i]=((object[])rows[i])[0].ToString();
			return names;
		}

		public ExperimentGroup[] getGroups()
		{
			// Rows are sorted by group name, so groups keep that order and each group's library
			// ids are collected in ascending order.
			ArrayList rows=query("select groupname,libraryid from Groups order by groupname,libraryid");
			if (rows==null) return null;
			ArrayList names=new ArrayList();
			Hashtable ids=new Hashtable();
			foreach (object[] row in rows){
				if (!ids.ContainsKey(row[0])){
					ids[row[0]]=new ArrayList();
					names.Add(row[0]);
				}
				((ArrayList)ids[row[0]]).Add(row[1].ToString());
			}
			ExperimentGroup[] groups=new ExperimentGroup[names.Count];
			for (int i=0;i<groups.Length;i++){
				groups[i]=new ExperimentGroup();
				// The group name serves as both id and description.
				groups[i].Id=groups[i].Description=(string)names[i];
				groups[i].LibraryIds=(string[])((ArrayList)ids[names[i]]).ToArray(typeof(string));
			}
			return groups;
		}

		public string[] getDescriptionsFromIds(string[] ids, string dbname)
		{
			ComplexRelationship rel=getRelationship(ids,dbname,"description");
			if (rel==null) return null;
			string[] descriptions=new string[ids.Length];
			// Each id takes the first of its description targets; an id without one stays null.
			for (int i=0;i<ids.Length;i++)
				if (rel.target[i].Length>0) descriptions[i]=rel.target[i][0];
			return descriptions;
		}

		public string[] getSelectionByDescription(string desc, string iddb)
		{
			// Matching is a case-insensitive substring test: desc "Kinase" becomes the pattern
			// "%kinase%" against the lowered value.
			ArrayList rows=query("select id from PhenotypeRelationships where iddbname=@p0 and dbname='description' and lower(value) like @p1",iddb,"%"+desc.ToLower()+"%");
			if (rows==null) return null;
			string[] ids=new string[rows.Count];
			for (int i=0;i<ids.Length;i++) ids[i]=(string)((object[])rows[i])[0];
			return ids;
		}

		/// <summary>
		/// Targets of each term, read either way round; terms are cleaned by the rules of primerdb.
		/// </summary>
		public ComplexRelationship getRelationship(string[] terms, string primerdb, string targetdb)
		{
			// The second half of the union swaps its columns, so row[0] is always the primerdb
			// side whichever way the pair was stored.
			ArrayList rows=query("select id,value from PhenotypeRelationships where iddbname=@p0 and dbname=@p1 union all select value,id from PhenotypeRelationships where iddbname=@p1 and dbname=@p0",primerdb,targetdb);
			if (rows==null) return null;
			Hashtable found=new Hashtable();
			foreach (object[] row in rows){
				// Each key collects all its values; union all keeps pairs stored in both
				// directions twice.
				if (!found.ContainsKey(row[0])) found[row[0]]=new ArrayList();
				((ArrayList)found[row[0]]).Add(row[1]);
			}
			DBRULES rules=DatabasePool.getDbrules(primerdb);
			ComplexRelationship rel=new ComplexRelationship();
			rel.source=terms;
			rel.sourceDatabase=primerdb;
			rel.targetDatabase=targetdb;
			rel.count=terms.Length;
			rel.target=new string[terms.Length][];
			for (int i=0;i<terms.Length;i++){
				// Lookup uses the cleaned term, while source keeps the terms as given. A term with
				// no match gets an empty array, not null.
				ArrayList t=(ArrayList)found[clean(terms[i],rules)];
				rel.target[i]=t==null?new string[0]:(string[])t.ToArray(typeof(string));
			}
			return rel;
		}

		public Library[] getLibraryInfo(string[] ids)
		{
			Library[] libs=new Library[ids.Length];
			for (int i=0;i<ids.Length;i++){
				ArrayList rows=query("select libraryname,species,iddbname,decription from LibraryInfo where id=@p0",ids[i]);
				if (rows==null) return null;
				libs[i]=new Library();
				libs[i].id=ids[i];
				// A library with no row still yields a Library holding only its id.
				if (rows.Count==0) continue;
				object[] row=(object[])rows[0];
				libs[i].name=row[0] as string;
				libs[i].species=row[1] as string;
				libs[i].dbname=row[2] as string;
				libs[i].description=row[3] as string;
			}
			return libs;
		}

		public string getUrl(string id, string dbname)
		{
			// The URL is the first row's pre + id + post: id "P1" with pre "a" and post "b" gives
			// "aP1b". It is null when there is no row or on error.
			ArrayList rows=query("select pre,post from urlref where dbname=@p0",dbname);
			if (rows==null || rows.Count==0) return null;
			object[] row=(object[])rows[0];
			return row[0]+id+row[1];
		}

		public string[] getMappings(string from)
		{
			// Lists the id databases that ids of from map to, without repeats.
			ArrayList rows=query("select distinct dbname from PhenotypeRelationships where iddbname=@p0",from);
			if (rows==null) return null;
			string[] names=new string[rows.Count];
			for (int i=0;i<names.Length;i++) names[i]=(string)((object[])rows[i])[0];
			return names;
		}

		public Hashtable getComplexMapping()
		{
			return null;
		}

		public bool UseComplexMapping()
		{
			return false;
		}

		public void Flush()
		{
		}

		public void Close()
		{
		}
	}
}
