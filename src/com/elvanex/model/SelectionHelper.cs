using System;

namespace com.elvanex.model
{
	/// <summary>
	/// The ordered names (genes or probes) that the bits of a Selection refer to.
	/// </summary>
	[Serializable]
	public class SelectionHelper
	{
		public string[] RowNames;

		public SelectionHelper(string[] rowNames)
		{
			RowNames = rowNames;
		}
	}
}
