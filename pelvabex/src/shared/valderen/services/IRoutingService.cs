/*
 * Computes a Track route through the given coordinates using a language code and routing mode, and
 * reports its service id.
 */
using java.lang;
using valderen.gui;
using shared.valderen.track;
using valderen.mapobject.importer;

namespace shared.valderen.services {
    public interface IRoutingService {

        Track getRoute(shared.valderen.location.Coordinate[] positions, string langCode, RoutingMode routingMode);

        string getRoutingServiceId();
    }
}
