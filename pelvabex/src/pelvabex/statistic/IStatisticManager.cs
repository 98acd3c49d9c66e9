/*
 * Takes ILocation updates and exposes an ITrackManagement.
 */
using shared.valderen.location;
using pelvabex.apps.common;

namespace pelvabex.statistic {
    public interface IStatisticManager {
        void update(ILocation _location);

        ITrackManagement getTrack();
    }
}
