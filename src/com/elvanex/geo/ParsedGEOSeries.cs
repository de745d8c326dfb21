/*
 * Collects the fields of one series during parsing in lists that grow as entries arrive; getSeries
 * then turns them into the fixed arrays of a new GEOSeries on each call.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;


namespace com.elvanex.geo {
	public class ParsedGEOSeries {
		public string Id;

		public string Title;

		public string Type;


		public string Author;

		public string Pubmed_id;

		public string Web_link;

		/// <summary>
		/// The lists start empty, so a list that never received entries yields a zero-length array,
		/// not null.
		/// </summary>
		public System.Collections.ArrayList DescriptionList = new System.Collections.ArrayList();


		public System.Collections.ArrayList KeywordList = new System.Collections.ArrayList();


		public  System.Collections.ArrayList sampleList= new System.Collections.ArrayList();
		public System.Collections.ArrayList BagList = new System.Collections.ArrayList();
		/// <summary>
		/// Copies each list into a fixed array; Samples is left unset and only the ids are carried
		/// over.
		/// </summary>
		public GEOSeries getSeries(){
			GEOSeries ret = new GEOSeries();
			ret.Author=Author;
			// Array.Copy unboxes each item, so any BagList entry that is not a DictionaryEntry
			// throws InvalidCastException.
			ret.Bag = new DictionaryEntry[BagList.Count];
			Array.Copy(BagList.ToArray(), 0, ret.Bag, 0, ret.Bag.Length);
			ret.Description = new string[DescriptionList.Count];
			Array.Copy(DescriptionList.ToArray(),0, ret.Description, 0, ret.Description.Length);
			ret.Id = Id;
			ret.Keyword = new string[KeywordList.Count];
			Array.Copy(KeywordList.ToArray(),0, ret.Keyword, 0, ret.Keyword.Length);
			ret.Pubmed_id = Pubmed_id;
			ret.Title = Title;
			ret.Type = Type;
			ret.Web_link = Web_link;
			// Every sampleList item must be a string, or the copy below throws.
			ret.SampleIds = new string[ sampleList.Count];	
			Array.Copy(sampleList.ToArray(), 0, ret.SampleIds, 0, ret.SampleIds.Length);
			return ret;
		}

	}

}
