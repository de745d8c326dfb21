/*
 * Creates and configures the EM clustering process: the data matrix is transposed first, then a
 * RobustNormalEM takes this command's tempering, merge and initial-component settings, and its
 * model is built from those components.
 */
using com.elvanex.stats;
using com.elvanex.model;
using com.elvanex.process;

namespace com.elvanex.command
{
	/// <summary>
	/// Summary description for NormalEMCommand.
	/// </summary>
	public class NormalEMCommand : ProbClusterCommand
	{
		public NormalEMCommand(Matrix Data, com.elvanex.model.Selection[] inComp, SelectionHelper sh, bool temper, double beta, bool merge) : 
			base(Data, inComp, sh, temper, beta, merge)
		{
		}

		public override ProcessState getProcess()
		{
			Matrix mt = new MatrixTranspose().transform(Data);

            AbstractEM e = new RobustNormalEM();

            if (temper)
            {
                e.Temper = true;
            }
            else
            {
                e.Temper = false;
                // Beta is applied only when tempering is off and beta is positive; otherwise the
                // EM keeps the base beta it already has.
                if (beta > 0)
                    e.BaseBeta = beta;
            }


			e.Data = mt;

            e.MERGEMODELS = MergeModels;

			e.Components = initialComponents;

			e.Model = e.getModelFromComponents(initialComponents);

			return e;
		}
	}
}
