/*
 * Holds one series record: its descriptive text, the ids and objects of its samples, and extra
 * key-value pairs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;


namespace com.elvanex.geo {
	public class GEOSeries {
		public string Id;
		public string Title;
		public string Type;
		public string[] Description;
		public string[] Keyword;
		public string Author;
		public string Pubmed_id;
		public string Web_link;
		public string[] SampleIds;
		public GEOSample[] Samples;
		public DictionaryEntry[] Bag;
	}

}
