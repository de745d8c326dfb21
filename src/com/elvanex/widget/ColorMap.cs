/*
 * Maps an integer index to a display color made from a base-color table and an intensity table,
 * and can also return that color at half opacity.
 */
using System.Collections;
using System.Drawing;

namespace com.elvanex.widget
{
	public class ColorMap
	{
		private static ArrayList colorCache = new ArrayList();

		private static Color[] baseColors =
			new Color[]
				{
					Color.FromArgb(0, 0, 255),
					Color.FromArgb(0, 255, 0),
					Color.FromArgb(255, 255, 0),
					Color.FromArgb(255, 0, 255),
					Color.FromArgb(0, 255, 255),
					Color.FromArgb(255, 150, 0),
					Color.FromArgb(150, 255, 0),
					Color.FromArgb(150, 0, 255),

					Color.FromArgb(255, 0, 150),
					Color.FromArgb(0, 150, 255),
					Color.FromArgb(0, 255, 150),
					Color.FromArgb(150, 255, 150),
					Color.FromArgb(255, 150, 150),
					Color.FromArgb(150, 150, 255),
					Color.FromArgb(255, 255, 150),
					Color.FromArgb(255, 150, 255),
					Color.FromArgb(150, 255, 255),
				};

		private static float[] intensityValues =
			new float[]
				{0.9f, 0.4f, 0.7f, 0.5f, 1f, 0.6f, 0.8f};

		/// <summary>
		/// Get a color with a bit less opacity
		/// </summary>
		public static Color getTransparentColor(int i)
		{
			Color mc = getColor(i);
			return Color.FromArgb(128, mc);
		}

		/// <summary>
		/// 17 base colors times 7 intensities give 119 colors; larger indices wrap by subtracting
		/// 119. Example: index 20 uses intensity 0.4 on (255,0,255), giving (102,0,102). Negative
		/// indices make the remainder negative and the array lookup throw.
		/// </summary>
		public static Color getColor(int index)
		{
			if (index >= baseColors.Length*intensityValues.Length)
			{
				return getColor(index - baseColors.Length*intensityValues.Length);
			}
			else
			{
				int i2 = index/baseColors.Length;
				int i1 = index%baseColors.Length;
				float f1 = intensityValues[i2];
				Color bc = baseColors[i1];
				return Color.FromArgb((int) (bc.R*f1), (int) (bc.G*f1), (int) (bc.B*f1));
			}
		}
	}
}
