/*
 * Plain data classes with public fields describing a feature placed on a template and a target
 * sequence, with start, end, length and direction per side, split into SingleFeatureBlock
 * segments; AlignmentBlock adds integer counts.
 */
using System;

namespace com.seqexpress.genome.model
{
	public class FeatureBlock{
		/// <summary>
		/// Default for TemplateName and TargetName; because this static field is not readonly,
		/// reassigning it changes the default only for blocks created afterwards.
		/// </summary>
		public static String UNKNOWNSTRING = "UNKNOWN";

		public FeatureBlock(){}
		/// <summary>
		/// Left null until a caller assigns the segment array.
		/// </summary>
		public SingleFeatureBlock[] Blocks;
		public bool TemplateForwardDirection;
		public bool TargetForwardDirection;
		public String TemplateName = FeatureBlock.UNKNOWNSTRING;
		public String TargetName = FeatureBlock.UNKNOWNSTRING;
		public int TargetLength;
		public int TemplateLength;
		public int TargetStart;
		public int TargetEnd;
		public int TemplateStart;
		public int TemplateEnd;
		public TemplateSequence Template;
		public TemplateSequence Target;
		public FeatureTrack Track;
		public String TrackName;
	}

	/// <summary>
	/// One aligned segment of a FeatureBlock.
	/// </summary>
	public class SingleFeatureBlock{
		public String name;
		public String SubType;
		public int TemplateStart;
		public int TemplateEnd;
		public int TemplateLength;
		public int TargetStart;
		public int TargetEnd;
		public int TargetLength;
		public bool TemplateForwardDirection;
		public bool TargetForwardDirection;
	}

	public class AlignmentBlock:FeatureBlock{
		public AlignmentBlock(){}
		public int matches;
		public int misMatches;
		public int repMatches;
		public int nCount;
		public int qNumInsert;
		public int qBaseInsert;
		public int tNumInsert;
		public int tBaseInsert;
	}
}
