/*
 * Accepts open map files by their extension and loads each one as an open atlas built by
 * MapAtlasOpen.createForOpenMap, with an empty descriptor list.
 */
using System;
using shared.valderen.util;
using pelvabex.map.descriptor;

namespace pelvabex.map.descriptor.format
{
    public class FormatOpenMap : AFormat
    {
        // ============================== Public Methods ==========================

        public const String OPEN_MAP_FILE_EXT = ".apemap";

        public override bool doesMatch(String fileName)
        {
            // Whitespace around the name is trimmed before the extension test.
            return StringEx.endsWith(StringEx.trim(fileName), OPEN_MAP_FILE_EXT);
        }

        public override LoadResult load(String fileName)
        {
            MapAtlasOpen mapAtlas = MapAtlasOpen.createForOpenMap(fileName);
            return new LoadResult(mapAtlas, new VectorNS<MapDescriptor>());
        }
    }
}
