using System;

namespace com.elvanex.stats
{
	/// <summary>
	/// A model that is a position on one strand of one template sequence.
	/// </summary>
	[Serializable]
	public class LocationModel : EMSubModel
	{
		public int ChromosomeNumber;
		public int position;
		public bool ForwardStrand;

		public LocationModel(int chromosome, int pos, bool forward)
		{
			ChromosomeNumber = chromosome;
			position = pos;
			ForwardStrand = forward;
		}

		public override object[] getSubObjects()
		{
			return new object[] {"sequence: " + ChromosomeNumber, "position: " + position, "strand: " + (ForwardStrand ? "+" : "-")};
		}

		public override string ToString()
		{
			return "sequence " + ChromosomeNumber + " " + (ForwardStrand ? "+" : "-") + " position " + position;
		}
	}
}
