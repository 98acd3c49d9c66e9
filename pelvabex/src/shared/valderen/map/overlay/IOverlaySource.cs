using shared.valderen.util;
    using shared.valderen.util;

namespace shared.valderen.map.overlay {
    /// <summary>
    /// Provides overlay sets for a cluster level and a latitude/longitude window.
    /// </summary>
    public interface IOverlaySource {

        /**
        * if there was a real change of the overlay content, later drawings
        * must return a smaller stamp number than before . if they want to re-trigger a redraw/reload in the ui,
        * they have to return the old higher stamp-number again and again
        */
        OverlaySet[] getOverlays(int clusterlevel, double latStart, double latEnd, double lonStart, double lonEnd);

        /** note the new hashvalue of the currentoverlay */
        VectorNS<AOverlay> dbgGetAllOverlays(VectorNS<AOverlay> ret_overlays);
    }
}
