/*
 * Builds one ImageList when the type loads, holding five 16×16 bitmaps that are grey-outlined
 * squares of one colour each; the int fields are the indices into that list, in the same order as
 * the colour array.
 */
using System.Drawing;
using System.Windows.Forms;

namespace com.elvanex.widget
{
	/// <summary>
	/// Small status icons (plain coloured squares) and their indices in ICONLIST.
	/// </summary>
	public class IconFactory
	{
		public static int OK = 0, WARNING = 1, ERROR = 2, PROCESSING = 3, COMPLETE = 4;
		public static ImageList ICONLIST = makeList(new Color[] {Color.White, Color.Gold, Color.Red, Color.SteelBlue, Color.LimeGreen});

		static ImageList makeList(Color[] colors)
		{
			ImageList list = new ImageList();
			foreach (Color c in colors)
			{
				Bitmap b = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(b))
				{
					g.FillRectangle(new SolidBrush(c), 2, 2, 11, 11);
					g.DrawRectangle(Pens.Gray, 2, 2, 11, 11);
				}
				list.Images.Add(b);
			}
			return list;
		}
	}
}
