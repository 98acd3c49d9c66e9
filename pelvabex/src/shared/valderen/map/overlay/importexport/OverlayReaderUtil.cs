/*
 * Drains overlay readers into one vector: each reader's readNext is called until it returns null,
 * and every result is appended in order. The array overload feeds all readers into the same
 * vector, which is created when the caller passes null.
 */
using shared.valderen.util;

namespace shared.valderen.map.overlay.importexport
{
	public class OverlayReaderUtil : java.lang.ObjectJava
	{
		public static VectorNS<AOverlay> getAllOverlaysFromReader(IOverlayReader[] readers, VectorNS<AOverlay> ret_overlays)
		{
			if (ret_overlays == null)
			{
				ret_overlays = new VectorNS<AOverlay>();
			}
			foreach (IOverlayReader c in readers)
			{
				getAllOverlaysFromReader(c, ret_overlays);
			}
			return ret_overlays;
		}

		public static VectorNS<AOverlay> getAllOverlaysFromReader(IOverlayReader reader, VectorNS<AOverlay> ret_overlays)
		{
			if (ret_overlays == null)
			{
				ret_overlays = new VectorNS<AOverlay>();
			}

            AOverlay element;
            // A null from readNext is the only end signal, so a reader must return null once it
            // has no more overlays or this loop never ends.
            while ((element = reader.readNext()) != null)
            {
				ret_overlays.addElement(element);
			}
			return ret_overlays;
		}
	}
}
