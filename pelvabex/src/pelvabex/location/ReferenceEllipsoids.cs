/*
 * Keeps a one-entry ellipsoid table and looks entries up by index or by name; the name lookup
 * knows only "WGS84", ignoring case, and throws for any other name.
 */
namespace pelvabex.location {
	public class ReferenceEllipsoids:java.lang.ObjectJava {
		
		public static Ellipsoid[] ellipsoids = new Ellipsoid[]{new Ellipsoid("WGS-84", 6378137, 0.00669438)};
		
		public const int WGS_84 = 0;
		
		internal ReferenceEllipsoids()
		{
		}
		
		
		public static Ellipsoid getEllipsoid(int i)
		{
			// Any index other than 0 returns null, because the table holds one entry.
			if ((i < 0) || (i > 0))
			{
				return null;
			}
			return ellipsoids[i];
		}

        public static Ellipsoid getEllipsoid(string name)
        {
            if (System.StringEx.equalsIgnoreCase(name, "WGS84"))
                return getEllipsoid(WGS_84);

            throw new java.lang.RuntimeException("Unkown Ellipsoid " + name);
        }
		
		public static Ellipsoid[] getEllipsoids()
		{
			return ellipsoids;
		}
	}
}
