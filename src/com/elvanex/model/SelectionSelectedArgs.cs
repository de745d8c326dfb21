/*
 * Event payload that hands one Selection object to event handlers.
 */
using System;

namespace com.elvanex.model
{
	public class SelectionSelectedArgs : EventArgs
	{
		public Selection selection;
		public SelectionSelectedArgs(Selection ss)
		{
			selection = ss;
		}
	}
}
