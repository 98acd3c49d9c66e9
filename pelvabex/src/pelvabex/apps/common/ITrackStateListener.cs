/*
 * Listener told when editing of a track is switched on or off, along with the drawing settings
 * host.
 */
using pelvabex.gps;
using pelvabex.gui;
using pelvabex.location;
using pelvabex.map;
using pelvabex.track;
using pelvabex.util;
using java.util;
using shared.valderen.track;

namespace pelvabex.apps.common {
	public interface ITrackStateListener {


		void onTrackEditingEnabled(Track track, bool en, ITrackDrawingSettingsHost host);
	}

}
