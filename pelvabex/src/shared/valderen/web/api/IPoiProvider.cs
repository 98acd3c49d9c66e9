/*
 * Web API returning POI DTOs that match the search parameters.
 */
using shared.valderen.web.dto;

namespace shared.valderen.web.api {
    public interface IPoiProvider {
        java.util.Collection<PoiDto> getPois(PoiSearchDto searchParameters);
    }
}
