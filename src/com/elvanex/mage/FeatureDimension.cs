using System;

namespace com.elvanex.mage
{
	/// <summary>
	/// The design elements (features, reporters or composite sequences) that data rows refer to.
	/// </summary>
	[Serializable]
	public class FeatureDimension
	{
		public enum Types { Feature, Reporter, Composite }

		public string id;
		public ContainedFeature[] features;
		public Types FeatureType;
	}

	/// <summary>
	/// The quantitation types that data columns hold; scalarDimensions index the numeric ones.
	/// </summary>
	[Serializable]
	public class QuantitationDimension
	{
		public string id;
		public Quantitation[] quantitations;
		public int[] scalarDimensions;
	}
}
