/*
 * Downloads an update listing on a background thread and reads the client version from its
 * [CurrentClient] section. It then compares that version with the running client's Version to set
 * UpdateAvailable, and reports the outcome through ChangeState: Stopped on success, or Failed on
 * any exception unless the process was already aborted. The constructor binds doAnalysis to
 * AssociatedThread without starting it.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Threading;


namespace com.elvanex.process
{
	/// 
	/// ProcessState monitor which checks for updates in the ObneTia server. 
	/// 
	public class UpdateProcess: ProcessState
	{
		public bool UpdateAvailable = false;
		public int clientMajor = -1;
		public int clientMinor = -1;
		public int clientBuild = -1;

		public UpdateProcess()
		{
			Id = "UPDATECHECKER";
			DisplayName = "Update checker";
			AssociatedThread = new Thread(new ThreadStart(this.doAnalysis));
			AssociatedThread.Name = "UpdateThread";
		}

		/// 
		/// Queries the ObneTia server 
		/// 
		public void doAnalysis()
		{
			try
			{
				WebClient  wc = new WebClient();
				byte[] rawData = wc.DownloadData(com.seqexpress.util.SeqExpressDefaults.UpdateUrl);
				// Each byte widens to the char with the same code, so the text is read one byte
				// per character.
				char[] chars = new char[rawData.Length];
				Array.Copy(rawData,0,chars,0,chars.Length);
				String data = new String(chars);
				ArrayList lines, ar = lines = new ArrayList();
				int mode = 0;
				foreach (String str in data.Split('\n'))
				{
					ar = new ArrayList(); 
					foreach(String field in str.Split('\t'))
					{
						ar.Add(field);
					}
					// Section headers switch the mode, and only mode 1 reads keys, so ClientMajor
					// lines under [BetaClient] are ignored.
					if (ar[0].ToString().StartsWith("[CurrentClient]"))
					{
						mode = 1;
					}
					else if (ar[0].ToString().StartsWith("[BetaClient]"))
					{
						mode = 2;
					}
					else if (mode == 1)
					{
						if (ar[0].ToString().StartsWith("ClientMajor"))
						{
							// A field that is not a number, or is out of short range, throws and
							// ends as Failed.
							clientMajor = short.Parse(ar[1].ToString());
						}
						if (ar[0].ToString().StartsWith("ClientMinor"))
						{
							clientMinor = short.Parse(ar[1].ToString());
						}
						if (ar[0].ToString().StartsWith("ClientBuild"))
						{
							clientBuild = short.Parse(ar[1].ToString());
						}
					}
				}
				// Determing whether an update is available
				if (clientMajor > Version.ClientMajor ||
					(clientMajor == Version.ClientMajor && clientMinor > Version.ClientMinor) || 
					(clientMajor == Version.ClientMajor && clientMinor == Version.ClientMinor && clientBuild > Version.ClientBuild)) 
				{
					// Example: a listing of 2.1.0 against a local 2.0.9 has equal majors and minor
					// 1 > 0, so an update is flagged.
					UpdateAvailable = true;
				}
				else 
					UpdateAvailable = false;
				ChangeState(States.Stopped);
			}
			catch (Exception)
			{
				// Keeps Aborted rather than overwriting it with Failed.
				if (this.currentState == States.Aborted) return;
				this.ChangeState(States.Failed);
			}
		}
		public static void aMain(string[] args)
		{
			UpdateProcess ups = new UpdateProcess();
			ups.doAnalysis();
			Console.WriteLine(ups.UpdateAvailable);
		}

	}
}
