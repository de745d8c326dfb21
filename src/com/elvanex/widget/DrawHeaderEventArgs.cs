/*
 * Carries the drawing surface, the target rectangle and the header height to a handler that paints
 * a header.
 */
using System;
using System.Drawing ;

namespace com.elvanex.widget {
	public class DrawHeaderEventArgs : EventArgs {
		private Graphics graphics ;
		private Rectangle bounds ;
		private int height ;

		public DrawHeaderEventArgs (Graphics dc, Rectangle rect, int h) {
			graphics = dc ;
			bounds = rect ;
			height = h ;
			return ;
		}

		public Graphics Graphics {
			get { return graphics ; }
		}

		public Rectangle Bounds {
			get { return bounds ; }
		}

		public int HeaderHeight {
			get { return height ; }
		}
	}
}
