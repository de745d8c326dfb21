using System;

namespace com.elvanex
{
	/// <summary>
	/// A filter of data values, added to a SageConnection by library.
	/// </summary>
	[Serializable]
	public class Filter
	{
	}
}
