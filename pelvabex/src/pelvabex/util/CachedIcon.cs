/*
 * Mutable holder for one image; mIcon stays null until a caller assigns it.
 */
using javax.microedition.lcdui;
namespace pelvabex.util
{
	public class CachedIcon : java.lang.ObjectJava
	{
		public Image mIcon;

		public CachedIcon()
		{
		}
	}
}
