/*
 * Holds program-wide settings in static fields that are loaded from seqexpress.ini in the start
 * directory and written back on request. Each public getter calls init, which loads the file on
 * first use. Setters only change the fields, and SaveDefaults writes them all back. The file has
 * one tab-separated line per entry, keyed by the bracketed tags declared at the top.
 */
using System;
using System.IO;
using System.Collections;

namespace com.seqexpress.util
{

	public class SeqExpressDefaults
	{
		#region staticmembers
		protected static string UPDATE = "[UpdateCheck]";
		protected static string DEFAULTSERVER = "[DefaultServer]";
		protected static string AVAILABLESERVER = "[Server]";
		protected static string ONTOLOGYFILE = "[ExperimentOntologyOboFile]";
		protected static string MASTERCACHE = "[MasterOntologyCacheFile]";
		protected static string MASTERFILE = "[MasterOntologyOboFile]";
		protected static string UPDATEURL = "[UpdateUrl]";
		
		/// <summary>
		/// Parallel arrays: entry i of the cache names pairs with entry i of the data file names
		/// when written and read.
		/// </summary>
		protected static string[] defaultOntologyCacheName  = new string[]{"defaultontology.ser"};
		protected static string[] defaultOntologyOBOName  = new string[]{"defaultontology.obo"};
		protected static string defaultMasterOntologyCacheName  = "defaultmaster.ser";
		protected static string defaultMasterOntologyOBOName = "defaultmaster.obo";
		
		protected static bool updateCheck = false;
		protected static string updateUrl = "http://updates.example/version.txt";
		protected static string defaultServer = Environment.MachineName;
		/// <summary>
		/// Static initializers run in textual order, so defaultServer is already set here and the
		/// list starts with the machine name alone.
		/// </summary>
		protected static string[] availableServer = new string[]{defaultServer};
		public static string StartDirectory = Environment.CurrentDirectory;
		public static bool  loadedDefaults = false;


		/// <summary>
		/// Writes the default server before the server list, as the loader expects; any exception
		/// closes the writer and is dropped, so SaveDefaults reports true even when nothing was
		/// written.
		/// </summary>
		protected static void saveIniFile()
		{
			string fname = StartDirectory+"\\seqexpress.ini";
			StreamWriter sw = null;
			try
			{
				sw = File.CreateText(fname);
				sw.WriteLine(UPDATE+"\t"+updateCheck);
				sw.WriteLine(UPDATEURL+"\t"+updateUrl);
				sw.WriteLine(DEFAULTSERVER+"\t"+defaultServer);
				for(int i=0; i<availableServer.Length; i++)
					sw.WriteLine(AVAILABLESERVER+"\t"+availableServer[i]);
				
				sw.WriteLine(MASTERCACHE+"\t"+defaultMasterOntologyCacheName);
				sw.WriteLine(MASTERFILE+"\t"+defaultMasterOntologyOBOName);
				
				for(int i=0; i<defaultOntologyOBOName.Length; i++)
					sw.WriteLine(ONTOLOGYFILE+"\t"+defaultOntologyOBOName[i]+"\t"+defaultOntologyCacheName[i]);
				
				sw.Flush();
				sw.Close();
			}
			catch(Exception)
			{
				if(sw!=null)
					sw.Close();
			}
		}

		protected static void loadIniFile()
		{
			string fname = StartDirectory+"\\seqexpress.ini";
			StreamReader sr = null;
			
			try
			{
				if(File.Exists(fname))
					{
					ArrayList avail = new ArrayList();
					ArrayList ontologyFiles =new ArrayList();
					ArrayList ontologyTableFiles = new ArrayList();
					sr = File.OpenText(fname);
					bool flag = true;
					// Reading ends at the first empty line or at end of file, so entries after a
					// blank line are ignored.
					while(flag)
						{
						string line = sr.ReadLine();
						if("".Equals(line) || line==null)
							flag = false;
						else
							{
							ArrayList tmpList = new ArrayList();
							foreach(string s in line.Split('\t'))
								tmpList.Add(s);
							
							if(tmpList[0].ToString().Equals(UPDATE))
								{
								String updateToken = tmpList[1].ToString();
								// Only the exact text True, as bool's ToString writes it, turns
								// update checks on; any other value turns them off.
								if(String.Equals(updateToken,"True"))
									updateCheck = true;
								else
									updateCheck = false;
								}
							else if(tmpList[0].ToString().Equals(UPDATEURL))
								updateUrl = tmpList[1].ToString();
							else if(tmpList[0].ToString().Equals(DEFAULTSERVER))
								{
								defaultServer = tmpList[1].ToString();
								// The default server enters the list first, and later [Server]
								// lines are added only if not present, so default A with servers A
								// and B yields A, B.
								avail.Add(defaultServer);
								}
							else if(tmpList[0].ToString().Equals(AVAILABLESERVER))
								{
								String server = tmpList[1].ToString();
								if(!avail.Contains(server))
									avail.Add(server);
								}
							else if(tmpList[0].ToString().Equals(MASTERFILE))
								{
									defaultMasterOntologyOBOName = tmpList[1].ToString();
								}
							else if(tmpList[0].ToString().Equals(MASTERCACHE))
								{
									defaultMasterOntologyCacheName = tmpList[1].ToString();
								}
							else if(tmpList[0].ToString().Equals(ONTOLOGYFILE))
								{
								ontologyFiles.Add(tmpList[1].ToString());
								if(tmpList.Count>2)
									ontologyTableFiles.Add(tmpList[2].ToString());
								else
									{
									// Without a third field the cache name is the data name plus
									// .ser, so x.obo pairs with x.obo.ser.
									String st = tmpList[1].ToString()+".ser";
									ontologyTableFiles.Add(st);
									}
								}
							}
						
						}
					sr.Close();
					
					// The lists replace the arrays only after the whole file is read; a known tag
					// with no tab field throws, which keeps the old arrays while scalar values
					// already read stay changed.
					availableServer = new String[avail.Count];
					Array.Copy(avail.ToArray(),0,availableServer,0,availableServer.Length);
					defaultOntologyOBOName = new String[ontologyFiles.Count];
					Array.Copy(ontologyFiles.ToArray(),0,defaultOntologyOBOName,0,defaultOntologyOBOName.Length);
					defaultOntologyCacheName = new String[ontologyTableFiles.Count];
					Array.Copy(ontologyTableFiles.ToArray(),0,defaultOntologyCacheName,0,defaultOntologyCacheName.Length);
					}
			}
			catch(Exception)
			{
				if(sr!=null)
					sr.Close();
			}
		}
		#endregion staticmembers
		
		/// <summary>
		/// Setters do not call init, so a value set before any getter runs can be replaced when
		/// that getter first loads the file.
		/// </summary>
		public static string[] AvailableServers
		{
			get
			{
				init();
				return availableServer;

			}
			set
			{
				availableServer = value;

			}
		}
		
		public static string DefaultServer
		{
			get
			{
				init();
				return defaultServer;
			}
			set
			{
				defaultServer = value;
			}
		}
		
		public static bool CheckUpdates
		{
			get
			{
				init();
				return updateCheck;
			}
			set
			{
				updateCheck=value;
			}
		}
		
		public static string UpdateUrl
		{
			get
			{
				init();
				return updateUrl;
			}
			set
			{
				updateUrl=value;
			}
		}
		
		public static String[] DefaultOntologyCacheFile
		{
			get
			{
				init();
				return defaultOntologyCacheName;
			}
		}
		
		public static String[] DefaultOntologyDataFile
		{
			get
			{
				init();
				return defaultOntologyOBOName;
			}
		}
		
		/// <summary>
		/// Unlike the ontology array properties, the master file paths come back prefixed with
		/// StartDirectory.
		/// </summary>
		public static String DefaultMasterOntologyCacheFile
		{
			get
			{
			init();
			return StartDirectory+"\\"+defaultMasterOntologyCacheName;
			}
		}
		
		public static String DefaultMasterOntologyDataFile
		{
			get
			{
				init();
				return StartDirectory+"\\"+defaultMasterOntologyOBOName;
			}
		}
		
		/// <summary>
		/// LoadDefaults sets the loaded flag itself, so calling it directly also stops init from
		/// loading again.
		/// </summary>
		public static void init()
		{
			if(loadedDefaults)
				return;
			LoadDefaults();
			loadedDefaults = true;
		}

		public static bool SaveDefaults()
		{
			saveIniFile();
			return true;
		}
		
		public static bool LoadDefaults()
		{
			loadedDefaults = true;
			loadIniFile();
			return true;
		}
		
		/// <summary>
		/// Round-trips the update flag through the file and prints it after each load; the last
		/// print shows the toggled value.
		/// </summary>
		public static void aMain(string[] args)
		{
			LoadDefaults();
			Console.WriteLine(CheckUpdates);
			SaveDefaults();
			LoadDefaults();
			Console.WriteLine(CheckUpdates);
			CheckUpdates=!CheckUpdates;
			SaveDefaults();
			LoadDefaults();
			Console.WriteLine(CheckUpdates);
		}

	}
}
