using shared.valderen.map.overlay;
using shared.valderen.util;

namespace pelvabex.map.overlay
{
    /// <summary>
    /// Tile source for raster overlay files: one MapOverlayTileSource per file, several drawn in
    /// list order through a MultiOverlayTileSource.
    /// </summary>
    public class OverlayTileSourceFactory : java.lang.ObjectJava
    {
        public static IOverlayTileSource createOverlayTileSource(string[] files)
        {
            if (files.Length == 1)
                return new MapOverlayTileSource(files[0]);

            VectorNS<IOverlayTileSource> sources = new VectorNS<IOverlayTileSource>();
            foreach (string file in files)
                sources.add(new MapOverlayTileSource(file));
            return new MultiOverlayTileSource(sources);
        }
    }
}
