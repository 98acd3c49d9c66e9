/*
 * Finds the loader for a map file by asking each known format in a fixed order and taking the
 * first whose doesMatch accepts the name; null means no format matches. The format list is created
 * on first use and reused afterwards. Each format's load returns a LoadResult with an optional
 * atlas and a list of map descriptors.
 */
using System;
using java.lang;

namespace pelvabex.map.descriptor.format
{
    public abstract class AFormat : ObjectJava
    {
        // ============================== Static Methods ==========================

        public static AFormat[] allFormats;

        public static AFormat findFormat(String file)
        {
            AFormat[] formats = getAllFormats();
            for (int i = 0; i < formats.Length; i++)
            {
                if (formats[i].doesMatch(file))
                {
                    return formats[i];
                }
            }
            return null;
        }

        public static AFormat[] getAllFormats()
        {
            if (allFormats == null)
            {
                // The first match wins in this order: atlas manifest, map manifest, pk2 package,
                // open map file, then MBTiles.
                allFormats = new AFormat[]{new FormatAtlasMf(), new FormatMapMf(), new FormatPk2(), new FormatOpenMap(), new FormatMbtiles()};
            }
            return allFormats;
        }

        // ============================== Public Methods ==========================

        public abstract bool doesMatch(String fileName);

        public abstract LoadResult load(String fileName);
    }
}
