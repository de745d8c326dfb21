/*
 * Serializable record holding an assay data set's id, file name and dimension arrays, plus links
 * to its source sets and a target set.
 */
using System;

namespace com.elvanex.mage
{
	[Serializable]
	public class BioAssayData 
	{
		public string id;
		public string fileName;
		public BioAssayDimension[] bioassays;
		public FeatureDimension[] designelements;
		public QuantitationDimension[] quantitations;
		public BioAssayData[] sources;
		public BioAssayData target;
		public bool isDervied;
		public string order;
		public string format;
		public BioAssayData()
		{
		}
		
	}
}
