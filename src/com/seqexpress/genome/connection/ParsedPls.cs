/*
 * Holds the fields of one alignment record and converts it into an AlignmentBlock with one
 * SingleFeatureBlock per aligned block. The q fields become the Target side and the t fields the
 * Template side. Strand characters set each side's direction. On a reverse target, the block order
 * and target coordinates are flipped so the blocks run in increasing target position.
 */
using System;
using com.seqexpress.genome.model;



namespace com.seqexpress.genome.connection{
	public class ParsedPls {
		public int matches;
		public int misMatches;
		public int repMatches;
		public int nCount;
		public int qNumInsert;
		public int qBaseInsert;
		public int tNumInsert;
		public int tBaseInsert;

		public string strand;
		public string qName;
		public int qSize;
		public int qStart;
		public int qEnd;
		public string tName;
		public int tSize;
		public int tStart;
		public int tEnd;
		public int blockCount;
		public string blockSizes;
		public string qStarts;
		public string tStarts;

		public AlignmentBlock getParsed() {
			AlignmentBlock alignblock = new AlignmentBlock();
			alignblock.matches = matches;
			alignblock.misMatches = misMatches;
			alignblock.repMatches = repMatches;
			alignblock.nCount = nCount;
			
			alignblock.qNumInsert = qNumInsert;
			alignblock.qBaseInsert = qBaseInsert;
			
			alignblock.tNumInsert = tNumInsert;
			alignblock.tBaseInsert = tBaseInsert;
			
			alignblock.TargetName = qName;
			alignblock.TemplateName = tName;

			alignblock.Blocks = new SingleFeatureBlock[blockCount];

			// determine directions
			bool targetdirection = true;
			bool templatedirection = true;
			
			// A first character '-' reverses the target and a second '-' reverses the template; a
			// null strand throws inside the try and leaves both forward.
			try {
			if(strand.StartsWith("-")) targetdirection = false;
			if(strand.Length > 1 && strand[1] == '-') templatedirection = false;
			} catch(Exception e) {}
			alignblock.TemplateForwardDirection = templatedirection;
			alignblock.TargetForwardDirection = targetdirection;
			if(alignblock.TemplateForwardDirection) {
				alignblock.TemplateLength = Math.Abs(tStart-tEnd);
				alignblock.TemplateStart = tStart;
				alignblock.TemplateEnd = tEnd;
			} else {
				alignblock.TemplateLength = Math.Abs(tStart-tEnd);
				alignblock.TemplateStart = tStart;
				alignblock.TemplateEnd = tEnd;
			}

			if(alignblock.TargetForwardDirection) {
				alignblock.TargetLength = Math.Abs(qStart-qEnd);
				alignblock.TargetStart = qStart;
				alignblock.TargetEnd = qEnd;
			} else {
				alignblock.TargetLength = Math.Abs(qStart-qEnd);
				alignblock.TargetStart = qStart;
				alignblock.TargetEnd = qEnd;
				
			}

			// qStarts must be set, while a null blockSizes or tStarts becomes an empty array; each
			// list needs at least blockCount integer entries, or the loops throw when indexing or
			// parsing.
			string[] starts = qStarts.Split(',');
			string[] sizes = blockSizes == null ? new string[0] : blockSizes.Split(',');
			string[] templateStarts = tStarts == null ? new string[0] : tStarts.Split(',');

			if(alignblock.TargetForwardDirection){
				for(int i=0;i<blockCount;i++) {
					SingleFeatureBlock sib = new SingleFeatureBlock();
					sib.TargetForwardDirection = targetdirection;
					sib.TemplateForwardDirection = templatedirection;

					sib.TargetForwardDirection = targetdirection;
					sib.TemplateForwardDirection = templatedirection;
					sib.TargetStart = int.Parse(starts[i]);
					sib.TargetLength = int.Parse(sizes[i]);
					// The one sizes list gives both the target and the template length of each
					// block, so each end is its start plus that size.
					sib.TargetEnd = sib.TargetStart+sib.TargetLength;

					sib.TemplateStart = int.Parse(templateStarts[i]);
					sib.TemplateLength = int.Parse(sizes[i]);
					sib.TemplateEnd = sib.TemplateStart+sib.TemplateLength;
					alignblock.Blocks[i] = sib;
				}
			} else {
				// Walks the lists backwards and measures each target end from the far end as qSize
				// minus the listed start. With qSize=1000, qStarts "0,300" and sizes "100,50",
				// Blocks[0] is 650..700 and Blocks[1] is 900..1000.
				for(int i=blockCount-1;i>=0;i--) {
					SingleFeatureBlock sib = new SingleFeatureBlock();
					sib.TargetForwardDirection = targetdirection;
					sib.TemplateForwardDirection = templatedirection;

					sib.TargetEnd = qSize - int.Parse(starts[i]);
					sib.TargetLength = int.Parse(sizes[i]);
					sib.TargetStart = sib.TargetEnd - sib.TargetLength;
					
					sib.TemplateStart = int.Parse(templateStarts[i]);
					sib.TemplateLength = int.Parse(sizes[i]);
					sib.TemplateEnd = sib.TemplateStart+sib.TemplateLength;
					alignblock.Blocks[blockCount-1-i] = sib;
				}
			}
			
			return alignblock;
		}
	}
}
