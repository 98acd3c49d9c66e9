/*
 * Writes plain-text .mf description files for a tiled map: one map.mf per zoom level, each in its
 * own subfolder, and one atlas.mf that lists those maps. writeAtlas drives the run. It calls
 * writeOsmMf once per zoom level, and each call creates the subfolder and lets MapFileWriter print
 * the map lines. The returned folder names are collected in ascending zoom order and handed to
 * AtlasFileWriter, which turns them into numbered atlas entries. The constructor must run first,
 * because it creates the destination folder that every later write goes into.
 */
using shared.valderen.io;
using shared.valderen.util;
using System;
using FileIo = pelvabex.io.FileIo;

namespace shared.valderen.map
{
    /// <summary>
    /// Holds the settings for one atlas run; the fields are read only by writeAtlas, so changing
    /// them between construction and writeAtlas changes the output.
    /// </summary>
    public class OsmAtlasWriter : java.lang.ObjectJava
    {
        /// <summary>
        /// Becomes both MapName and MapNickName in atlas.mf; the per-zoom maps are named from the
        /// folder instead.
        /// </summary>
        public string mapName;
        /// <summary>
        /// Root folder for atlas.mf and the per-zoom subfolders, whose names start with this
        /// folder's last path component.
        /// </summary>
        public string destinationDir;
        /// <summary>
        /// Together with zoomEnd this forms an inclusive range, so 3 and 5 produce three maps.
        /// </summary>
        public int zoomStart;
        public int zoomEnd;
        /// <summary>
        /// Copied verbatim into the TileInfo line of every map file.
        /// </summary>
        public string urlTemplate;

        public OsmAtlasWriter(string mapName, string destinationDir, int zoomStart, int zoomEnd, string urlTemplate)
        {
            this.mapName = mapName;
            this.destinationDir = destinationDir;
            this.zoomStart = zoomStart;
            this.zoomEnd = zoomEnd;
            // Placeholders {z}, {x} and {y} are passed on unchanged into each map file.
            this.urlTemplate = urlTemplate; // "http://a.tile.openstreetmap.org/{z}/{x}/{y}.png";

            // The constructor creates the destination folder at once, before anything is written.
            FileIo.createDirectoryRecursive(destinationDir);
        }

        /// <summary>
        /// Static so a single map can be written without an atlas; returns the folder name, which
        /// the atlas uses to refer to this map.
        /// </summary>
        public static string writeOsmMf(string atlasFolder, int zoomLevel, string urlTemplate)
        {
            // The folder and map name are the atlas folder name with the zoom appended, for
            // example "osm" at zoom 5 gives "osm5".
            string namePart = FileIo.getFileFromPath(atlasFolder) + zoomLevel;
            // For an atlas folder ending in "osm" at zoom 5 this is the subfolder "osm5" inside
            // it.
            string folder = FileIo.combinePath(atlasFolder, namePart);
            FileIo.createDirectoryRecursive(folder);
            string outFileName = FileIo.combinePath(folder, "map.mf");
            // The number 3 is passed through unchanged to the FileIo constructor, and process then
            // writes the map lines into map.mf.
            new MapFileWriter(outFileName, 3, namePart, urlTemplate, zoomLevel).process();
            // Only the name goes back to writeAtlas, not the full path, so atlas.mf lists bare
            // names such as "osm5".
            return namePart;
        }

        /// <summary>
        /// Returns the path of the atlas.mf it wrote, after all map files exist.
        /// </summary>
        public virtual string writeAtlas()
        {
            VectorNS<string> mapsGenerated = new VectorNS<string>();
            // Zoom levels run in ascending order, so the last entry in mapsGenerated is the most
            // detailed map.
            for (int zoomLevel = zoomStart; zoomLevel <= zoomEnd; zoomLevel++)
            {
                // Each call creates its folder and finishes its map.mf before the next zoom level
                // starts.
                mapsGenerated.add(writeOsmMf(destinationDir, zoomLevel, urlTemplate));
            }
            // write atlas
            string outFileName = FileIo.combinePath(destinationDir, "atlas.mf");
            // The list handed over is in ascending zoom order, and AtlasFileWriter relies on that
            // order to assign zoom-out factors.
            new AtlasFileWriter(outFileName, 3, mapName, mapsGenerated).process();
            return outFileName;
        }

        /// <summary>
        /// Prints one map description; the four constructors differ only in the arguments forwarded
        /// to FileIo, and each stores the same three values.
        /// </summary>
        public class MapFileWriter : FileIo
        {
            private string namePart;
            private string urlTemplate;
            private int zoomLevel;

            public MapFileWriter(string p0, string namePart, string urlTemplate, int zoomLevel) : base(p0)
            {
                this.namePart = namePart;
                this.urlTemplate = urlTemplate;
                this.zoomLevel = zoomLevel;
            }

            public MapFileWriter(string p0, int p1, string namePart, string urlTemplate, int zoomLevel) : base(p0, p1)
            {
                this.namePart = namePart;
                this.urlTemplate = urlTemplate;
                this.zoomLevel = zoomLevel;
            }

            public MapFileWriter(string p0, int p1, int p2, string namePart, string urlTemplate, int zoomLevel) : base(p0, p1, p2)
            {
                this.namePart = namePart;
                this.urlTemplate = urlTemplate;
                this.zoomLevel = zoomLevel;
            }

            public MapFileWriter(string p0, int p1, object p2, string namePart, string urlTemplate, int zoomLevel) : base(p0, p1, p2)
            {
                this.namePart = namePart;
                this.urlTemplate = urlTemplate;
                this.zoomLevel = zoomLevel;
            }

            /// <summary>
            /// Only ostream is written to; every line is a key=value pair in a fixed order.
            /// </summary>
            public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
            {
                // The PrintStream is flushed at the end but not closed here.
                java.io.PrintStream printStream = new java.io.PrintStream(ostream);

                // Each zoom level doubles the tile count per axis; zoom 3 gives 8 by 8 tiles of
                // 256 pixels, so 2048 by 2048.
                int mapTileCountX = 1 << zoomLevel;
                int mapTileCountY = 1 << zoomLevel;

                // The shift overflows int above about zoom 22 once multiplied by 256.
                int mapTotalWidth = (1 << zoomLevel) * 256;
                int mapTotalHeight = (1 << zoomLevel) * 256;

                printStream.println("Version=8");
                // Carries the URL template and the zoom, so each map file names its own tile
                // source and level.
                printStream.println("TileInfo=OSM," + urlTemplate + "," + zoomLevel);
                printStream.println("MapName=" + namePart);
                printStream.println("MapNickName=" + namePart);
                printStream.println("MapPrefix=map");
                printStream.println("MapIcon=mapIcon.png");
                // The projection repeats the zoom level, matching TileInfo.
                printStream.println("Projection=OSM," + zoomLevel);
                printStream.println("MapPath="); // Not needed here
                // At zoom 5 both dimensions are 32 * 256 = 8192 pixels.
                printStream.println("MapWidth=" + mapTotalWidth);
                printStream.println("MapHeight=" + mapTotalHeight);
                printStream.println("TiledDelimiter=0"); // Not needed here
                printStream.println("LocationDb="); // Not needed here
                // Corner pixel positions are tied to latitude and longitude, with a latitude limit
                // of ±85 degrees and longitudes just short of ±180.
                printStream.println("RefSection0=0,0,85.0,-179.999, " + mapTotalWidth + ",0,85.0,179.999, " + mapTotalWidth + "," + mapTotalHeight + ",-85.0,179.999");
                // Column and row counts equal 2^zoom, so MapWidth is always TiledColumns times
                // TiledWidth.
                printStream.println("TiledColumns=" + mapTileCountX);
                printStream.println("TiledRows=" + mapTileCountY);
                printStream.println("TiledWidth=256");
                printStream.println("TiledHeight=256");
                printStream.println("XCal=1.0");
                printStream.println("YCal=1.0");
                printStream.println("scale=50000");
                printStream.println("vendor=0");
                // These trailing values are constants and do not depend on the zoom or the
                // template.
                printStream.println("EncryptionMode=5");
                printStream.println("Remotekeynr=0");
                // The flush pushes buffered text into ostream before process returns, since the
                // stream is not closed here.
                printStream.flush();
            }
        }

        /// <summary>
        /// Prints the same lines in the same order as MapFileWriter, so both give identical output
        /// for the same inputs.
        /// </summary>
        public class MapFileWriter2 : FileIo
        {
            private string namePart;
            private string urlTemplate;
            private int zoomLevel;

            public MapFileWriter2(string p0, string namePart, string urlTemplate, int zoomLevel) : base(p0)
            {
                this.namePart = namePart;
                this.urlTemplate = urlTemplate;
                this.zoomLevel = zoomLevel;
            }

            public MapFileWriter2(string p0, int p1, string namePart, string urlTemplate, int zoomLevel) : base(p0, p1)
            {
                this.namePart = namePart;
                this.urlTemplate = urlTemplate;
                this.zoomLevel = zoomLevel;
            }

            public MapFileWriter2(string p0, int p1, int p2, string namePart, string urlTemplate, int zoomLevel) : base(p0, p1, p2)
            {
                this.namePart = namePart;
                this.urlTemplate = urlTemplate;
                this.zoomLevel = zoomLevel;
            }

            public MapFileWriter2(string p0, int p1, object p2, string namePart, string urlTemplate, int zoomLevel) : base(p0, p1, p2)
            {
                this.namePart = namePart;
                this.urlTemplate = urlTemplate;
                this.zoomLevel = zoomLevel;
            }

            public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
            {
                java.io.PrintStream printStream = new java.io.PrintStream(ostream);

                // Tile count per axis is 2^zoom, for example 16 at zoom 4.
                int columns = 1 << zoomLevel;
                int rows = 1 << zoomLevel;

                // At zoom 4 this gives 16 * 256 = 4096 pixels in each direction.
                int totalWidth = columns * 256;
                int totalHeight = rows * 256;

                printStream.println("Version=8");
                printStream.println("TileInfo=OSM," + urlTemplate + "," + zoomLevel);
                printStream.println("MapName=" + namePart);
                printStream.println("MapNickName=" + namePart);
                printStream.println("MapPrefix=map");
                printStream.println("MapIcon=mapIcon.png");
                printStream.println("Projection=OSM," + zoomLevel);
                printStream.println("MapPath="); // Not needed here
                printStream.println("MapWidth=" + totalWidth);
                printStream.println("MapHeight=" + totalHeight);
                printStream.println("TiledDelimiter=0"); // Not needed here
                printStream.println("LocationDb="); // Not needed here
                // Ties three corners to coordinates: the top-left pixel to 85 north, 179.999 west;
                // the top-right pixel (width, 0) to 85 north, 179.999 east; and the bottom-right
                // pixel to 85 south, 179.999 east.
                printStream.println("RefSection0=0,0,85.0,-179.999, " + totalWidth + ",0,85.0,179.999, " + totalWidth + "," + totalHeight + ",-85.0,179.999");
                printStream.println("TiledColumns=" + columns);
                printStream.println("TiledRows=" + rows);
                printStream.println("TiledWidth=256");
                printStream.println("TiledHeight=256");
                printStream.println("XCal=1.0");
                printStream.println("YCal=1.0");
                printStream.println("scale=50000");
                printStream.println("vendor=0");
                printStream.println("EncryptionMode=5");
                printStream.println("Remotekeynr=0");
                printStream.flush();
            }
        }

        /// <summary>
        /// Writes atlas.mf from the map names; zoomLevels is expected in ascending zoom order, as
        /// writeAtlas builds it.
        /// </summary>
        public class AtlasFileWriter : FileIo
        {
            private string name;
            private VectorNS<string> zoomLevels;

            public AtlasFileWriter(string p0, string name, VectorNS<string> zoomLevels) : base(p0)
            {
                this.name = name;
                this.zoomLevels = zoomLevels;
            }

            public AtlasFileWriter(string p0, int p1, string name, VectorNS<string> zoomLevels) : base(p0, p1)
            {
                this.name = name;
                this.zoomLevels = zoomLevels;
            }

            public AtlasFileWriter(string p0, int p1, int p2, string name, VectorNS<string> zoomLevels) : base(p0, p1, p2)
            {
                this.name = name;
                this.zoomLevels = zoomLevels;
            }

            public AtlasFileWriter(string p0, int p1, object p2, string name, VectorNS<string> zoomLevels) : base(p0, p1, p2)
            {
                this.name = name;
                this.zoomLevels = zoomLevels;
            }

            /// <summary>
            /// Entry 0 is the most detailed map, and each later entry steps one zoom level coarser.
            /// </summary>
            public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
            {
                java.io.PrintStream printStream = new java.io.PrintStream(ostream);
                printStream.println("Version=8");
                printStream.println("MapName=" + name);
                printStream.println("MapNickName=" + name);
                printStream.println("MapIcon=");
                printStream.println("Is3dAllowed=true");
                printStream.println();
                // shortest zoomlevel
                printStream.println("mapName0=" + zoomLevels.@get(zoomLevels.size() - 1));
                printStream.println("mapType0=1:1");
                // j walks backwards through lower zoom levels, so map i+1 is shown as a 2^(i+1)x
                // zoom-out; with levels 3 to 5, map1 is level 4 at 2x and map2 is level 3 at 4x.
                for (int i = 0, j = zoomLevels.size() - 2; i < zoomLevels.size() - 1; i++, j--)
                {
                    printStream.println();
                    printStream.println("mapName" + (i + 1) + "=" + zoomLevels.@get(j));
                    // The factor 2^(i+1) holds only because neighbouring entries differ by exactly
                    // one zoom level, which writeAtlas ensures by stepping by one.
                    printStream.println("mapType" + (i + 1) + "=Zoom(-) " + (int)System.MathJava.pow(2, (i + 1)) + "x");
                }
                // Flushes so the entries reach ostream before process returns.
                printStream.flush();
            }
        }

        /// <summary>
        /// Prints the same atlas lines as AtlasFileWriter, in the same order.
        /// </summary>
        public class AtlasFileWriter2 : FileIo
        {
            private string name;
            private VectorNS<string> zoomLevels;

            public AtlasFileWriter2(string p0, string name, VectorNS<string> zoomLevels) : base(p0)
            {
                this.name = name;
                this.zoomLevels = zoomLevels;
            }

            public AtlasFileWriter2(string p0, int p1, string name, VectorNS<string> zoomLevels) : base(p0, p1)
            {
                this.name = name;
                this.zoomLevels = zoomLevels;
            }

            public AtlasFileWriter2(string p0, int p1, int p2, string name, VectorNS<string> zoomLevels) : base(p0, p1, p2)
            {
                this.name = name;
                this.zoomLevels = zoomLevels;
            }

            public AtlasFileWriter2(string p0, int p1, object p2, string name, VectorNS<string> zoomLevels) : base(p0, p1, p2)
            {
                this.name = name;
                this.zoomLevels = zoomLevels;
            }

            public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
            {
                java.io.PrintStream printStream = new java.io.PrintStream(ostream);
                printStream.println("Version=8");
                printStream.println("MapName=" + name);
                printStream.println("MapNickName=" + name);
                printStream.println("MapIcon=");
                printStream.println("Is3dAllowed=true");
                printStream.println();
                // shortest zoomlevel
                printStream.println("mapName0=" + zoomLevels.@get(zoomLevels.size() - 1));
                printStream.println("mapType0=1:1");
                // With a single map the loop body never runs, and the file holds only entry 0.
                for (int i = 0, j = zoomLevels.size() - 2; i < zoomLevels.size() - 1; i++, j--)
                {
                    printStream.println();
                    printStream.println("mapName" + (i + 1) + "=" + zoomLevels.@get(j));
                    printStream.println("mapType" + (i + 1) + "=Zoom(-) " + (int)System.MathJava.pow(2, (i + 1)) + "x");
                }
                // The stream is flushed, not closed, matching the other writers.
                printStream.flush();
            }
        }
    }
}
