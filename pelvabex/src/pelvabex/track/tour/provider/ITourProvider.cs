/*
 * Searches tracks with a request, fetches content for a TrackItem, and says whether it can provide
 * that content.
 */
using shared.valderen.track.tour;
using pelvabex.plugins.TrackSearch;

namespace pelvabex.track.tour.provider {
    public interface ITourProvider {
        TourSearchResult getTracks(TrackSearchRequest searchRequest);


        TrackSearchContent getContent(TrackItem trackItem);

        bool canProvideContent(TrackItem trackItem);
    }
}
