/*
 * Fill colour as a packed int; ToString shows it in hex via StringHelper.
 */
using shared.valderen.util;


namespace shared.valderen.map.overlay.style
{
	public class FillStyle : java.lang.ObjectJava
	{
		public int mFillColor;

		public override string ToString()
		{
			return "#FillStyle(" + StringHelper.int2hexColor(mFillColor) + ")";
		}
	}

}
