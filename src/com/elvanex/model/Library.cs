using System;

namespace com.elvanex.model
{
	/// <summary>
	/// One experiment (library) of the data: its id, name, the id database its rows use, species and
	/// description.
	/// </summary>
	[Serializable]
	public class Library
	{
		public string id;
		public string name;
		public string dbname;
		public string species;
		public string description;

		public override string ToString()
		{
			return name != null ? name : id;
		}
	}
}
