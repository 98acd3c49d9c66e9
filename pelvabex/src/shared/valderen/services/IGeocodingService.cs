/*
 * Geocoding contract: search named locations by name or by a coordinate.
 */
using java.lang;

namespace shared.valderen.services {
    public interface IGeocodingService {

        INamedLocation[] searchByName(string searchName);

        INamedLocation[] searchByLocation(shared.valderen.location.Coordinate location);
    }
}
