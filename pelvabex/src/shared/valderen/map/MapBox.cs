/*
 * Holds one process-wide map box loader. setup ignores null; otherwise it stores the loader and
 * then calls its init.
 */
using java.lang;
using javax.microedition.lcdui;
namespace shared.valderen.map
{
	public class MapBox : ObjectJava
	{
		public static IMapBoxLoader mInstance;
		public static void  setup(IMapBoxLoader map)
		{
			if (map != null)
			{
				mInstance = map;
				map.init();
            }
		}
		public static IMapBoxLoader getInstance()
		{
			return mInstance;
		}
	}
}
