/*
 * Declares paired add and remove calls for two kinds of subscriber: ILocationListener and
 * GpsTimer.
 */
using shared.valderen.location;
using pelvabex.location;

namespace pelvabex.apps.common {
    public interface IProvider {
        void addLocationListener(ILocationListener listener);

        void removeLocationListener(ILocationListener listener);

        void addGpsTimer(GpsTimer timer);

        void removeGpsTimer(GpsTimer timer);
    }
}
