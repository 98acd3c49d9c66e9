namespace shared.valderen.track {
    /// <summary>
    /// Filters track points while a track loads.
    /// </summary>
    public interface ITrackLoadFilter {

        /// <summary>
        /// Called once before the first useTrackPoint.
        /// </summary>
        void beginTrackLoadFilter();

        /// <summary>
        /// Called once after the last point.
        /// </summary>
        void endTrackLoadFilter();

        /** @return false if this trackpoint should not be used for the resulting track */ 
        bool useTrackPoint(TrackPoint tp);
    }
}
