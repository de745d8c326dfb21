/*
 * Holds one GEO sample after parsing, as filled by ParsedGEOSample.getSample: metadata, row names,
 * headers, a key/value Bag and a data matrix. getSample does not set Series or Platform.
 */
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;


namespace com.elvanex.geo
{
	public enum SampleType { UNKNOWN, SINGLE_CHANNEL, DUAL_CHANNEL, SAGE }

	/// <summary>
	/// Summary description for GEOSample.
	/// </summary>
	public class GEOSample
	{
		public string Id;
		public string Title;
		public SampleType ArrayType;
		public string Organism;
		public string[] RowNames;
		public string[] Description;
		public string Target_source;
		public string Target_source2;
		public string Platform_id;
		public string Anchor;
		public int Tag_count;
		public string Lot_batch;
		public string[] Keywords;
		public string Author;
		public string Pubmed_id;
		public string Web_link;
		public System.Collections.DictionaryEntry[] Bag;
		public string[] Headers;
		public string[] LibraryInfo;
		public string SeriesId;
		public GEOSeries Series;
		public GEOPlatform Platform;

		/// <summary>
		/// Indexed [position within a parsed line, line index]; NaN values are kept here, unlike in
		/// GEODataset.
		/// </summary>
		public double [,] data;
		public GEOSample()
		{}
		

	}
}
