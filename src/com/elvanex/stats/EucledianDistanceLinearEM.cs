using System;

namespace com.elvanex.stats
{
	/// <summary>
	/// Linear (mean profile) models scored by the squared eucledian distance.
	/// </summary>
	public class EucledianDistanceLinearEM : LinearEM
	{
		public EucledianDistanceLinearEM()
		{
			DisplayName = "Eucledian Distance EM";
			Id = "EucledianDistanceEMProcess";
		}

		public override double getResidual(int rowNo, EMModel elm, int dimension, int modelSub)
		{
			double d = data[rowNo][dimension] - ((LinearEMModel)elm)[modelSub];
			return d * d;
		}
	}
}
