/*
 * Carries a header column index and a mouse button number to a handler for a header event.
 */
using System;

namespace com.elvanex.widget {
	public class HeaderEventArgs : EventArgs {
		private int columnIndex ;
		private int mouseButton ;

		public HeaderEventArgs (int index, int button) {
			columnIndex = index ;
			mouseButton = button ;
			return ;
		}

		public int ColumnIndex {
			get { return columnIndex ; }
		}

		public int MouseButton {
			get { return mouseButton ; }
		}
	}
}
