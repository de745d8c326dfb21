/*
 * Carries one PROBREASON value, set at construction, along with an event.
 */
namespace com.elvanex.widget.prob
{
    using System;


    public class ProbModelChangeEventArgs : EventArgs {
        public PROBREASON reason;

        public ProbModelChangeEventArgs(PROBREASON re) {
            this.reason = re;        
        }        
    }
}
