/*
 * Serializable record holding an id, an assay reference and a derived flag.
 */
using System;
namespace com.elvanex.mage
{
	[ Serializable( ) ]
	public class BioAssayDimension
	{
		public string id;
		public string assayref;
		public bool isDerived = false;

		public BioAssayDimension()
		{
		}
	}
}
