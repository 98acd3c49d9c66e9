/*
 * Starts navigation from a start coordinate to an end coordinate.
 */
using shared.valderen.location;

namespace shared.valderen.services {
    public interface INaviService {
        void startNavigation(Coordinate start, Coordinate end);
    }
}
