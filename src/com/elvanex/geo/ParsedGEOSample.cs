/*
 * Gathers one sample's fields while a file is parsed, in strings and growing ArrayLists. getSample
 * copies them into a GEOSample with fixed-size arrays, an enum array type and a data matrix with
 * one column per parsed line. Unlike the dataset conversion, the array type test here is
 * case-sensitive and NaN values are kept.
 */
using System;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;


namespace com.elvanex.geo
{
	/// <summary>
	/// Summary description for GEOSample.
	/// </summary>
	public class ParsedGEOSample
	{
		public string Id;
		public string Title;
		/// <summary>
		/// Raw label text; getSample matches it only against lowercase prefixes, so "Single
		/// channel" ends up as UNKNOWN.
		/// </summary>
		public string ArrayType;
		public string Organism;
		public System.Collections.ArrayList rowNames=new ArrayList();
		public System.Collections.ArrayList DescriptionList=new ArrayList();
		public string Target_source;
		public string Target_source2;
		public string Platform_id;
		public string Anchor;
		public int Tag_count;
		public string Lot_batch;
		public System.Collections.ArrayList KeywordList=new ArrayList();
		public string Author;
		public string Pubmed_id;
		public string Web_link;
		/// <summary>
		/// Must hold DictionaryEntry values; getSample copies them into a DictionaryEntry[] and
		/// throws InvalidCastException on any other element.
		/// </summary>
		public System.Collections.ArrayList BagList=new ArrayList();
		public System.Collections.ArrayList headerList=new ArrayList();
		public System.Collections.ArrayList libraryInfoList=new ArrayList();
		/// <summary>
		/// May collect several ids, but only the first one reaches the sample.
		/// </summary>
		public System.Collections.ArrayList SeriesId=new ArrayList();
		public System.Collections.ArrayList data=new ArrayList();

		public GEOSample getSample()
		{
			GEOSample sam = new GEOSample();
			sam.Anchor=this.Anchor;
			if (ArrayType==null)
				sam.ArrayType=SampleType.UNKNOWN;
			else
				if (ArrayType.StartsWith("single channel"))
				sam.ArrayType=SampleType.SINGLE_CHANNEL;
			else
				if (ArrayType.StartsWith("dual channel"))
				sam.ArrayType=SampleType.DUAL_CHANNEL;
			else
				if (ArrayType.StartsWith("sage"))
				sam.ArrayType=SampleType.SAGE;
			else 
				sam.ArrayType=SampleType.UNKNOWN;
			
			
			sam.Author=Author;
			sam.Bag=new System.Collections.DictionaryEntry[BagList.Count];
			System.Array.Copy(BagList.ToArray(),0,sam.Bag,0,sam.Bag.Length);
			if (data!=null)
			{
				if (data.Count!=0)
				{
					// The first line's length sets the row count: two lines of 50 values give
					// data[50,2]. A longer later line throws IndexOutOfRangeException; a shorter
					// one leaves zeros.
					double [] first=(double[]) data[0];
					sam.data=new double[first.Length,data.Count];
					int column=0;
					foreach (double[] line in data)
					{
						
						for (int i=0;i<line.Length;i++)
							sam.data[i,column]=line[i];
						column++;
					}
				}
			}
			sam.Description=new string[DescriptionList.Count];
			System.Array.Copy(DescriptionList.ToArray(),0,sam.Description,
				0,sam.Description.Length);
			
			sam.Headers=new string[headerList.Count];
			System.Array.Copy(headerList.ToArray(),0,sam.Headers,0,
				sam.Headers.Length);
			
			sam.Id=Id;
			sam.Keywords=new string[KeywordList.Count];
			System.Array.Copy(KeywordList.ToArray(),0,sam.Keywords,0,
				sam.Keywords.Length);
			
			sam.LibraryInfo=new string[libraryInfoList.Count];
			System.Array.Copy(libraryInfoList.ToArray(),0,sam.LibraryInfo,0,
				sam.LibraryInfo.Length);
			
			sam.Lot_batch=Lot_batch;
			sam.Organism=Organism;
			sam.Platform_id=Platform_id;
			sam.Pubmed_id=Pubmed_id;
			
			
			sam.RowNames=new string[rowNames.Count];
			System.Array.Copy(rowNames.ToArray(),0,sam.RowNames,
				0,sam.RowNames.Length);
			
			// With an empty list, sam.SeriesId stays null.
			if (SeriesId.Count>0) sam.SeriesId=SeriesId[0].ToString();
			sam.Tag_count=Tag_count;
			sam.Target_source=Target_source;
			sam.Target_source2=this.Target_source2;
			sam.Title=this.Title;
			sam.Web_link=Web_link;
			return sam;
		}

		
		public ParsedGEOSample()
		{}
	}
}
