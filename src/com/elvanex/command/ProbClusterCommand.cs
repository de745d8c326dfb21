/*
 * Runs a probabilistic clustering job as a command. A subclass builds the process in getProcess.
 * execute registers that process with ThreadManager, subscribes stateChange, starts it, and joins
 * its thread only when the command is synchronous. When the process reports Stopped, the handler
 * unhooks itself, gets the fitted AbstractEM through IProbCluster, adds it to the shared model
 * cache and deregisters the thread. Aborted or Failed runs are unhooked and deregistered without
 * caching anything.
 */
using com.elvanex.model;
using com.elvanex.process;
using com.elvanex.stats;
using com.elvanex.widget.prob;

namespace com.elvanex.command
{
	//! Factory Class for ThreadedPCEMProcess and ThreadedProbablisticMonteCarlo
	public abstract class ProbClusterCommand : CommandBase
	{
		protected Matrix Data;
		protected Selection[] initialComponents;
		protected double beta;
		protected bool temper;
		protected bool MergeModels;
		protected SelectionHelper selectionHelper; 
		public ProbClusterCommand(Matrix mm, Selection[] inComp, SelectionHelper sh, bool te, double be, bool merge)
		{
			Data = mm;
			initialComponents = inComp;
			temper = te;
			beta = be;
			MergeModels = merge;
			selectionHelper =sh;
		}
		/// <summary>
		/// The process's Model must be an EMSubModel array, or the cast throws. The cached entry
		/// pairs the models and weights with the data's column headers and this command's
		/// SelectionHelper.
		/// </summary>
		protected void addResultToCache(AbstractEM lem)
		{

			EMModelResult emmr = new EMModelResult();
			emmr.EMType = lem.GetType();
			emmr.Models = (EMSubModel[])lem.Model;
			emmr.SelectionHelper = selectionHelper;
			emmr.ResidualBeta = lem.ResidualBeta;
			emmr.Weights = EMModelResult.convertWeights(lem.GenerateProbs());
			emmr.ParamNames = Data.Headers;
			EMModelCollection emmc = new EMModelCollection(emmr, emmr.SelectionHelper);
			emmc.DisplayString = lem.getDetails();
			CommandObjectManager.getHandle().getProbModelCache().Add(emmc);
		}
		public abstract ProcessState getProcess();

		/// <summary>
		/// Kept so that stateChange can remove exactly the delegate that execute added.
		/// </summary>
		protected StateChangedEventHandler handler;
		public void stateChange(ProcessState ps, StateChangedEventArgs args)
		{
			if(ps.currentState == States.Stopped)
			{	// get job results if any
				CommandObjectManager.getHandle().setStatus(ps.Id,ps.DisplayName+" postprocessing");
				ps.stateHandler -= handler;

				// The process returned by getProcess must implement IProbCluster; a stopped
				// process that does not throws here.
				IProbCluster ppcp = (IProbCluster)ps;
				double[][] score = ppcp.getProbs();
				addResultToCache(ppcp.getAbstractEM());

				CommandObjectManager.getHandle().setStatus(ps.Id,ps.DisplayName+" complete");

				ThreadManager.getHandle().DeregisterThread(ps);
			}
			else if(ps.currentState == States.Aborted || ps.currentState == States.Failed)
			{
				ps.stateHandler -= handler;

				ThreadManager.getHandle().DeregisterThread(ps);
			}
		}
		public override void execute()
		{
			ProcessState ps = getProcess();
			ThreadManager.getHandle().RegisterThread(ps);
			handler = new StateChangedEventHandler(stateChange);
			ps.stateHandler += handler;
			ps.RequestStart();
			block(ps.AssociatedThread);
		}

	}
	public class PearsonEMCommand : ProbClusterCommand
	{
		public PearsonEMCommand(Matrix Data, Selection[] inComp, SelectionHelper sh, bool temper, double beta, bool merge) : base(Data,inComp,sh,temper,beta,merge)
		{

		}
		public override ProcessState getProcess()
		{
			Matrix m = (new MatrixTranspose()).transform(Data);
			AbstractEM rpe = new PearsonDistanceEM();
			if(temper)
				rpe.Temper = true;
			else 
			{
				rpe.Temper = false;
				// With tempering off, a positive beta such as 0.5 becomes BaseBeta, while zero or
				// a negative value keeps the model's default. With tempering on, beta is ignored.
				if(beta > 0)
					rpe.BaseBeta = beta;
			}
			rpe.Data = m;
			rpe.MERGEMODELS = MergeModels;

			rpe.Components = initialComponents;
			rpe.Model = rpe.getModelFromComponents(initialComponents);
			return rpe;
		}
	}
}
