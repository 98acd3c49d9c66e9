/*
 * Starts navigation from a start coordinate to an end coordinate.
 */
using pelvabex.location;

namespace valderen.services {
	public interface INaviService {
		void startNavigation(Coordinate start, Coordinate end);
	}
}
