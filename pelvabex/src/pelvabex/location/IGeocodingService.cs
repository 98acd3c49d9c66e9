/*
 * Looks up named locations either by a search string or by a coordinate.
 */
using pelvabex.util;
using pelvabex.location;

namespace pelvabex.location {

	public interface IGeocodingService {
		INamedLocation[] searchByName ( string searchName );
		INamedLocation[] searchByLocation ( Coordinate location );
	}


}
