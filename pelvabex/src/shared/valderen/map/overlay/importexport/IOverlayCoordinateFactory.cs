    using shared.valderen.location;

namespace shared.valderen.map.overlay.importexport {
    /// <summary>
    /// Creates coordinates while an overlay is being imported.
    /// </summary>
    public interface IOverlayCoordinateFactory {

        /**
        * get a coordinate instance, the overlay is give because it is not complete (and not a new object at all..)
        */
        OverlayCoordinate createOverlayCoordinate(AOverlay overlay, int idx, bool last, double latOrY, double lonOrX, double altOrZ);
    }
}
