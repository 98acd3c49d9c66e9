/*
 * Plugin that keeps three TrackInformation caches: the whole open track, the open track up to a
 * current position, and the recording track. It also reacts to application events and menu
 * selections. init stores the application and creates the single instance in mInst, and uninit
 * clears both. On touch builds, opening or closing a track enables or disables the track info item
 * and refreshes the track menu. Choosing the track info entry disables the menu and shows a
 * TrackInformationDialog. Equality and hashing go through the plugin name.
 */
using System;
using pelvabex.util;
using pelvabex.apps.common;
using pelvabex.track;
using pelvabex.gui;
using pelvabex.location;
using pelvabex.lang;
using pelvabex.mainmenu;
using shared.valderen.mainmenu;
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;


namespace pelvabex.plugins.TrackStatistic {
	public class TrackStatistic : java.lang.ObjectJava, IMenuCallback, IApplicationCallback {
		public const int MENU_ID_START = 1;

		public const string PROPERTY_SHOW_TRACK_LENGTH = "trackstatistic.show.tracklength";
		public const string PROPERTY_SHOW_TRACK_HEIGHT = "trackstatistic.show.trackheight";
		public const string PROPERTY_SHOW_RECORDING_TRACK = "trackstatistic.show.recording.track";
		public const string PROPERTY_SHOW_DURATION = "trackstatistic.show.duration";
		public const string PROPERTY_SHOW_SPEED = "trackstatistic.show.speed";
		public const string PROPERTY_SHOW_TIME = "trackstatistic.show.time";

		/** menu item group of this plugin */
		public static int GRP_TRACK_STATISTIC = 0; /* 0 is reserved for custom menu items */
		public static IApplication mApp = null;

		public static TrackStatistic mInst = null;

		public static string getPluginName() {
			return "TrackStatistic";
		}

		/* Track Infos */
		public TrackInformation mTrackInformation; //TrackInformation for OpenTrack
		public TrackInformation mTrackInformationCurPos; //TrackInformation for OpenTrack
		public TrackInformation mRecordingTrackInformation; //Recording Track Information

		public WmImageItem mTrackInfo; // reference to track info item

		/// <summary>
		/// Both open-track caches are created on the first call. Only the whole-track cache is
		/// static, so it recomputes only when points are added, while the position cache recomputes
		/// on every call.
		/// </summary>
		public virtual void updateTrack(Track opentrack, int cur_pos) {
			if (mTrackInformation == null) {
				mTrackInformation = new TrackInformation();
				mTrackInformation.mStatic = true;
				mTrackInformationCurPos = new TrackInformation();
			}
			mTrackInformation.update(opentrack);
			mTrackInformationCurPos.update(opentrack, cur_pos);

		}
		public virtual void updateRecordingTrack(Track recordingtrack) {

			if (mRecordingTrackInformation == null) {
				mRecordingTrackInformation = new TrackInformation();
			}
			// The recording cache is not static, so it recomputes on every call and resets when
			// the map descriptor changes.
			mRecordingTrackInformation.update(recordingtrack);

		}

		public static void init(IApplication app) {
			mApp = app;
			mInst = new TrackStatistic();
		}

		public static void uninit(IApplication app) {
			mApp = null;
			mInst = null;
		}

		internal TrackStatistic() {
		}


		public static string getPluginDir() {
			// Needs init to have set mApp; the returned directory always ends in a slash.
			return StringHelper.ensureSlashAtTheEnd(mApp.getDirectory("app"));
		}

		public virtual void onApplicationEvent(ApplicationEvent reason, object context) {
			if (reason == IApplicationCallbackImpl.EVENT_TRACK_OPENED) {
				/* track opened, update track information */
				if (context is Track) {
					Track t = (Track)context;
					string doc = t.getProperties().getString("doc");
					bool isDataFromDocConfig = doc != null && StringEx.Length(doc) > 0;

					if (t.getTrackPointCount() > 1) {
					}
				}
				if (GuiMaster.TOUCH_SUPPORT) {
					// On touch builds, mTrackInfo must be non-null before track events arrive.
					mTrackInfo.setEnabled(true);
					Application.getInstance().getTrackMenu().updateItems();
				}
			} else if (reason == IApplicationCallbackImpl.EVENT_TRACK_CLOSED) {
				/* track closed, disable menu items */
				if (GuiMaster.TOUCH_SUPPORT) {
					mTrackInfo.setEnabled(false);
					Application.getInstance().getTrackMenu().updateItems();
				}
			}
		}

		public virtual void onMenuItemSelected(object context) {
			// The cast makes this a reference comparison, so only that exact string-table object
			// matches, not an equal copy.
			if (context == (object)StringTable.mTrackStatistic_TrackInfo) {
				try {
					// The menu is disabled before the dialog is built and shown; an exception from
					// either step is only logged.
					mApp.getGui().disableMenu();

					TrackInformationDialog a = new TrackInformationDialog(this, false);
					a.showDisplayable();
				} catch (System.Exception e) {
					Log.logErrorNoUi("TrackStatistic.onMenuItemSelected", e);
				}

			}
		}


		/**
		 * Return the PluginStringIdentifier
		 */
		public override string ToString() {
			return getPluginName();
		}


		public override bool Equals(object obj) {
			if (obj == null) return false;
			// Any object whose ToString returns the plugin name is equal, so all instances compare
			// equal.
			return this.ToString().Equals(obj.ToString());
		}

		public override int hashCode() {
			// string.Concat(this) yields ToString(), so the hash comes from the plugin name,
			// consistent with Equals.
			return ObjectEx.hashCode(string.Concat(this));
		}

		public override int GetHashCode() {
			return hashCode();
		}
	}
}
