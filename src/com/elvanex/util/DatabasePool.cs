/*
 * Keeps a static, process-wide pool of SQL Server connections and builds helpers on it that
 * maintain lookup tables: id counters, URL pre/post parts, database and species identifiers,
 * per-database rules, and deletions of platforms and groups. checkOut hands out an idle connection
 * from notused or opens a new one, recording it in used. Each helper pairs it with checkIn, which
 * returns the connection to notused or closes it when it is broken, busy or over MaxNoConnections.
 * Both lists are guarded by locking notused. The identifier helpers allocate new numbers from the
 * idcounter table through getMaxCount and setMaxCount under counterLock.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Threading;

using com.elvanex.command;

namespace com.elvanex.util
{
  public class DatabasePool
  {
	
	/// <summary>
	/// Read once when the type initialises. It is used as the server host and workstation id of
	/// every new connection, and setMachineName replaces it.
	/// </summary>
	protected static string machineName=CommandObjectManager.getHandle().getMachineName();
	
	/// <summary>
	/// used holds checked-out connections and notused holds idle ones. Both are locked through
	/// notused, and FlushPool swaps in new lists.
	/// </summary>
	protected static ArrayList used=new ArrayList();
	protected static ArrayList notused=new ArrayList();
	/// <summary>
	/// Enforced only in checkIn, which closes rather than pools a returned connection when idle
	/// plus used would exceed this. checkOut throttles separately, above 50 used.
	/// </summary>
	protected static int MaxNoConnections=10;
	/// <summary>
	/// Serialises the read, increment and write of idcounter rows within this process.
	/// </summary>
	private static readonly object counterLock=new object();


	public DatabasePool()
	{
		
	}
	
	/// <summary>
	/// Overwrites the idcount of the named row. val is an int, so it is concatenated as a number. A
	/// missing row is not created here; getMaxCount creates it. The connection is checked back in
	/// before any error is rethrown.
	/// </summary>
	public static void setMaxCount(int val,string name)
	{
		SqlConnection dbConnection=null;
		
		try{
			dbConnection=checkOut();
			String query="update idcounter set idcount="+val+" where name=@name";
			SqlCommand command=new SqlCommand(query, dbConnection);
			command.Parameters.AddWithValue("@name",name??"");
		    command.ExecuteNonQuery();	
		    checkIn(dbConnection);
		}catch(Exception e) {
		    checkIn(dbConnection);
	   	    throw e;
		}	
	}
	
	/// <summary>
	/// Upsert on urlref: the same command first looks for the dbname, then is retargeted to an
	/// update if found or an insert otherwise. Its three parameters stay attached across both
	/// statements.
	/// </summary>
	public static void setUrlRef(string name, string pre, string post)
	{
		SqlConnection dbConnection=null;
		
		try{
			dbConnection=checkOut();
			
		   // update or insert	
		    string search="select dbname from urlref where dbname=@name";
		    string insert="insert into urlref values (@name,@pre,@post)";
		    SqlCommand command=new SqlCommand(search, dbConnection);
		    command.Parameters.AddWithValue("@name",name??"");
		    command.Parameters.AddWithValue("@pre",pre??"");
		    command.Parameters.AddWithValue("@post",post??"");
		    object found=command.ExecuteScalar();
		    if (found!=null){
		    	insert="update urlref set pre=@pre,post=@post where dbname=@name";	
		    }
		    command.CommandText=insert;
		    command.ExecuteNonQuery();
		    checkIn(dbConnection);	
		
		}catch(Exception e) {
		    checkIn(dbConnection);
	   	    throw e;
		}
	}
	
	/// <summary>
	/// All three deletes run in one transaction with no command timeout. complexpath loses every
	/// path group that has any row with db1 equal to id. On any error the transaction rolls back
	/// and false is returned instead of throwing.
	/// </summary>
	public static bool deletePlatformById(string id)
	{
		SqlTransaction transaction=null;
		SqlConnection dbConnection=null;
		
		try{
			dbConnection=checkOut();
			
			string query1="delete from complexpath where pathgroup in (select distinct(id) from complexpath where db1=@id)";//if the id is in the first place
			string query2="delete from relationshippath where db1=@id";
			string query3="delete from DatabaseDescriptions where iddbname=@id";
			transaction=dbConnection.BeginTransaction();
			SqlCommand command=new SqlCommand();
		    command.Connection=dbConnection;
		    command.CommandTimeout=0;
		    command.Transaction=transaction;
		    command.Parameters.AddWithValue("@id",id??"");
		    command.CommandText=query1;
		    command.ExecuteNonQuery();	
		    command.CommandText=query2;
		    command.ExecuteNonQuery();
			command.CommandText=query3;
		    command.ExecuteNonQuery();
		    transaction.Commit();
		    // Cleared after commit so the catch block will not try to roll back a committed
		    // transaction.
		    transaction=null;
		    checkIn(dbConnection);
		    return true;
		
		}catch(Exception e) {
		    Console.WriteLine(e);
		    if (transaction!=null) transaction.Rollback();
		    checkIn(dbConnection);
	        return false;//ignore and return false						
		}
	}

	//deletes a series
	public static bool deleteAllGroupBySeries(string id)
	{
		SqlTransaction transaction=null;
		SqlConnection dbConnection=null;
		SqlDataReader resultSet =null;
		
		try{
			dbConnection=checkOut();
			
			ArrayList libid=new ArrayList();
			
			// Library ids are collected and the reader closed first, because SqlClient allows only
			// one open reader per connection before the deletes reuse it.
			SqlCommand command=new SqlCommand("select libraryid from Groups where source =@id",dbConnection);
			command.Parameters.AddWithValue("@id",id??"");
		    resultSet=command.ExecuteReader();
            while(resultSet.Read()) libid.Add(resultSet.GetInt32(0));
		    resultSet.Close();
		    resultSet=null;
		   
		   	// A source with no groups has nothing to delete and counts as success.
		   	if (libid.Count==0){
		   		checkIn(dbConnection);
		   		return true;
		   	}
		   	
		   	// Builds an IN list from the integer ids, e.g. 3, 7 and 12 give "(3,7,12)".
		   	StringBuilder buffer=new StringBuilder();
		   	buffer.Append("(");
		   	for (int i=0; i<libid.Count;i++){
		   		if (i!=0) buffer.Append(",");
		   		buffer.Append(libid[i].ToString());
		   	}
		   	buffer.Append(")");
		   	string libids=buffer.ToString();
			string query2="delete from LibraryInfo where id in "+libids;
			string query3="delete from Groups where libraryid in "+libids;
			transaction=dbConnection.BeginTransaction();
			SqlCommand command2=new SqlCommand();
		    command2.Connection=dbConnection;
		    command2.CommandTimeout=0;
		    command2.Transaction=transaction;
		    
		    command2.CommandText=query2;
		    command2.ExecuteNonQuery();
			command2.CommandText=query3;
		    command2.ExecuteNonQuery();
		    transaction.Commit();
		    transaction=null;
		    checkIn(dbConnection);
		    return true;
		
		}catch(Exception e) {
		    Console.WriteLine(e);
		    if (transaction!=null) transaction.Rollback();
		    if (resultSet!=null) resultSet.Close();
		    checkIn(dbConnection);
	        return false;//ignore and return false						
		}
	}
	
	/// <summary>
	/// First deletes LibraryInfo rows used only by this group name, so libraries shared with other
	/// groups survive, then removes the group's rows. The order matters because the first subquery
	/// reads Groups.
	/// </summary>
	public static bool deletePartialGroup(string id)
	{
		SqlTransaction transaction=null;
		SqlConnection dbConnection=null;
		
		try{
			dbConnection=checkOut();
			
			string query2="delete from LibraryInfo where id in (select libraryid from groups where groupname = @id and libraryid not in (select libraryid from groups where groupname != @id))";
			string query3="delete from Groups where groupname = @id";
			transaction=dbConnection.BeginTransaction();
			SqlCommand command=new SqlCommand();
		    command.Connection=dbConnection;
		    command.CommandTimeout=0;
		    command.Transaction=transaction;
		    command.Parameters.AddWithValue("@id",id??"");
		    command.CommandText=query2;
		    command.ExecuteNonQuery();
			command.CommandText=query3;
		    command.ExecuteNonQuery();
		    transaction.Commit();
		    transaction=null;
		    checkIn(dbConnection);
		    return true;
		
		}catch(Exception e) {
		    Console.WriteLine(e);
		    if (transaction!=null) transaction.Rollback();
		    checkIn(dbConnection);
	        return false;//ignore and return false						
		}
	}
	
	
	/// <summary>
	/// Updates description and dbname1 when the id exists, otherwise inserts a row with lowercased
	/// altid and id and an empty last column. Any error, including a null id or altid reaching
	/// ToLower, is caught and nothing is written.
	/// </summary>
	public static void setDatabaseIdentifier(string id, string description, string altid, string species)
	{
		SqlConnection dbConnection=null;
		
		try{
			dbConnection=checkOut();
			string select="select count(*) from databasedescriptions where iddbname=@id";
			SqlCommand command=new SqlCommand(select,dbConnection);
			command.Parameters.AddWithValue("@id",id??"");
			int size=(int)command.ExecuteScalar();
			string insert="insert into databasedescriptions values(@id,@description,@altidlower,@idlower,@species,'')";			
			if (size!=0){
				insert="update databasedescriptions set description=@description, dbname1=@altid where iddbname=@id";
			}
			SqlCommand icommand=new SqlCommand(insert,dbConnection);
			icommand.Parameters.AddWithValue("@id",id??"");
			icommand.Parameters.AddWithValue("@description",description??"");
			icommand.Parameters.AddWithValue("@altidlower",altid.ToLower());
			icommand.Parameters.AddWithValue("@idlower",id.ToLower());
			icommand.Parameters.AddWithValue("@species",species??"");
			icommand.Parameters.AddWithValue("@altid",altid);
			icommand.ExecuteNonQuery();		
		    checkIn(dbConnection);
		}catch(Exception ) {
		    checkIn(dbConnection);	
		}
	}
	
	/// <summary>
	/// Matches the lowercased des against the three alias columns or the id, first for the given
	/// species, then for speciesid 'all'. If neither matches, a new entry is created. Any error
	/// returns null.
	/// </summary>
	public static string getDatabaseIdentifier(String des, string species)
	{
		SqlConnection dbConnection=null;
		try{
			string s=des.ToLower();
			
			dbConnection=checkOut();
			String query="select iddbname from databasedescriptions where (dbname1=@des OR dbname2=@des OR dbname3=@des OR iddbname=@des) and (speciesid=@species)";
			SqlCommand command=new SqlCommand(query, dbConnection);
			command.Parameters.AddWithValue("@des",s);
			command.Parameters.AddWithValue("@species",species??"");
		    object ret=command.ExecuteScalar();
		    string retVal=null;
		    if (ret!=null) retVal=ret.ToString(); 
		    else{
		    	//now try for all species
		    	query="select iddbname from databasedescriptions where (dbname1=@des OR dbname2=@des OR dbname3=@des OR iddbname=@des) and (speciesid='all')";
				command=new SqlCommand(query, dbConnection);
				command.Parameters.AddWithValue("@des",s);
		    	ret=command.ExecuteScalar();
		    	if (ret!=null) retVal=ret.ToString();
		    }
		    	
		    if (retVal==null){
		    	// The new id uses des as given, e.g. "Dalrizo" and "9" give "Dalrizo_9". Names starting
		    	// with GPL in any case keep the name itself.
		    	string id=des+"_"+species;
		    	if (des.ToUpper().StartsWith("GPL")) id=des;
		    	// Reuses the command, whose @des parameter is still attached. If the built id is
		    	// already taken, the next DBID counter value becomes the id, e.g. counter 41 gives
		    	// "42".
		    	string query2="select count(*) from databasedescriptions where iddbname=@id";	
		    	command.CommandText=query2;
		    	command.Parameters.AddWithValue("@id",id);
		    	int size=(int)command.ExecuteScalar();
		    	if (size!=0){
		    		// getMaxCount and setMaxCount each check out their own connection while this
		    		// one stays held.
		    		lock(counterLock){
		    		int t=getMaxCount("DBID");//gets increments and sets the DBID counter
					t++;
					setMaxCount(t,"DBID");
					id=t.ToString();
		    		}
		    	}
		    	// Stores the lowercased des as both description and dbname1, so a later lookup
		    	// finds it through dbname1.
		    	setDatabaseIdentifier(id,s,s,species);
		    	retVal=id;
		    }
		    checkIn(dbConnection);
		    return retVal;
		}catch(Exception ) {
		    checkIn(dbConnection);
		    return null;
		}
		
	}
	
	public static void setSpeciesIdentifier(string id, string description)
	{
		SqlConnection dbConnection=null;
		try{
			dbConnection=checkOut();
			String query="insert into speciesdescriptions values(@id,@description)";
			SqlCommand command=new SqlCommand(query, dbConnection);
			command.Parameters.AddWithValue("@id",id??"");
			command.Parameters.AddWithValue("@description",description.ToLower());
		    command.ExecuteNonQuery();	
		    checkIn(dbConnection);
		}catch(Exception ) {
		    checkIn(dbConnection);				
		}
	}
	
	/// <summary>
	/// Looks up the species id by lowercased description. When it is absent, the next SPECIES
	/// counter value is inserted as the new id and the counter is advanced, e.g. counter 4 gives
	/// "5".
	/// </summary>
	public static string getSpeciesIdentifier(String des)
	{
		SqlConnection dbConnection=null;
				
		
		
		try{
			string s=des.ToLower();
			
			dbConnection=checkOut();
			String query="select speciesid from speciesdescriptions where description=@description";
			SqlCommand command=new SqlCommand(query, dbConnection);
			command.Parameters.AddWithValue("@description",s);
		    object ret=command.ExecuteScalar();
		    string retVal=null;
		    if (ret!=null) retVal=ret.ToString(); else{
		    	//add 1 to the current and insert into db
		    	lock(counterLock){
		    	int t=getMaxCount("SPECIES");//gets increments and sets the species counter
		    	t++;
		    	setSpeciesIdentifier(t.ToString(),s);
		    	setMaxCount(t,"SPECIES");
		    	retVal=t.ToString();
		    	}
		    }
		    checkIn(dbConnection);
		    return retVal;
		}catch(Exception ) {
		    checkIn(dbConnection);
		    return null;
		}
		
	}
	
	/// <summary>
	/// Returns the stored counter. A missing row is inserted with 0 and 0 is returned, so the first
	/// caller that increments writes 1. Errors are rethrown after check-in.
	/// </summary>
	public static int getMaxCount(string name)
	{
		SqlConnection dbConnection=null;
				
		try{
			dbConnection=checkOut();
			String query="select idcount from idcounter where name=@name";
			SqlCommand command=new SqlCommand(query, dbConnection);
			command.Parameters.AddWithValue("@name",name??"");
		    object ret=command.ExecuteScalar();
		    if (ret==null){//no values present
		        command.CommandText="insert into idcounter values("+0+",@name)";
		    	command.ExecuteNonQuery();
		    	checkIn(dbConnection);
		    	return 0;
		    }
		    int count=(int)ret;
		    checkIn(dbConnection);
		    return count;
		}catch(Exception e) {
		    checkIn(dbConnection);
		    throw e;
		}
		
	}	
	
	
/// <summary>
/// Overrides the default machine name to a different value
/// </summary>
/// <param name="name">the new machinename</param>
public static void setMachineName(string name)
{
	// Later connections use the new name. Flushing disposes existing connections so none to the
	// old server is reused.
	machineName=name;
	FlushPool();
}

/// <summary>
/// Return a connection from the pool or create a new one 
/// </summary>
/// <returns></returns>
public static SqlConnection checkOut()
{
	// Throttle: while more than 50 connections are checked out, drop used ones whose state is not
	// Open, wait 5 seconds and test again. The count is read outside the lock.
	while (used.Count>50){
		lock(notused){
		ArrayList toRemove=new ArrayList();
	    foreach (Object o in used){
	    	SqlConnection c=(SqlConnection)o;
	    	if (c.State==ConnectionState.Broken){
	    		toRemove.Add(c);//remove the connection
	    	}
	    	else if (c.State!=ConnectionState.Open) {
	    		toRemove.Add(c);//remove the connection
	    	}
	    }
	    foreach(Object o in toRemove){
	    	SqlConnection c=(SqlConnection)o;
	    	used.Remove(c);		
	    	c.Close();
	    	c.Dispose();
	    }
		}
	    System.Threading.Thread.Sleep(5000);
	}
	
	
	// Equivalent to lock(notused). Opening a new connection happens while the lock is held, so
	// other threads wait.
	Monitor.Enter(notused);
	try{
	    if (notused.Count==0){
	    	SqlConnection dbConnection=null;
		    dbConnection=new SqlConnection();
		    
		    // machineName is the host, with a named instance after the backslash, and also the
		    // workstation id.
		    string connectionString = "data source="+machineName+"\\SAGEDB;Database=sagedb;"+
				"persist security info=False;user id=sage;password=DB_PASSWORD_PLACEHOLDER;workstation id="+machineName+";"+
				"packet size=4096";
			dbConnection.ConnectionString = connectionString;
			dbConnection.Open();
			used.Add(dbConnection);
			
			return dbConnection;
	    }
	    else{
	    	// Takes the oldest idle connection. One no longer Open is disposed and checkOut
	    	// recurses, re-entering the monitor (Monitor is re-entrant) until an open one is found
	    	// or a new one is opened.
	    	SqlConnection retVal=(SqlConnection) notused[0];
	    	notused.Remove(retVal);
	    	if (retVal.State==ConnectionState.Open) {
	    		used.Add(retVal);
	    		return retVal;
	    	}
	    	else {
	    		try{
	    		  retVal.Dispose();
	    		}catch(Exception ) {
	            }
	    		
	    		return checkOut();//ventures unpleasantly into recusive land
	    	}
	    }
	}finally{
		Monitor.Exit(notused);
	}
	
}


	//sets the rules for modifying the levels
	public static void setDbrules(string dbname, DBRULES rules)
	{
		    SqlConnection dbConnection=null;
		

		    try {
				dbConnection=checkOut();	
				
				// Replaces the rules by deleting the row and inserting a new one as two separate
				// statements. @dbname stays attached for the insert.
				string delquery="delete from dbrules where dbname=@dbname";	    
			    SqlCommand command=new SqlCommand(delquery,dbConnection);
			    command.Parameters.AddWithValue("@dbname",dbname??"");
			    command.ExecuteNonQuery();
				
				// IsNumeric is stored as "t" or "f"; getDbrules treats only "t" as true. MaxLength
				// is an int and is concatenated as a number.
				string isnum="f";
				if (rules.IsNumeric) isnum="t";
			    	    
			    String query="insert into dbrules values(@dbname,@removeprefix,@addprefix,@removepostfix,@addpostfix,@isnumeric,"+rules.MaxLength+")";
			    command.CommandText=query;
			    command.Parameters.AddWithValue("@removeprefix",rules.RemovePrefix??"");
			    command.Parameters.AddWithValue("@addprefix",rules.AddPrefix??"");
			    command.Parameters.AddWithValue("@removepostfix",rules.RemovePostfix??"");
			    command.Parameters.AddWithValue("@addpostfix",rules.AddPostfix??"");
			    command.Parameters.AddWithValue("@isnumeric",isnum);
			    command.ExecuteNonQuery();
			    checkIn(dbConnection);
	
			} catch (Exception ) {
			    checkIn(dbConnection);
			
			}
	}

	//get the rules the levels
	public static DBRULES getDbrules(string dbname)
	{
		    SqlConnection dbConnection=null;
		    SqlDataReader resultSet=null;
		   
		    // This fresh DBRULES is returned unchanged when no row matches or a read fails.
		    DBRULES retval=new DBRULES();
		    try {
				dbConnection=checkOut();	    
			    String query="select addpostfix,addprefix,removepostfix,removeprefix,isnumeric,maxlength from dbrules where dbname=@dbname";
			    SqlCommand command=new SqlCommand(query, dbConnection);
			    command.Parameters.AddWithValue("@dbname",dbname??"");
			    resultSet=command.ExecuteReader();
                if (resultSet.Read()){
                	retval.AddPostfix=resultSet.GetString(0);
                	retval.AddPrefix=resultSet.GetString(1);
                	retval.RemovePostfix=resultSet.GetString(2);
                	retval.RemovePrefix=resultSet.GetString(3);
			       retval.IsNumeric=resultSet.GetString(4).Equals("t");
			       retval.MaxLength=resultSet.GetInt32(5);
			      
                }
                resultSet.Close();
			    checkIn(dbConnection);
	            return retval;
			} catch (Exception ) {
			    if (resultSet!=null) resultSet.Close();
			    checkIn(dbConnection);
			 
			    return retval;
			}
	}

/// <summary>
/// returns a connection to the pool. Or closes it is removed from the pool because it it broken.
/// </summary>
/// <param name="dbConnection">the connection</param>
public static void checkIn(SqlConnection dbConnection)
{
	
	// Null is accepted because helpers call checkIn from catch blocks even when checkOut failed.
	if (dbConnection==null) return;
	// A connection that is broken or still mid-operation is never pooled; it is removed from used
	// and disposed.
	if (dbConnection.State==ConnectionState.Broken||
	    dbConnection.State==ConnectionState.Connecting||
	    dbConnection.State==ConnectionState.Executing||
	    dbConnection.State==ConnectionState.Fetching){
	    try{
	      lock(notused){
	        used.Remove(dbConnection);
	      }
	    }catch(Exception ) {
	    }
	    dbConnection.Close();
	    dbConnection.Dispose();//release on the way out			
	}
	else{
		Monitor.Enter(notused);
		try{
	          used.Remove(dbConnection);
	          // Example: with 5 idle and 6 used, removing this one gives 5+5=10, not over 10, so
	          // it is pooled. With 6 idle it would be 11 and closed.
	          if ((notused.Count+used.Count)>MaxNoConnections){
	          	   dbConnection.Close();
	               dbConnection.Dispose();//release on the way out		
	          }
	          else notused.Add(dbConnection);
	          
	          
	          
		}finally{
			Monitor.Exit(notused);
		}
	
	}
}

/// <summary>
/// Disposes idle and checked-out connections alike, then starts empty lists. A caller's later
/// checkIn can put its disposed connection into the new notused, where checkOut discards it as not
/// Open.
/// </summary>
public static void FlushPool()
{
          foreach(Object o in notused){
          	 SqlConnection c=(SqlConnection)o;
	         try{
	    		c.Dispose();
	         }catch(Exception ) {
	         }				
	    } 
	    
	    foreach(Object o in used){
          	 SqlConnection c=(SqlConnection)o;
	         try{
	    		c.Dispose();
	         }catch(Exception ) {
	         }				
	    } 
	    
	    notused=new ArrayList();
	    used=new ArrayList();
}
}
}
