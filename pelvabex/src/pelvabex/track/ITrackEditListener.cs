using shared.valderen.location;
using shared.valderen.track;
using pelvabex.apps.common;

namespace pelvabex.track {
    /// <summary>
    /// Receives the points the user adds while editing a track.
    /// </summary>
    public interface ITrackEditListener {
        /**
         * Called when the user adds a new point.
         */
        void notifyEdit(Coordinate point);

        Track getTrack();

        /// <summary>
        /// Whether this editor supports expand mode.
        /// </summary>
        bool hasExpandMode();
    }
}
