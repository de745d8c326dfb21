/*
 * Writes an HTML page. Each analysis gets a heading, and each of its clusters gets a list of the
 * gene names it selects. When data is given, a table follows with a row per gene and a column per
 * experiment. Names are HTML-encoded.
 */
using System;
using System.IO;
using System.Net;
using com.elvanex.model;
using com.elvanex.stats;

namespace com.elvanex.util
{
	/// <summary>
	/// Writes the clusters of each analysis, with their genes, as one HTML page; with data, a table
	/// of each gene's values in the experiments follows.
	/// </summary>
	public class ReportWriter
	{
		public static void write(string fileName, string[] analyses, Selection[][] clusters, string[] genes, Matrix data)
		{
			// The parent folder is created first, because File.CreateText fails when it is
			// missing.
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
			StreamWriter sw = File.CreateText(fileName);
			sw.WriteLine("<html><head><title>SeqExpress report</title></head><body>");
			for (int a = 0; a < analyses.Length; a++)
			{
				sw.WriteLine("<h1>" + WebUtility.HtmlEncode(analyses[a]) + "</h1>");
				foreach (Selection s in clusters[a])
				{
					sw.WriteLine("<h2>" + WebUtility.HtmlEncode(s.Name) + "</h2><ul>");
					// Cluster index i is a position in genes, so each cluster must accept every
					// index below genes.Length.
					for (int i = 0; i < genes.Length; i++)
						if (s[i])
							sw.WriteLine("<li>" + WebUtility.HtmlEncode(genes[i]) + "</li>");
					sw.WriteLine("</ul>");
				}
			}
			if (data != null)
			{
				sw.WriteLine("<h1>Expression data</h1><table>");
				sw.Write("<tr><th></th>");
				foreach (string e in data.RowNames)
					sw.Write("<th>" + WebUtility.HtmlEncode(e) + "</th>");
				sw.WriteLine("</tr>");
				for (int i = 0; i < genes.Length; i++)
				{
					sw.Write("<tr><th>" + WebUtility.HtmlEncode(genes[i]) + "</th>");
					// Data rows are experiments, so gene i is read from column i of each row.
					for (int e = 0; e < data.NumberOfRows; e++)
						sw.Write("<td>" + data[e][i] + "</td>");
					sw.WriteLine("</tr>");
				}
				sw.WriteLine("</table>");
			}
			sw.WriteLine("</body></html>");
			sw.Close();
		}
	}
}
