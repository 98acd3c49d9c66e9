/*
 * Declares track operations at application level: opening, drawing, editing and closing a shown
 * track, recording with pause and stop, and setting a destination point. The recording, spur and
 * opened tracks each have their own getter.
 */
using shared.valderen.location;
using shared.valderen.track;

namespace pelvabex.apps.common {
    public interface ITrackManagement {
        void openTrackApp(Track track, bool withInfo, OpenTrackReason reason);

        void openTrackWithOptionalMapSelectionApp(Track track, bool withInfo, OpenTrackReason reason);

        void openTrackGuiApp();

        void reopenTrackGuiApp();

        void drawTrackGuiApp();

        void closeTrackApp();


        void editTrackApp();

        void pauseRecordTrackApp();


        void startRecordTrackApp();


        void startRecordTrackApp(Track track, bool add_spur);


        int getRecordTrackStateApp();


        void stopRecordTrackApp();


        /// <summary>
        /// The bool overload lets the caller choose whether a track-saved notice is shown; the
        /// parameterless overload leaves that to the implementation.
        /// </summary>
        void stopRecordTrackApp(bool showTrackSavedInfo);


        Track getRecordingTrackApp();


        Track getSpurTrackApp();


        Track getOpenedTrackApp();


        int getOpenedTrackCurrentPositionApp();

        void setLocationAsDestination(Coordinate c, OpenTrackReason reason, string name);

        /**
         * Returns true if the destination point is set.
         * This method can be called from a different thread.
         */
        bool isDestinationPointSet();
    }
}
