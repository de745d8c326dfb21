using System;

namespace com.seqexpress.genome.model
{
	/// 
	/// A template sequence holding its feature blocks grouped by track
	/// 
	public class TemplateSequence
	{
		public int Start;
		public int End;
		public int Length;
		public string name;
		public FeatureBlock[][] blocks;
		public FeatureTrack[] blockTracks;
		public string Source = "UNKNOWN";
		public string Species = "UNKNOWN";

		public TemplateSequence()
		{
		}

		public override string ToString()
		{
			return name;
		}

		/// 
		/// Returns the blocks belonging to the given track, or null if the track is unknown
		/// 
		public FeatureBlock[] getBlocksByTrack(FeatureTrack tt)
		{
			// blocks and blockTracks are parallel arrays: blocks[i] holds the features of track
			// blockTracks[i].
			for (int i = 0; i < blockTracks.Length; i++)
			{
				if (tt.Equals(blockTracks[i]))
					return blocks[i];
			}
			return null;
		}
	}
}
