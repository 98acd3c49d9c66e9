using java.lang;

namespace shared.valderen.map.overlay.importexport {
    /// <summary>
    /// Creates a new empty overlay during import.
    /// </summary>
    public interface IOverlayFactory {

        /**
        * @param originator - object which created/determined this overlay (e.g. xmlunmarshaller)
        */
        AOverlay createOverlay(object originator);
    }
}
