using System.Drawing;
using System.Windows.Forms;

namespace com.elvanex.chromosome.widget {
	/// <summary>
	/// A scrolling panel that can be scrolled from code.
	/// </summary>
	public class ScrollPanel : Panel {
		public void ScrollTo(int x, int y) {
			AutoScrollPosition = new Point(x, y);
		}
	}
}
