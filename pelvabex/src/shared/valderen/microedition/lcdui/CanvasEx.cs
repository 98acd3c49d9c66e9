/*
 * Canvas extension for adding and removing layers, checking for a background layer, switching to a
 * frame layout, and reading pointer speed on both axes where supported.
 */
using javax.microedition.lcdui;
    using shared.valderen.util;

namespace shared.valderen.microedition.lcdui {
    public interface CanvasEx {
        bool hasBgLayer();
        bool addLayer(object layer);
        bool removeLayer(object layer);
        void setFrameLayout(bool useFrameLayout);

        bool supportsSpeed();

        float pointerXSpeed();

        float pointerYSpeed();
    }
}
