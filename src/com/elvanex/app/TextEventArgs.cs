/*
 * Event arguments that carry one string, set by the constructor.
 */
using System;

namespace com.elvanex.app
{
    public class TextEventArgs : EventArgs
    {
	
		public string Text;
		

		public TextEventArgs(string ll) {
			Text = ll;
		}
    }
}
