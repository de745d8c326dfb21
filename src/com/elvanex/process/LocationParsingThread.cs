/*
 * Indexes a location file on a worker thread as a ProcessState and reports its progress in
 * percent. The constructor picks a GFF parser when type is 0 and a PSL parser otherwise, and sets
 * doAnalysis as the thread body. doAnalysis listens to the parser's completion events and to state
 * changes, runs preParse, and then sets the final state from the parser's Abort and
 * PreProcessingComplete flags. When the process is aborted, ThreadStateChange sets the parser's
 * Abort flag.
 */
using System;
using com.seqexpress.genome.connection;

namespace com.elvanex.process
{
	/// <summary>
	/// Summary description for LocationParsingThread.
	/// </summary>
	public class LocationParsingThread : ProcessState, Progressable
	{

		public string FileName;
		private int ProgressSoFar;
		protected StateChangedEventHandler stateChangedHandler;

		protected ParsingCompleteEventHandler parsingHandler;

		public event CalculationProgressEventHandler progressHandler;


		public FeatureParser featureParser;
		
		public override void removeEvents()
		{
			base.removeEvents();
			progressHandler = null;
		}

		public LocationParsingThread(string fName, int type)
		{

			Id="PARSINGLOCATIONTHREAD";
			FileName = fName;
		
			DisplayName = "Indexing location file:" + FileName;
			AssociatedThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.doAnalysis));
			AssociatedThread.Name = "PARSEINGLOCATIONTHREAD";
			if (type==0)
				featureParser = new  com.seqexpress.genome.connection.GFFParser();
			else
				featureParser = new  com.seqexpress.genome.connection.PSLParser();

			stateChangedHandler = new StateChangedEventHandler(ThreadStateChange);
			parsingHandler = new ParsingCompleteEventHandler(ParsingFeature);
			featureParser.FileName=FileName;
		}

		/// <summary>
		/// The range 0 to 100 matches the percentages that the parser reports.
		/// </summary>
		public double getMaxProgression()
		{
			return 100;
		}

		public double getMinProgression()
		{
			return 0;
		}
		
		public double getProgress()
		{
			return ProgressSoFar;
		}

		protected void ParsingFeature(FeatureParser source, ParsingEventArgs args)
		{
			// -1 means the percentage is unknown. ProgressSoFar is only updated, and the event
			// only raised, when a listener is attached and the value has changed.
			if (args.PercentComplete == -1) //unknown % Done
				return;
			else if (progressHandler!=null)
			{
				if (ProgressSoFar != args.PercentComplete )
				{
					ProgressSoFar = args.PercentComplete;
					progressHandler(this,EventArgs.Empty);
				}
			}

		}

		
		protected void ThreadStateChange(ProcessState ps, StateChangedEventArgs args)
		{
			if (args.ToState == States.Aborted)
			{
				featureParser.Abort =true;
			}
		}

		public void doAnalysis()
		{
			try
			{
				ProgressSoFar = 0;
				addMessage("Starting feature indexing process");
				featureParser.ParsingComplete+= parsingHandler;
				stateHandler += stateChangedHandler;
				
				featureParser.preParse();

				stateChangedHandler -= stateChangedHandler;
				featureParser.ParsingComplete-= parsingHandler;

				// If the process was aborted while preParse ran, the state is already Aborted, so
				// it is left alone.
				if (currentState == States.Aborted)
					return;

				if (featureParser.Abort)
					ChangeState(States.Aborted);
				else if (!featureParser.PreProcessingComplete)
					ChangeState(States.Failed);
				else ChangeState(States.Stopped);

			}
			catch (Exception e)
			{
				Console.WriteLine(e.StackTrace);
				// The same check stops an abort that happened during parsing from being turned
				// into Failed.
				if (currentState == States.Aborted)
					return;
				ChangeState(States.Failed);
			}
		}
		~LocationParsingThread()
		{
			Console.WriteLine("destroying location parsing thread");
		}
	}
}
