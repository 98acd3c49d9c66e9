using shared.valderen.draw;

namespace shared.valderen.map.overlay {
    /// <summary>
    /// Draws overlay content tile by tile.
    /// </summary>
    public interface IOverlayTileSource {

        /**
        * @param osmZoomZ defines whether the overview overlay is drawn into the tile (z=4..0) or the normal overlay (z<0)
        */
        void drawTile(IGraphics destGraphics, int col, int row, int osmZoomZ, bool hd);

        /** used to determine the offsets required to draw this tile */
        int getTileWidth();

        /** used to determine the offsets required to draw this tile */
        int getTileHeight();

        /// <summary>
        /// Most detailed OSM zoom this source still supports.
        /// </summary>
        int getMostDetailedOsmZoom();
    }
}
