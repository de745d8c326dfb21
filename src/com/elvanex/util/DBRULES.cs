namespace com.elvanex.util
{
	/// <summary>
	/// The id-cleaning rules of one id database, one row of the dbrules table.
	/// </summary>
	public class DBRULES
	{
		public string RemovePrefix, AddPrefix, RemovePostfix, AddPostfix;
		public bool IsNumeric;
		public int MaxLength;
	}
}
