/*
 * Holds one GFF feature line and turns it into a SingleFeatureBlock whose template span is
 * start..end and whose target span is rebased to 0 with the same length, so 100..250 gives a
 * target of 0..150.
 */
using System;
using com.seqexpress.genome.model;

namespace com.seqexpress.genome.connection{
	public class ParsedGFF {
		public string seqname;
		public string source;
		public string feature;
		public int start;
		public int end;
		public int score;
		public string strand;
		public string frame;
		public string group;
		public string targetname;
		public string note;

		public ParsedGFF() {}
		public SingleFeatureBlock getParsed() {
			SingleFeatureBlock block = new SingleFeatureBlock();
			block.TargetForwardDirection = true;
			block.TargetEnd = end-start;
			block.TargetStart = 0;
			block.TargetLength = end-start;
			block.SubType = feature;
			try {
			// A strand beginning with "+" means forward and any other non-empty strand means
			// reverse; null or empty leaves the block's default.
			if(strand!=null && strand.Length>0) block.TemplateForwardDirection = strand.StartsWith("+");
			}catch(Exception e) {
				
			}
			block.TemplateStart = start;
			block.TemplateEnd = end;
			block.TemplateLength = end-start;
			block.name = this.feature;

			
			return block;
		}
	}
}
