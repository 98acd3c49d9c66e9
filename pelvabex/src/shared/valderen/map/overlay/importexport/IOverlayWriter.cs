/*
 * Sink for AOverlay objects, with a default color setting and a close call.
 */
using shared.valderen.util;

namespace shared.valderen.map.overlay.importexport {
    public interface IOverlayWriter {

        void writeOverlay(AOverlay ovl);

        void close();

        void setDefaultColor(int color);
    }
}
