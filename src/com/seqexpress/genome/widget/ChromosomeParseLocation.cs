/*
 * Plain holder for a parsed chromosome location: name, begin, end and strand flag.
 */
namespace com.seqexpress.genome.widget
{
	public class ChromosomeParseLocation
	{
		public string ChrName;
		public int Begin;
		public int End;
		public bool Strand;
	}
}
