/*
 * Builds the EM process for clustering: getProcess transposes the stored matrix, keeps the result
 * in Data and passes it to EM with both flags.
 */
using com.elvanex.stats;
using com.elvanex.process;

namespace com.elvanex.command
{
  public class EMClusterCommand : DistanceClusterCommand 
  {
	private bool useSecondary;
	private bool useTertiary;
	public EMClusterCommand(Matrix mm, bool us, bool ut) : base(mm, false, false, 0, 0)
	{ useTertiary = ut; useSecondary = us; }
    	
	public override ProcessState getProcess() 
	{
		// Data is overwritten, so each call transforms the result left by the previous call.
		Data = new  MatrixTranspose().transform(Data);
		EM e = new EM();
		e.UseSecondary = useSecondary;
		e.UseTertiary = useTertiary;
		e.Data = Data;
		return e;
	}
  }
}
