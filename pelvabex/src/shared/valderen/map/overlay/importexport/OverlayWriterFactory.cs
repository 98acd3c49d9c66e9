/*
 * Picks an overlay writer by file extension: a name ending in .ovl, in any case, gets an
 * OvlWriter, and any other name gets null.
 */
using System;

using shared.valderen.util;

namespace shared.valderen.map.overlay.importexport
{
	public class OverlayWriterFactory : java.lang.ObjectJava
	{
		public static IOverlayWriter createOverlayWriter(String file)
		{
			if (file.toLowerCase().endsWith(".ovl"))
			{
				return new OvlWriter(file);
			}
			return null;
		}
	}
}
