namespace com.elvanex
{
	/// <summary>
	/// Summary description for EMModelGroup.
	/// </summary>
	public class EMModelGroup
	{
		/// <summary>
		/// Has no state and does nothing beyond default construction.
		/// </summary>
		public EMModelGroup()
		{
		}
	}
}
