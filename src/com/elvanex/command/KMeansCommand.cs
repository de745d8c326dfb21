/*
 * Clusters the columns of a matrix into k groups with KMeans, then runs and collects them through
 * the distance clustering command's flow.
 */
using com.elvanex.process;
using com.elvanex.stats;

namespace com.elvanex.command
{
	public class KMeansCommand : DistanceClusterCommand
	{
		private int k;

		public KMeansCommand(Matrix mm, int k) : base(mm, false, false, 0, 0)
		{
			this.k = k;
		}

		public override ProcessState getProcess()
		{
			// The genes, the columns of Data, are clustered.
			Data = new MatrixTranspose().transform(Data);
			KMeans km = new KMeans();
			km.K = k;
			km.Data = Data;
			return km;
		}
	}
}
