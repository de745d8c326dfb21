/*
 * Collects a dataset's fields while a file is parsed, using ArrayLists that grow one entry at a
 * time. getDataset then turns them into a GEODataset with fixed-size arrays, a matrix with one
 * column per data line, and enum-coded array and probe types taken from label text. Callers fill
 * the lists and string fields first, then call getDataset.
 */
using System;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;


namespace com.elvanex.geo
{
	/// <summary>
	/// Summary description for GEODataset.
	/// </summary>
	public class ParsedGEODataset
	{
		


		public string Id;
		public string Completeness;
		public string Description;
		public string ArrayTypeLabel;
		public int MaximumProbes;
		public string Order;
		public string Organism;
		public string PlatformId;
		public string ProbeType;
		public string UpdateDate;
		public string ValueType;
		public string SeriesId;
		public string Title;
		public int TotalSamples;

		/// <summary>
		/// The four name lists must hold strings and DataList must hold double[] entries;
		/// getDataset copies or casts them and throws InvalidCastException otherwise.
		/// </summary>
		public System.Collections.ArrayList HeadersList=new ArrayList();
		public System.Collections.ArrayList LibraryList=new ArrayList();
		public System.Collections.ArrayList RowList=new ArrayList();
		public System.Collections.ArrayList AnnotationList=new ArrayList();
		public System.Collections.ArrayList DataList=new ArrayList();

		public ParsedGEODataset()
		{}


		public GEODataset getDataset()
		{
			GEODataset ds=new GEODataset();

			ds.RowNames=new string[RowList.Count];
			System.Array.Copy(RowList.ToArray(),0,ds.RowNames,0,ds.RowNames.Length);

			// Annotations are kept only when there is exactly one per row; otherwise
			// ds.Annotations stays null, which also skips the SAGE clean-up further down.
			if (AnnotationList.Count==RowList.Count)
			{
				ds.Annotations=new string[AnnotationList.Count];
				System.Array.Copy(AnnotationList.ToArray(),0,ds.Annotations,0,ds.Annotations.Length);
			}
			
			ds.Headers=new string[HeadersList.Count];
			System.Array.Copy(HeadersList.ToArray(),0,ds.Headers,0,ds.Headers.Length);

			ds.Libraries=new string[LibraryList.Count];
			System.Array.Copy(LibraryList.ToArray(),0,ds.Libraries,0,ds.Libraries.Length);

			if (DataList!=null)
			{
				if (DataList.Count!=0)
				{
					// The first line's length sets the row count: three lines of 100 values give
					// Data[100,3]. A later, shorter line leaves zeros in its column; a longer one
					// indexes past the matrix and throws IndexOutOfRangeException.
					double [] first=(double[]) DataList[0];
					ds.Data=new double[first.Length,DataList.Count];
					int column=0;
					foreach (double[] line in DataList)
					{
						
						for (int i=0;i<line.Length;i++)
						{
							ds.Data[i,column]=line[i];
							// Missing values that were parsed as NaN become 0.0, so the matrix
							// holds no NaN.
							if (double.IsNaN(ds.Data[i,column]))
								ds.Data[i,column]=0.0;
						}
						column++;
					}
				}
			}

			if (this.ArrayTypeLabel==null)
			{
				ds.ArrayType=SampleType.UNKNOWN;
			}
			else
			{
				// Case-insensitive prefix test, so "Single channel (log ratio)" maps to
				// SINGLE_CHANNEL; any other text gives UNKNOWN.
				if (ArrayTypeLabel.ToLower().StartsWith("single channel"))
					ds.ArrayType=SampleType.SINGLE_CHANNEL;
				else
					if (ArrayTypeLabel.ToLower().StartsWith("dual channel"))
					ds.ArrayType=SampleType.DUAL_CHANNEL;
				else
					if (ArrayTypeLabel.ToLower().StartsWith("sage")) 
					ds.ArrayType=SampleType.SAGE;
				else 
					ds.ArrayType=SampleType.UNKNOWN;
			}


			if (ds.ArrayType==SampleType.SAGE)
			{
				// Only the first letter counts: "NlaIII" gives NlaIII, "Sau3A" gives Sau3A, and
				// null or anything else gives Other.
				if (this.ProbeType==null)
					ds.ProbType=SAGEPROBETYPE.Other;
				else
					if (ProbeType.ToUpper().StartsWith("N"))
					ds.ProbType=SAGEPROBETYPE.NlaIII;
				else
					if (ProbeType.ToUpper().StartsWith("S"))
					ds.ProbType=SAGEPROBETYPE.Sau3A;
				else 
					ds.ProbType=SAGEPROBETYPE.Other;
				
				if (ds.Annotations!=null)
				{
					if (ds.Annotations.Length==ds.RowNames.Length)
					{
						for (int i=0;i<ds.RowNames.Length;i++)
						{
							// For SAGE data an annotation equal to its own row name carries no
							// extra information, so it is blanked to "".
							if (ds.RowNames[i].Equals(ds.Annotations[i]))
								ds.Annotations[i]="";
						}
					}
				}
				

			}

			ds.RowNames=new string[RowList.Count];
			System.Array.Copy(RowList.ToArray(),0,ds.RowNames,0,ds.RowNames.Length);
		
			ds.Id=this.Id;
			ds.Completeness=this.Completeness;
			ds.Description=this.Description;
			ds.MaximumProbes=this.MaximumProbes;
			ds.Order=this.Order;
			ds.Organism=this.Organism;
			ds.PlatformId=this.PlatformId;
			ds.UpdateDate=this.UpdateDate;
			ds.ValueType=this.ValueType;
			ds.SeriesId=this.SeriesId;
			
			
			
			// Falls back to Description when no title was parsed.
			if (this.Title!=null)
				ds.Title=this.Title;
			else
				ds.Title=this.Description;
			ds.TotalSamples=this.TotalSamples;
			
			return ds;
		}


	}
}
