/*
 * Drains overlay readers into one vector: readNext is called on each reader until it returns null,
 * and every overlay returned is appended in read order. The array overload feeds every reader into
 * the same vector in array order. The vector is created when the caller passes null, so results
 * from several readers accumulate together.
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
                using pelvabex.util;

                public class OverlayReaderUtil : java.lang.ObjectJava
                {
                    public static VectorNS<AOverlay> getAllOverlaysFromReader(IOverlayReader[] readers, VectorNS<AOverlay> ret_overlays)
                    {
                        if (ret_overlays == null)
                        {
                            ret_overlays = new VectorNS<AOverlay>();
                        }
                        IOverlayReader[] allReaders = readers;
                        for (int i = 0; i < allReaders.Length; i++)
                        {
                            IOverlayReader reader = allReaders[i];
                            getAllOverlaysFromReader(reader, ret_overlays);
                        }
                        return ret_overlays;
                    }
                    
                    /// <summary>
                    /// Reading stops at the first null from readNext, so a reader that yields null
                    /// is treated as exhausted. Entries already in ret_overlays are kept, and new
                    /// ones are added after them.
                    /// </summary>
                    public static VectorNS<AOverlay> getAllOverlaysFromReader(IOverlayReader reader, VectorNS<AOverlay> ret_overlays)
                    {
                        if (ret_overlays == null)
                        {
                            ret_overlays = new VectorNS<AOverlay>();
                        }
                        while (true)
                        {
                            AOverlay o = reader.readNext();
                            if (o == null)
                            {
                                break;
                            }
                            ret_overlays.addElement(o);
                        }
                        return ret_overlays;
                    }
                } //class
			} //package
		} //package
	} //package
} //package
