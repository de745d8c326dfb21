/*
 * Builds a GradientEM run from the command's settings and returns it as a process state; the EM
 * receives the transposed data, the merge flag and the initial components, and its starting model
 * is derived from those components.
 */
using com.elvanex;
using com.elvanex.model;
using com.elvanex.stats;

namespace com.elvanex.command
{
	/// <summary>
	/// Summary description for GradientEMCommand.
	/// </summary>
    public class GradientEMCommand : ProbClusterCommand
    {
        public GradientEMCommand(Matrix Data, Selection[] inComp, model.SelectionHelper sh, bool temper, double beta, bool merge)
            : base(Data, inComp, sh, temper, beta, merge)
        {
        }
        public override process.ProcessState getProcess()
        {
            Matrix sData = new MatrixTranspose().transform(Data);
            stats.AbstractEM em = new stats.GradientEM();
            if (temper)
                em.Temper = true;
            else
            {
                em.Temper = false;
                // Beta only overrides BaseBeta when tempering is off and beta is positive.
                if (beta > 0)
                    em.BaseBeta = beta;
            }
            em.Data = sData;
            em.MERGEMODELS = MergeModels;
            em.Components = initialComponents;
            em.Model = em.getModelFromComponents(initialComponents);
            return em;
        }
    }
}
