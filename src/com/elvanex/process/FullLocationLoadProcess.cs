/*
 * Wraps a FeatureParser in a ProcessState whose thread runs the parser and then maps its outcome
 * to a final state.
 */
using System;
using System.Threading;
using com.seqexpress.genome.connection;

namespace com.elvanex.process
{
	/// <summary>
	/// The second stage of a location load: the indexed parser reads the chosen templates and features in full.
	/// </summary>
	public class FullLocationLoadProcess : ProcessState
	{
		public FeatureParser featureParser;

		public FullLocationLoadProcess(FeatureParser parser, string[] templates, string[] features)
		{
			Id = "FULLLOCATIONLOAD";
			DisplayName = "Loading location file:" + parser.FileName;
			featureParser = parser;
			// Templates and features are set on the parser here, so they are in place before the
			// thread runs doAnalysis.
			featureParser.setTemplates(templates);
			featureParser.setFeatures(features);
			AssociatedThread = new Thread(new ThreadStart(doAnalysis));
			AssociatedThread.Name = "FULLLOCATIONLOAD";
		}

		public void doAnalysis()
		{
			try
			{
				featureParser.doAnalysis();
				// A state already set to Aborted from outside is kept. Otherwise the parser's
				// Abort flag gives Aborted, an incomplete run gives Failed, and a complete one
				// gives Stopped.
				if (currentState == States.Aborted)
					return;
				if (featureParser.Abort)
					ChangeState(States.Aborted);
				else if (!featureParser.FullProcessingComplete)
					ChangeState(States.Failed);
				else ChangeState(States.Stopped);
			}
			catch (Exception)
			{
				// An exception during an abort keeps Aborted instead of turning it into Failed.
				if (currentState == States.Aborted)
					return;
				ChangeState(States.Failed);
			}
		}
	}
}
