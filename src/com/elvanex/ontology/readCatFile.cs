/*
 * Reads a tab-separated category file into a table from category tag to an array of the
 * first-field entries under that tag. Reading happens on the first getTable call. A line starting
 * with !dbname sets DbName from its second field, and lines without a second field go under
 * defaultCategory. Reading stops at the first empty line or at end of file.
 */
using System;
using System.IO;
using System.Collections;

namespace com.elvanex.ontology
{
	/// <summary>
	/// Summary description for readCatFile.
	/// </summary>
	public class ReadCatFile
	{
		protected string filename;

		protected Hashtable catTable;

		public string DbName;

		public string defaultCategory = "no_category";

		public ReadCatFile(string fname)
		{
			filename = fname;
		}

		protected void getData()
		{
			if (!File.Exists(filename))
				return;

			Hashtable  f = new Hashtable();

			StreamReader sr = File.OpenText(filename);

			bool processing = true;

			string dbname;

			while (processing)
			{
				dbname = sr.ReadLine();

				if (dbname == "" || dbname == null)
					processing = false;
				else
				{
					if (dbname.StartsWith("!dbname"))
					{
						string[] dbParts = dbname.Split('\t');

						DbName = dbParts[1];
					}
					else
					{
						try
						{
						string[] catLine = dbname.Split('\t');

						string tag = defaultCategory;

						if (catLine.Length > 1)
							tag = catLine[1];

						if (catLine.Length > 0)
						{
							if (!f.ContainsKey(tag))
							{
								f.Add(tag, new ArrayList());
							}

							((ArrayList) f[tag]).Add(catLine[0]);

							
						}

						}catch (Exception e)
						{

						}

					}

				}
					
				
				
			}

			sr.Close();

			catTable = new Hashtable();

			// Each list becomes a string array that keeps the file order of its entries.
			foreach (string o in f.Keys)
			{
				ArrayList o2 = ((ArrayList)f[o]);

				string[] vals = new string[o2.Count];

				Array.Copy(o2.ToArray(),0,vals,0,vals.Length);

				catTable.Add(o,vals);
			}


		}

		/// <summary>
		/// If the file is missing, catTable stays null, so every call tries the read again and
		/// returns null.
		/// </summary>
		public Hashtable getTable()
		{
			//this uses lazy evaluation anyway
			if (catTable == null)
				getData();

			return catTable;

		}
	}
}
