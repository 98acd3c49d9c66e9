/*
 * Receives location updates together with their source provider, and reports an integer priority.
 */
namespace shared.valderen.location {
    public interface ILocationListener {

        void locationUpdated(ILocationProvider provider, ILocation location);

        int getPriority();
    }
}
