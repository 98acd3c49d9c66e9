/*
 * Computes a route as a Track through the given positions, using a language code and a routing
 * mode.
 */
using pelvabex.location;
using pelvabex.util;
using java.util;

namespace pelvabex.track {

	public interface IRoutingService {
		Track getRoute(Coordinate[] positions, string langCode, RoutingMode routingMode);
		string getRoutingServiceId();
	}

}
