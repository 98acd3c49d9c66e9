using shared.valderen.location;
using shared.valderen.util;

namespace shared.valderen.track {
    /// <summary>
    /// Track contract for drawing and navigation.
    /// </summary>
    public interface ITrack {

        /**
        * generate a sparse point-list which represents the track with a defined detail-level (different density between
        * global and detailled zoom, nearby and far, etc.).
        * <br>
        * Ensures to have one point leading from and one point after the current position (if the track is sufficiently long
        */
        VectorNsWithRanges<TrackPoint> getSmartTrackPointsWithRanges(Coordinate pos);

        /** track has no ways, so he returns null */
        VectorNS<TrackPoint> getWayPoints();

        /// <summary>
        /// Navigation state along this track.
        /// </summary>
        TrackNavigation getTrackNavigation();
    }
}
