/*
 * Builds a MapDescriptor for a tile source at one fixed zoom level without reading any manifest.
 * The pixel size follows from the tile count and the tile size, and three corner coordinates fix
 * the reference section. An OsmProjection describes the projection, and a MapTileInfoOsm built
 * from the URL and the zoom describes the tiles. The manifest version is set to 8 and the map
 * version to 1, so no version suffix applies to the nick name.
 */
using System;
using shared.valderen.io;
using shared.valderen.location;
using java.lang;
using pelvabex.location;

namespace pelvabex.map.descriptor
{
    public class MapDescriptorUtil : ObjectJava
    {
        internal MapDescriptorUtil()
        {
        }

        public static MapDescriptor createOpenMapDescriptor(String folderOrPkFile, String url, int tileWidth, int tileHeight, Coordinate tl, Coordinate tr, Coordinate br, int osmZoom, bool osmHd, String mapName, int type)
        {
            MapDescriptor md = new MapDescriptor();
            md.mType = type;
            // Map handling
            md.Detail = new MapDescriptor.Details();
            md.Detail.mMapVersion = 1;
            md.mVersion = 8;
            md.mMapNickName = mapName;
            md.setMapPath(folderOrPkFile);
            md.Detail.mMapPath = "";
            md.Detail.mMapName = mapName;
            // Map Size
            {
                // The tile count per side is 2^osmZoom; for example zoom 3 with 256-pixel tiles
                // gives 8 x 8 tiles and a map of 2048 x 2048 pixels.
                md.Detail.mTiledColumns = 1 << osmZoom;
                md.Detail.mTiledRows = md.Detail.mTiledColumns;
                md.mMapHeight = md.Detail.mTiledColumns * tileWidth;
                md.mMapWidth = md.Detail.mTiledRows * tileHeight;
                md.Detail.mTiledHeight = tileHeight;
                md.Detail.mTiledWidth = tileWidth;
            }

            md.Detail.mEncryptionMode = 5;
            // Reference points: pixel (0, 0) maps to tl, (width, 0) to tr and (width, height) to
            // br.
            md.mReferenceSections = new ReferenceSection[]{new ReferenceSection(new int[]{0, md.mMapWidth, md.mMapWidth}, new int[]{0, 0, md.mMapHeight}, new Coordinate[]{tl, tr, br})};

            md.mMapIconName = "mapIcon.png";

            md.Detail.mMapPrefix = "";
            // Map Projection
            {
                // The projection gets its own reference section array, built from the same points.
                ReferenceSection[] rs = new ReferenceSection[]{new ReferenceSection(new int[]{0, md.mMapWidth, md.mMapWidth}, new int[]{0, 0, md.mMapHeight}, new Coordinate[]{tl, tr, br})};

                md.Detail.mMapProjection = new OsmProjection((osmZoom), rs, osmHd);
            }
            // Map Tile Info
            {
                md.Detail.mMapTileInfo = new MapTileInfoOsm(md, (url), (osmZoom)).setExention((".png"));
            }
            return md;
        }
    }
}
