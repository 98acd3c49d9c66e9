using shared.valderen.util;
using java.lang;

namespace shared.valderen.map.overlay.importexport {
    /// <summary>
    /// Reads overlays one at a time from a file.
    /// </summary>
    public interface IOverlayReader {

        /** @return AOverlay or null -> the file end is reached */
        AOverlay readNext();

        /// <summary>
        /// Releases the file; call it also when reading stops before the end.
        /// </summary>
        void close();

        /** name represents the xml-tag and should be unique */
        void setOverlayFactory(Class overlayType, IOverlayFactory factory);

        /// <summary>
        /// Set factories before the first readNext, so all coordinates go through them.
        /// </summary>
        void setOverlayCoordinateFactory(IOverlayCoordinateFactory factory);
    }
}
