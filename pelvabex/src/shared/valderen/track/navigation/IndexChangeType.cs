namespace shared.valderen.track.navigation {
    /// <summary>
    /// Direction in which a track index moves; the values are saved.
    /// </summary>
    public enum IndexChangeType  {

        /// <summary>
        /// The index moves forward along the track.
        /// </summary>
        INCREASING,

        /// <summary>
        /// The index moves backward along the track.
        /// </summary>
        DECREASING,

        /**
        * deprecated, is no longer used, as no positions which have not changed (standstill) are added to the track anymore. 
        */
        STANDSTILL,

        /** also used for saving ../ don't touch the value, because old data exists already !! */
        NOTHING
    }
}
