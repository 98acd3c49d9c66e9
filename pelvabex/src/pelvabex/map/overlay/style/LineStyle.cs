/*
 * Holds a line width and color and prints them as a hex color followed by the width.
 */
using java.lang;
using pelvabex.util;

namespace pelvabex.map.overlay.style
{
	public class LineStyle : ObjectJava
	{
		public int mLineWidth;

		public int mLineColor;

		public override string ToString()
		{
			return "#LineStyle(" + StringHelper.int2hexColor(mLineColor) + ", " + mLineWidth + ")";
		}
	}
}
