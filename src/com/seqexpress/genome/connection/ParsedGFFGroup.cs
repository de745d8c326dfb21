/*
 * Merges the ParsedGFF lines of one group into a single FeatureBlock on the track named by ftype.
 * The block's template span covers every sub-block as well as the group's own tstart and tend, and
 * the target span is that same length starting at 0.
 */
using System;
using System.Collections;
using com.seqexpress.genome.model;

namespace com.seqexpress.genome.connection{
	/// <summary>
	/// The GFF lines of one group; getParsed joins them into one FeatureBlock on the track of the group's feature type.
	/// </summary>
	public class ParsedGFFGroup {
		public string groupname;
		public string templatename;
		public string targetname;
		public string targetstrand;
		public string note;
		public string ftype;
		public int tstart;
		public int tend;
		public ArrayList gffList = new ArrayList();

		public FeatureBlock getParsed() {
			FeatureBlock block = new FeatureBlock();
			block.TemplateName = templatename;
			block.TargetName = targetname;
			block.TrackName = ftype;
			// A strand starting with '-' marks the block as reverse; a null strand or any other
			// value counts as forward.
			block.TemplateForwardDirection = targetstrand == null || !targetstrand.StartsWith("-");
			block.TargetForwardDirection = true;
			block.Blocks = new SingleFeatureBlock[gffList.Count];
			// The span only widens: tstart 100 and tend 200 with sub-blocks 50–120 and 150–260
			// give 50–260, a length of 210, and a target span of 0–210.
			int start = tstart, end = tend;
			for(int i=0;i<gffList.Count;i++) {
				block.Blocks[i] = ((ParsedGFF)gffList[i]).getParsed();
				start = Math.Min(start, block.Blocks[i].TemplateStart);
				end = Math.Max(end, block.Blocks[i].TemplateEnd);
			}
			block.TemplateStart = start;
			block.TemplateEnd = end;
			block.TemplateLength = end-start;
			block.TargetStart = 0;
			block.TargetEnd = end-start;
			block.TargetLength = end-start;
			return block;
		}
	}
}
