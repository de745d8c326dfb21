namespace com.elvanex.stats
{
	/// <summary>
	/// Spline models compared after lining up their start values, so only the change counts.
	/// </summary>
	public class GradientSplineEM : SplineEM
	{
		public GradientSplineEM()
		{
			mode = 1;
			DisplayName = "Gradient Spline Model EM";
			Id = "GradientSplineModelEMProcess";
		}
	}
}
