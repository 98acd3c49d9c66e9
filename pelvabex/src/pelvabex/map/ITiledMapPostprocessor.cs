/*
 * Transforms one map tile Image, given its descriptor, scale factor, column and row; also toggles
 * raster overlay visibility.
 */
using shared.valderen.map;
using javax.microedition.lcdui;

namespace pelvabex.map {
    public interface ITiledMapPostprocessor {
        Image postProcess(IMapDescriptor mapDesc, float scaleFactor, int col, int row, Image mapTile);

        int getMostDetailedOsmZoom();

        bool areRasterOverlaysVisible();

        void setRasterOverlaysVisible(bool f);
    }
}
