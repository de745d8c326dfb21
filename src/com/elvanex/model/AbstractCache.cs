/*
 * Keeps a list that subclasses fill and raises cacheChanged through fireEvent; Reset empties the
 * list and raises it.
 */
using System;
using System.Collections;

namespace com.elvanex.model
{
	/// <summary>
	/// Summary description for AbstractCache.
	/// </summary>
	public class AbstractCache
	{
		public event EventHandler cacheChanged;
		protected ArrayList collectionList = new ArrayList();

		public AbstractCache()
		{
		}
		
		/// <summary>
		/// The event is raised on the calling thread, and only if someone has subscribed.
		/// </summary>
		public void fireEvent()
		{
			if (cacheChanged != null)
				cacheChanged(this,EventArgs.Empty);
		}

		public void Reset()
		{
			collectionList.Clear();
			fireEvent();
		}	
	}
}
