/*
 * Returns the bitmap of a named list-style icon, or null when the lookup finds none.
 */
using pelvabex.util;

namespace amgui.Util
{
	public static class SvgImageUtil
	{
		public static System.Drawing.Image getImage(string name)
		{
			var icon = Icons.getIcon(Icons.mIconStyleSet.ListsStyleNoBox, shared.valderen.util.IconState.DefaultInverse, name);
			
			if(icon == null)
				return null;
			
			return icon.mBitmap;
		}
	}
}
