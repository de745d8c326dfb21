/*
 * Public-field record with no behaviour, carrying a p-value, old and new cluster names and sizes,
 * selection counts, method settings and two id arrays.
 */
namespace com.elvanex.stats
{
	/// <summary>
	/// Summary description for EMResult.
	/// </summary>
	public class EMResult
	{
		public double pvalue;

		public string OldClusterName;
		public string NewClusterName;

		public string[] ids;
		public int OldClusterSize;
		public int NewClusterSize;

		public string MethodName;
		public double BetaValue;
		public double CutOffValue;
		public int NoGenes;
		public int TotalSize;
		public int SampleSize;
		public int TotalSelection;
		public int SampleSelection;
		public int ExpectedSampleSelection;

		public string[] orfs;
    
	}
}
