using System;
using System.Collections;
using com.seqexpress.genome.model;

namespace com.seqexpress.genome.connection{
	/// <summary>
	/// The PSL lines of one track; getParsed gives the FeatureTrack of their alignment blocks.
	/// </summary>
	public class ParsedTrack {
		public string TrackName;
		public ArrayList blockList = new ArrayList();

		public FeatureTrack getParsed() {
			FeatureTrack track = new FeatureTrack();
			track.FeatureName = TrackName;
			track.Blocks = new FeatureBlock[blockList.Count];
			for(int i=0;i<blockList.Count;i++) {
				track.Blocks[i] = ((ParsedPls)blockList[i]).getParsed();
				track.Blocks[i].Track = track;
				track.Blocks[i].TrackName = TrackName;
			}
			return track;
		}
	}
}
