/*
 * Declares the application's track operations: opening a track for display, with an info flag and
 * a reason, optionally with map selection; showing, redrawing and closing the track GUI; editing;
 * and starting, pausing and stopping recording. Getters return the recording, spur and opened
 * tracks, the recording state as an int and the opened track's current position as an int. A
 * coordinate can also be set as a destination.
 */
using pelvabex.gps;
using pelvabex.gui;
using pelvabex.util;
using pelvabex.track;
using pelvabex.map;
using pelvabex.location;
using java.util;

using java.io;
using pelvabex.license;
using pelvabex.apps.common;
using pelvabex.statistic;
using pelvabex.license.paymentapp;
using shared.valderen.location;
using shared.valderen.track;

namespace pelvabex.apps.common {
	public interface ITrack {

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

		void stopRecordTrackApp(bool showTrackSavedInfo);

		Track getRecordingTrackApp();

		Track getSpurTrackApp();

		Track getOpenedTrackApp();

		int getOpenedTrackCurrentPositionApp();

		void setLocationAsDestination(Coordinate c, OpenTrackReason reason);
	}

}
