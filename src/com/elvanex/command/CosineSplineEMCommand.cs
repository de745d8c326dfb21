/*
 * Builds a cosine spline EM process from the command's settings: tempering, an optional base beta,
 * merging, and the starting components with the model derived from them.
 */
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;

namespace com.elvanex.command
{
	/// <summary>
	/// Clustering command that runs the cosine spline EM over the transposed data.
	/// </summary>
	public class CosineSplineEMCommand : ProbClusterCommand
	{
		public CosineSplineEMCommand(Matrix Data, Selection[] inComp, SelectionHelper sh, bool temper, double beta, bool merge)
			: base(Data, inComp, sh, temper, beta, merge)
		{
		}

		public override ProcessState getProcess()
		{
			AbstractEM em = new CosineSplineEM();
			em.Temper = temper;
			// A given beta is used only when tempering is off and beta is above zero; otherwise
			// the EM keeps its own BaseBeta.
			if (!temper && beta > 0)
				em.BaseBeta = beta;
			// The EM clusters the rows of the transpose, which are the columns of Data.
			em.Data = new MatrixTranspose().transform(Data);
			em.MERGEMODELS = MergeModels;
			em.Components = initialComponents;
			em.Model = em.getModelFromComponents(initialComponents);
			return em;
		}
	}
}
