/*
 * Builds a graph-clustering command whose work is done by an MspProcess over the given matrix, fed
 * by a GenomeLocationGraphCreator made from the distance measure, location map, templates and
 * feature index; ClusterSize becomes its partition count, and getProcess returns that process.
 */
using com.elvanex.process ;
using com.seqexpress.genome.model;
using com.elvanex.stats;
using com.elvanex.stats.models;
namespace com.elvanex.command
{
	public class LocationClusterCommand :GraphClusterCommand
	{
		

	private MspProcess mspProcess ;
	public LocationClusterCommand(Matrix mm, TemplateSequence[] temps , int[][][,] map, int featureToUse,  AbstractDistanceMeasure  dtype, int ClusterSize):base(null,false,false,0,0)
	{
		this.mspProcess = new MspProcess(mm) ;
		GenomeLocationGraphCreator graph = new GenomeLocationGraphCreator(dtype, map, temps, featureToUse);
		this.mspProcess.NoPartitions = ClusterSize;
		this.mspProcess.GraphCreator = graph;
		this.mspProcess.MINIMUMCLUSTERSIZE = 4;
	}

	public override ProcessState getProcess()
	{
		return this.mspProcess;
	}



	}
}
