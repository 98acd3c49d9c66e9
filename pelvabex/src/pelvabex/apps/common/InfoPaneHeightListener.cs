using shared.valderen.microedition.lcdui;

namespace pelvabex.apps.common {
    /// <summary>
    /// Keeps the overlay below the route direction info as its height changes.
    /// </summary>
    public interface InfoPaneHeightListener {
        /**
         * the popups for the route command use  the rect for all the stuff about the direction commands
         *
         * @param yoffset
         */
        void showOverlay(int yoffset);

        /**
         * the directions commands have changed the overlay must be updated to stay under the direction info
         *
         * @param yoffset
         */
        void notifyYOffsetChanged(int yoffset);

        /**
         * de we have still a popup to display?
         */
        void hideOverlay();
    }
}
