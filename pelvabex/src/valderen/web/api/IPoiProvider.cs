/*
 * Returns POIs that match the given search parameters.
 */
using valderen.web.dto;
using pelvabex.util;
using java.util;

namespace valderen.web.api {

	public interface IPoiProvider {

		Collection<PoiDto> getPois(PoiSearchDto searchParameters);

	}

}
