/*
 * Empty abstract base whose protected constructor permits creation only through subclasses.
 */
namespace com.elvanex {
	public abstract class IClusterAnalysis
	{
		protected IClusterAnalysis()
		{}
	}
}
