using System.Collections;
using com.elvanex.model;

namespace com.elvanex.connection
{
	/// <summary>
	/// The data half of a connection, plugged into LocalFileConnection.
	/// </summary>
	public interface IRetrieveResult
	{
		Hashtable[] retrieve(string[] libs, Hashtable listOfUniqueElements);
		string[] retrieveLibraryNames();
		Library[] getLibraryInfo(string[] ids);
		Hashtable getGroups();
		void Flush();
		void Close();
	}
}
