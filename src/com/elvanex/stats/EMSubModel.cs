/*
 * EM model whose components can also be listed as display objects.
 */
namespace com.elvanex.stats
{
	[System.Serializable]
	public abstract class EMSubModel:EMModel
	{
		public EMSubModel()
		{
		}

		public abstract object[] getSubObjects();
	}
}
