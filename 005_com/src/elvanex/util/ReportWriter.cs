using System;
using System.IO;
using System.Net;
using com.elvanex.model;

namespace com.elvanex.util
{
	/// <summary>
	/// Writes the clusters of each analysis, with their genes, as one HTML page.
	/// </summary>
	public class ReportWriter
	{
		public static void write(string fileName, string[] analyses, Selection[][] clusters, string[] genes)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
			StreamWriter sw = File.CreateText(fileName);
			sw.WriteLine("<html><head><title>SeqExpress report</title></head><body>");
			for (int a = 0; a < analyses.Length; a++)
			{
				sw.WriteLine("<h1>" + WebUtility.HtmlEncode(analyses[a]) + "</h1>");
				foreach (Selection s in clusters[a])
				{
					sw.WriteLine("<h2>" + WebUtility.HtmlEncode(s.Name) + "</h2><ul>");
					for (int i = 0; i < genes.Length; i++)
						if (s[i])
							sw.WriteLine("<li>" + WebUtility.HtmlEncode(genes[i]) + "</li>");
					sw.WriteLine("</ul>");
				}
			}
			sw.WriteLine("</body></html>");
			sw.Close();
		}
	}
}
