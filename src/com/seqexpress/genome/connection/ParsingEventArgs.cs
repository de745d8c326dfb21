/*
 * Declares the parse-complete callback signature and its arguments, which carry one integer
 * percentage.
 */
using System;

namespace com.seqexpress.genome.connection
{
    public delegate void ParsingCompleteEventHandler(FeatureParser source, ParsingEventArgs args);

    public class ParsingEventArgs : EventArgs
    {
	
		public int PercentComplete ;
		
		public ParsingEventArgs(int percent) {
			this.PercentComplete = percent;
		}
    }
}
