/*
 * Accepts MBTiles files by their extension and loads each one as an open atlas built by
 * MapAtlasOpen.createForMbTilesMap, with an empty descriptor list.
 */
using shared.valderen.util;
using StringEx = System.StringEx;
using pelvabex.map.descriptor;

namespace pelvabex.map.descriptor.format
{
    public class FormatMbtiles : AFormat
    {
        // ============================== Public Methods ==========================

        public const string MBTILES_MAP_FILE_EXT = ".mbtiles";

        public override bool doesMatch(string fileName)
        {
            // Whitespace around the name is trimmed before the extension test.
            return StringEx.endsWith(StringEx.trim(fileName), MBTILES_MAP_FILE_EXT);
        }

        public override LoadResult load(string fileName)
        {
            MapAtlasOpen mapAtlas = MapAtlasOpen.createForMbTilesMap(fileName);
            return new LoadResult(mapAtlas, new VectorNS<MapDescriptor>());
        }
    }
}
