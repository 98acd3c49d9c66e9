using shared.valderen.services;

namespace pelvabex.track {
    /**
     * Settings for drawing a track.
     */
    public interface ITrackDrawingSettingsHost {
        /// <summary>
        /// Routing mode used when a track is drawn.
        /// </summary>
        void setUsedRoutingMode(RoutingMode routingMode);

        RoutingMode getUsedRoutingMode();

        /// <summary>
        /// When set, points can only be added to the end of the track.
        /// </summary>
        void setTrackAppendOnly(bool flag);

        bool getTrackAppendOnly();

        void setAddNavpoisDuringRouting(bool f);

        bool getAddNavpoisDuringRouting();

        void setTrackNameFullPath(string name);

        /**
         * Undo one drawing step if this is possible.
         *
         * @return false if there is still another drawing step available
         * @return true if there are now more drawing steps available
         */
        bool undoOneDrawingStep();

        /// <summary>
        /// save decides whether edits are kept.
        /// </summary>
        void finishTrackEditing(bool save);
    }
}
