/*
 * Draws overlays onto each finished map tile. The constructor sorts the overlay files into raster
 * tile overlays, .openair flight zones and everything else, and builds a source only for groups
 * that got files. postProcess first paints raster overlay tiles when they are visible, then
 * queries vector overlays for a geographic area around the tile and renders them on top through
 * one shared OverlayRendererGraphicsBased. The cluster index used for that query is recomputed
 * only when the map descriptor changes.
 */
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.location;
using shared.valderen.map;
using shared.valderen.map.overlay;
using shared.valderen.map.overlay.importexport;
using shared.valderen.util;
using pelvabex.map.overlay.draw;
using pelvabex.map.overlay.importexport;

namespace pelvabex.map.overlay
{
    public class OverlayTiledMapPostprocessor : ObjectJava, ITiledMapPostprocessor
    {

        public IOverlaySource mOverlaySource;
        public OverlayRendererGraphicsBased mRenderer;
        public IOverlayTileSource mOverlayTileSource;
        public FlightZoneSource mFlightZoneSource;

        /// <summary>
        /// Set to true by initMembers, which the constructor calls first; toggled by
        /// setRasterOverlaysVisible.
        /// </summary>
        public bool mTileSourceVisible;
        public IMapDescriptor mMapDescriptor;
        public int mClusterIndex;

        private void initMembers()
        {
            mTileSourceVisible = true;
        }


        public OverlayTiledMapPostprocessor(string[] overlaySourceFiles)
        {
            initMembers();

            FileGroup groupTiles = new FileGroup(OverlayReaderFactory.TileOverlayExtensions);
            FileGroup groupFlZ = new FileGroup(new string[]{
			".openair"});
            FileGroup groupOther = new FileGroup(null);
            string[] overlays = overlaySourceFiles;
            FileGroup.fillGroups(overlays, new FileGroup[]{
			groupTiles, groupFlZ, groupOther});
            if (groupOther.getFiles().size() > 0)
                mOverlaySource = OverlaySourceFactory.createOverlaySource(groupOther.getFilesArray(), null);

            mRenderer = new OverlayRendererGraphicsBased();

            if (groupTiles.getFiles().size() > 0)
                mOverlayTileSource = OverlayTileSourceFactory.createOverlayTileSource(groupTiles.getFilesArray());

            if (groupFlZ.getFiles().size() > 0)
            {
                mFlightZoneSource = new FlightZoneSource(OverlaySourceFactory.createOverlaySource(groupFlZ.getFilesArray(), FlightZoneSource.Params));
            }

        }


        /// <summary>
        /// Scans the factor table from its end for the first entry below the descriptor's
        /// pixel-to-meter factor; if the table were 1, 2, 4, 8 and the factor 3, the result is 1,
        /// and a factor at or below every entry ends at -1, which is clamped to 0.
        /// </summary>
        public virtual void updateClusterIndex(IMapDescriptor mapDesc)
        {
            double pixel2MeterFactor = mapDesc.getPixel2MeterFactor();
            int clusterIndex = 0;
            /* calculate a cluster index around that pixel factor */
            for (clusterIndex = ClusterAddressCalculator.PixelMeterFactors.Length - 1; clusterIndex >= 0; clusterIndex--)
            {
                if (ClusterAddressCalculator.PixelMeterFactors[clusterIndex] < pixel2MeterFactor)
                    break;
                
            }
            this.mClusterIndex = clusterIndex >= 0 ? clusterIndex : 0;
            this.mMapDescriptor = mapDesc;
        }

        public virtual Image postProcess(IMapDescriptor mapDesc, float scaleFactor, int col, int row, Image mapTile)
        {
            int tileWidth = mapTile.getWidth();
            int tileHeight = mapTile.getHeight();

            // Compared by reference, so the cluster index is computed once per descriptor rather
            // than once per tile.
            if (mapDesc != this.mMapDescriptor)
            {
                this.updateClusterIndex(mapDesc);
            }

            // With 256-pixel tiles and col 3, cx is 512, leftUp is taken at x 256 and rightBottom
            // at x 1024, so the query area reaches one tile beyond the clipping box 512..768 on
            // each side.
            int cx = tileWidth * (col - 1);
            int cy = tileHeight * (row - 1);

            Coordinate leftUp = mapDesc.toCoordinate(cx - tileWidth, cy - tileHeight);

            const int reference_size = 1;
            int px = cx + tileWidth;
            int py = cy + tileHeight;
            Coordinate rightBottom = mapDesc.toCoordinate(px + tileWidth * reference_size, py + tileHeight * reference_size);

            Graphics gr = mapTile.getGraphics();
            // Raster tiles are drawn before vector overlays so the vectors end up on top; a
            // negative OSM zoom skips them.
            if (this.mTileSourceVisible && mOverlayTileSource != null)
            {
                int osmZoom = mapDesc.getOsmZoomLevel();
                if (osmZoom >= 0)
                    mOverlayTileSource.drawTile(gr, col, row, osmZoom, mapDesc.isOsmHd());
            }

            if (mOverlaySource != null)
            {
                OverlaySet[] overlays = mOverlaySource.getOverlays(mClusterIndex, rightBottom.getLatitude(), leftUp.getLatitude(), leftUp.getLongitude(), rightBottom.getLongitude());

                BoundingBox clippingBox = new BoundingBox(cx, cy, px, py);
                // Offsetting by -cx, -cy moves map pixel coordinates so that cx, cy lands at the
                // tile's top-left corner.
                mRenderer.drawOverlays(gr, mapDesc, -cx, -cy, overlays, clippingBox);
            }
            return mapTile;
        }

        public virtual int getMostDetailedOsmZoom()
        {
            if (this.mOverlayTileSource != null)
                return mOverlayTileSource.getMostDetailedOsmZoom();

            return 0;
        }

        public virtual bool areRasterOverlaysVisible()
        {
            return this.mTileSourceVisible;
        }

        public virtual void setRasterOverlaysVisible(bool f)
        {
            this.mTileSourceVisible = f;
        }

        public virtual FlightZoneSource getFlightZoneSource()
        {
            return this.mFlightZoneSource;
        }
    }
}
