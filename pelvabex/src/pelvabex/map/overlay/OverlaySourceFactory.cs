/*
 * Builds a single overlay source from a list of files. Each file gets a reader without coordinate
 * conversion, readers that are already sources are kept as they are, and all plain readers are
 * merged into one InMemoryOverlaySource.
 */
using System;

using pelvabex.location;

using pelvabex.map.overlay.importexport;
using pelvabex.util;
using java.lang;

namespace pelvabex.map.overlay
{
    public class OverlaySourceFactory : ObjectJava
    {
        public static IOverlaySource createOverlaySource(string[] files) {
            VectorNS<IOverlaySource> osrcs = new VectorNS<IOverlaySource>();
            VectorNS<IOverlayReader> rs = new VectorNS<IOverlayReader>();
            foreach (string f in files) {
                IOverlayReader src = OverlayReaderFactory.createOverlayReader(f, ICoordinateConverterImpl.NoCoordinateConversion);
                if (src == null) {
                    throw new System.Exception("Creating overlay reader for file \"" + f + "\" failed!");
                } else if (src is IOverlaySource) {
                    osrcs.addElement((IOverlaySource)src);
                }
                else {
                    rs.addElement(src);
                }
            }

            if (rs.size() > 0) {
                osrcs.addElement(new InMemoryOverlaySource(rs.toArray<IOverlayReader>(new IOverlayReader[rs.size()])));
            }

            // Exactly one source must result or an exception is thrown: two plain readers merge
            // into one source and are returned, while a source file plus any other reader, or no
            // files at all, throws.
            if (osrcs.size() == 1) {
                return osrcs.elementAt(0);
            }
            else {
                throw new System.Exception("Multi overlay sources need to be implemented!");
            }
        }
    }
}
