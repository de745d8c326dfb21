/*
 * Holds one GEO dataset in its finished form: metadata strings, row names, annotations and a
 * numeric Data matrix, as filled by ParsedGEODataset.getDataset. ArrayLabel turns the ArrayType
 * enum back into display text.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;


namespace com.elvanex.geo
{
	public enum SAGEPROBETYPE { NlaIII, Sau3A, Other }

	/// <summary>
	/// Summary description for GEODataset.
	/// </summary>
	public class GEODataset
	{
		
		public string Id;
		public string Completeness;
		public string Description;
		/// <summary>
		/// Returns "unknown" for SampleType.UNKNOWN and for any value not matched below.
		/// </summary>
		public string ArrayLabel { get
		{
			if(ArrayType==SampleType.DUAL_CHANNEL)
				return "Dual channel";
			else
				if(ArrayType==SampleType.SAGE)
				return "SAGE";
			else if(ArrayType==SampleType.SINGLE_CHANNEL)
				return "Single channel";
			return "unknown";
		}
		}
		public SampleType ArrayType;
		public int MaximumProbes;
		public string Order;
		public string Organism;
		public string PlatformId;
		public string UpdateDate;
		public string ValueType;
		public string SeriesId;

		public string Title;
		public int TotalSamples;
		public string [] SubsetIds;
		public string [] Headers;
		public string [] Libraries;
		public string [] RowNames;
		public string [] Annotations;
		/// <summary>
		/// Indexed [position within a parsed line, line index], so each parsed data line fills one
		/// column.
		/// </summary>
		public double[,] Data;
		/// <summary>
		/// Stays NlaIII unless getDataset sees a SAGE array and sets it from the probe type text.
		/// </summary>
		public SAGEPROBETYPE ProbType=SAGEPROBETYPE.NlaIII;
		
	}
}
