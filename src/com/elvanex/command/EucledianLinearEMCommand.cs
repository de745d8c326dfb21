/*
 * Builds the EucledianDistanceLinearEM process for clustering. getProcess transposes the data
 * matrix and sets either tempering or a positive base beta. It then passes on the merge flag and
 * the initial components, and derives the starting model from those components.
 */
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;

namespace com.elvanex.command
{
	/// <summary>
	/// Summary description for EucledianLinearEMCommand.
	/// </summary>
	public class EucledianLinearEMCommand:ProbClusterCommand
	{    				
		public EucledianLinearEMCommand(Matrix Data, Selection [] inComp, SelectionHelper sh, bool temper, double beta, bool merge):base(Data, inComp,sh,temper,beta,merge)
		{
		}

		public override ProcessState getProcess()
		{
			Matrix mat = new MatrixTranspose().transform(Data);

			AbstractEM em = new EucledianDistanceLinearEM(); 
			
			if(temper)
				em.Temper=true;
			else
			{
				em.Temper=false;
				// Without tempering, BaseBeta is only assigned when beta is positive, so a zero or
				// negative beta leaves it unchanged.
				if(beta > 0.0)
					em.BaseBeta = beta;
			}

			em.Data = mat;
			em.MERGEMODELS=MergeModels;
			em.Components = initialComponents;
			// Runs after Components is assigned, and builds the model from the same
			// initialComponents array.
			em.Model = em.getModelFromComponents(initialComponents);
			
			return em;
		}
	}
}
