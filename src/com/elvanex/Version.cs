/*
 * Keeps the client version as three static numbers and formats them as major.minor.build, for
 * example 1.3.2. The database version returns that same string.
 */
using System;

namespace com.elvanex {
	
	
	public class Version {
		
		public static int ClientMajor = 1;
		public static int ClientMinor = 3;
		public static int ClientBuild = 2;
		
		
		public static string getDatabaseVersion() {
			return getClientVersion();
		}

		public static string getClientVersion() {
			return 	 Version.ClientMajor.ToString() + "." + Version.ClientMinor.ToString() + "." + Version.ClientBuild.ToString() ;
		}
		
		private Version() {
		}
	}

}
