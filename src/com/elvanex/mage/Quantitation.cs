/*
 * Pairs a quantitation type with an id and formats it as the type's display label, then " : ",
 * then the id. TypeLabels is indexed by the enum's numeric value, so both lists must stay in the
 * same order.
 */
using System;

namespace com.elvanex.mage
{
	[Serializable]
	public class Quantitation
	{
		public string[] TypeLabels = new string[] {
			"Specialized Quantitation",
			"Derived Signal",
			"Measured Signal",
			"Error",
			"P Value",
			"Expected Value",
			"Ratio",
			"Present Absent",
			"Failed Experiment"
													  };
		public enum Types
		{
			SpecializedQuantitation,DerivedSignal, MeasuredSignal, Error, PValue, ExpectedValue, Ratio, PresentAbsent,Failed
		};

		public Types type;
		public string id;

		public override string ToString()
		{
			return TypeLabels [(int)type]+" : "+id;
		}

		public Quantitation()
		{

		}
	}
}
