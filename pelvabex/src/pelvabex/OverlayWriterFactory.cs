/*
 * Picks an overlay writer by file extension, ignoring case: a name ending in .ovl, such as
 * Trip.OVL, gets an OvlWriter for that file, and any other name yields null.
 */
namespace pelvabex
{
	namespace map
	{
		namespace overlay
		{
			namespace importexport
			{
				using java.lang;
				
				public class OverlayWriterFactory : java.lang.ObjectJava
				{
					public static IOverlayWriter createOverlayWriter(string file)
					{
						string filenameLower = System.StringEx.toLowerCase(file);
						if (System.StringEx.endsWith(filenameLower, ".ovl"))
						{
							return new OvlWriter(file);
						}
						return null;
					}
				} //class
			} //package
		} //package
	} //package
} //package
