/*
 * Holds a search request with its result items and the radius of the circle around the search
 * location that reaches the farthest item.
 */
using java.lang;
using shared.valderen.util;
using shared.valderen.track.tour;
using pelvabex.track.tour.searchtypes;
using shared.valderen.location;


namespace pelvabex.track.tour.provider {
public class TourSearchResult : ObjectJava {
    public TrackSearchRequest searchRequest;
    public VectorNS<TrackItem> trackItems;
    public double boundingCircleRadiusMeters;

    public TourSearchResult(TrackSearchRequest searchRequest, VectorNS<TrackItem> trackItems) {
        this.searchRequest = searchRequest;
        this.trackItems = trackItems;
      // The radius is computed only when both the item list and the search location are present;
      // otherwise it stays 0.
      if (trackItems != null) {
        shared.valderen.location.Coordinate center = searchRequest.getSearchLocation();
        // Starts below any distance so the first item sets it; with an empty list, double.MinValue
        // is stored.
        double radius = double.MinValue;
        if (center != null) {
          foreach (TrackItem trackItem in trackItems) {
            double distance = center.distance(trackItem.mLocation);
            // Items at 300 m, 1,200 m and 800 m give a radius of 1,200 m.
            if (distance > radius) {
              radius = distance;
            }
          }
          this.boundingCircleRadiusMeters = radius;
        }
      }
    }

    public virtual TrackSearchRequest getSearchRequest() {
        return this.searchRequest;
    }

    public virtual VectorNS<TrackItem> getTrackItems() {
        return this.trackItems;
    }

    public virtual shared.valderen.location.Coordinate getBoundingBoxCenter() {
      // A new Coordinate is built from the search location on each call.
      return new shared.valderen.location.Coordinate(searchRequest.getSearchLocation());
    }

    public virtual double getBoundingBoxRadiusMeters() {
      return this.boundingCircleRadiusMeters;
    }
}
}
