/*
 * A named track that holds an array of feature blocks.
 */
namespace com.seqexpress.genome.model
{
	public class FeatureTrack
	{
		public string FeatureName;
		public FeatureBlock[] Blocks;
		
		public FeatureTrack()
		{
		
		}
	}
}
