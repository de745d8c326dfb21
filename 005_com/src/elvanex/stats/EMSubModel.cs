namespace com.elvanex.stats
{
	public abstract class EMSubModel:EMModel
	{
		public EMSubModel()
		{
		}

		/// <summary>
		/// Returns one display object per component of the model.
		/// </summary>
		public abstract object[] getSubObjects();
	}
}
