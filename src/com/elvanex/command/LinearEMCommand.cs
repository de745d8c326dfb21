/*
 * Configures a LinearEM the same way: data transposed, tempering or base beta chosen, merge flag
 * and initial components copied, and a starting model built from those components before it is
 * returned as a process state.
 */
using com.elvanex;
using com.elvanex.model;
using com.elvanex.stats;

namespace com.elvanex.command
{
	/// <summary>
	/// Summary description for LinearEMCommand.
	/// </summary>
    public class LinearEMCommand : ProbClusterCommand
    {
        public LinearEMCommand(Matrix Data, Selection[] inComp, model.SelectionHelper sh, bool temper, double beta, bool merge)
            : base(Data, inComp, sh, temper, beta, merge)
        {
        }
        public override process.ProcessState getProcess()
        {
            // Data is transposed first, so the EM sees its rows and columns swapped.
            Matrix sData = new MatrixTranspose().transform(Data);
            stats.AbstractEM em = new stats.LinearEM();
            if (temper)
                em.Temper = true;
            else
            {
                em.Temper = false;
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
