using System;
using System.Collections;

namespace com.elvanex.geo
{
	/// <summary>
	/// The lists a platform is parsed into, turned into a GEOPlatform by getPlatform.
	/// </summary>
	public class ParsedGEOPlatform
	{
		public string Id;
		public string Title;
		public string Type;
		public string Organism;
		public string Author;
		public string Pubmed_id;
		public string Web_link;
		public ArrayList DescriptionList = new ArrayList();
		public ArrayList KeywordList = new ArrayList();
		public ArrayList BagList = new ArrayList();
		public ArrayList HeaderList = new ArrayList();
		public ArrayList LibraryInfoList = new ArrayList();
		public ArrayList DataList = new ArrayList();

		/// <summary>
		/// Copies each list into a fixed array; the rows of DataList become the rows of Data.
		/// </summary>
		public GEOPlatform getPlatform()
		{
			GEOPlatform ret = new GEOPlatform();
			ret.Id = Id;
			ret.Title = Title;
			ret.Type = Type;
			ret.Organism = Organism;
			ret.Author = Author;
			ret.Pubmed_id = Pubmed_id;
			ret.Web_link = Web_link;
			ret.Descriptions = (string[])DescriptionList.ToArray(typeof(string));
			ret.Keywords = (string[])KeywordList.ToArray(typeof(string));
			ret.Bag = (DictionaryEntry[])BagList.ToArray(typeof(DictionaryEntry));
			ret.Headers = (string[])HeaderList.ToArray(typeof(string));
			ret.HeaderDescriptions = (string[])LibraryInfoList.ToArray(typeof(string));
			ret.Data = new string[DataList.Count, ret.Headers.Length];
			for (int i = 0; i < DataList.Count; i++)
			{
				string[] row = (string[])DataList[i];
				for (int j = 0; j < row.Length; j++)
					ret.Data[i, j] = row[j];
			}
			return ret;
		}
	}
}
