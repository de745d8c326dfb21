using System;
using com.elvanex.model;

namespace com.elvanex.widget
{
	public delegate void SelectionEventHandler(object sender, SelectionEventArgs args);

	/// <summary>
	/// An event describing a selection made by the user.
	/// </summary>
	public class SelectionEventArgs : EventArgs
	{
        /// <summary>
        ///the Selection object whose creation caused the event this client
        ///needs to know about
        /// </summary>
        protected Selection selection;

        /// <summary>
        /// the name of the selection
        /// </summary>
        protected string name;

        /// <summary>
        /// the name of the selection
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }
        /// <summary>
        /// the Selection object whose creation caused the event this client
        /// needs to know about
        /// </summary>
        public Selection Selection {
            get { return selection; }
        }

        /// <summary>
        /// Simple event constructor for an event whose arg is a selection
        /// </summary>
        /// <param name="s">the selection</param>
        public SelectionEventArgs(Selection s) {
            // Name is left null here, so listeners must treat a null Name as meaning no name was
            // given.
            this.selection = s;
        }

		/// <summary>
		/// more complex constructor that takes a name for the selection event as well as the selection object
		/// </summary>
		/// <param name="s">the selection</param>
		/// <param name="n">its name</param>
		public SelectionEventArgs(Selection s, String n)
		{
			this.selection = s;
			// Neither argument is checked, so a null selection or a null or empty name is passed
			// on to listeners as given.
			this.name = n;
		}
	}
}
