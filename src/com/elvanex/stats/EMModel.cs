/*
 * Serializable base for fitted EM models; subclasses must supply ToString.
 */
using System;

namespace com.elvanex.stats
{
	[Serializable]
	public abstract class EMModel
	{
		public EMModel()
		{
		}

		public abstract override string ToString();
	}
}
