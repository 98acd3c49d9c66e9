/*
 * Line width and packed colour; DrawingStyleDefinitions.modifyLineStyle may rewrite both in place.
 */
using shared.valderen.util;


namespace shared.valderen.map.overlay.style
{
	public class LineStyle: java.lang.ObjectJava
	{
		public int mLineWidth;
		public int mLineColor;

        public override string ToString()
        {
            return "#LineStyle(" + StringHelper.int2hexColor(mLineColor) + ", " + mLineWidth + ")";
        }
	}
}
