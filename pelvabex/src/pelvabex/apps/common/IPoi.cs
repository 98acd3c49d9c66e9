using java.lang;
using shared.valderen.location;
using shared.valderen.mapobject;

namespace pelvabex.apps.common {
    /// <summary>
    /// Stores, removes and lists points of interest; the GUI callbacks run once the change is done.
    /// </summary>
    public interface IPoi {
        void storePoi(Poi poi, Runnable guiCallback);

        void removePoi(Poi poi, Runnable guiCallback);

        void addPoiGui(Runnable whenFinished);

        /// <summary>
        /// Forces the POIs to be loaded again even if they are already cached.
        /// </summary>
        void enforceReloadPois();

        PoiCollection getPois();

        /**
         * @return true if the requested waypoint should be displayed and false if the requested waypoint was displayed already
         */
        bool requestShowWaypoint(Poi poi);
    }
}
