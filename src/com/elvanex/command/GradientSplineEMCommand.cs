/*
 * Builds the process for this command as a GradientSplineEM run. It hands that run the base
 * class's data transposed so datasets become columns, plus either tempering or a fixed base beta,
 * the merge flag, the initial components and the model derived from them.
 */
using com.elvanex.stats;
using com.elvanex.model;

namespace com.elvanex.command
{
    public class GradientSplineEMCommand : ProbClusterCommand
    {
        public GradientSplineEMCommand(Matrix Data, Selection[] inComp, SelectionHelper sh, bool temper, double beta, bool merge)
            : base(Data, inComp, sh, temper, beta, merge) { }

        public override process.ProcessState getProcess()
        {
            // datasets as cols
            Matrix ms = new MatrixTranspose().transform(Data);
            AbstractEM mem = new GradientSplineEM();

            if (temper) mem.Temper = true; else
            {
                mem.Temper = false;
                // A beta of zero or below leaves BaseBeta at whatever the process already holds.
                if (beta > 0.0) mem.BaseBeta = (double)beta;
            }

            mem.Data = ms;

            mem.MERGEMODELS = MergeModels;

            mem.Components = initialComponents;
            mem.Model = mem.getModelFromComponents(initialComponents);
            return mem;
        }
    }
}
