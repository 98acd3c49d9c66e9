using System;
using System.Windows.Forms;
using pelvabex.apps.common;
using pelvabex.map.descriptor;

namespace dradevex.gui
{
	using Coordinate = shared.valderen.location.Coordinate;
	using Track = shared.valderen.track.Track;
	using TrackPoint = shared.valderen.track.TrackPoint;

	/// <summary>
	/// The map view of the main window, as the hosted core reaches it through
	/// J2meApplicationContext.getMap() and getTrack(): the view's position, size, reticle, the opened
	/// track and the destination. The desktop has no GPS, so recording a track is not offered, as
	/// J2meApplicationContext's GPS members say.
	/// </summary>
	public class MapView : Panel, IMap, ITrackManagement
	{
		private Coordinate mLocation;
		private bool mReticle;
		private Track mOpenedTrack;
		private Coordinate mDestination;

		public MapView()
		{
			BackColor = System.Drawing.Color.White;
		}

		private void changed()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(changed));
				return;
			}
			Invalidate();
		}

		#region IMap

		/// <summary>
		/// No map of the core is opened in this view yet, so there is none to describe.
		/// </summary>
		public MapDescriptorBase getOpenedMap()
		{
			return null;
		}

		public MapDescriptor getOpenedMapZoom()
		{
			return null;
		}

		public MapDescriptorBase getOpenedSkinMap()
		{
			return null;
		}

		public void enableReticle(bool f)
		{
			mReticle = f;
			changed();
		}

		public bool isReticleEnabled()
		{
			return mReticle;
		}

		/// <summary>
		/// The view's position; null until one is set.
		/// </summary>
		public Coordinate getLocation()
		{
			return mLocation;
		}

		public Coordinate getMapLocation()
		{
			return mLocation;
		}

		/// <summary>
		/// The position is always shown in the middle of the view.
		/// </summary>
		public int[] getLocationPixel()
		{
			return new int[] { getWidth() / 2, getHeight() / 2 };
		}

		public float getPixe2MeterFactor()
		{
			throw new NotImplementedException();
		}

		public bool isDetailScale()
		{
			throw new NotImplementedException();
		}

		public void repaintApp()
		{
			changed();
		}

		public void refreshPois(bool allowNet)
		{
			changed();
		}

		public void refreshApp()
		{
			changed();
		}

		public void refreshApp(int col, int row)
		{
			changed();
		}

		public void setLocationWithReason(SetLocationReason reason, Coordinate pos)
		{
			mLocation = pos;
			changed();
		}

		public void setAirway(TrackPoint tp, bool always)
		{
			throw new NotImplementedException();
		}

		public int getWidth()
		{
			return ClientSize.Width;
		}

		public int getHeight()
		{
			return ClientSize.Height;
		}

		#endregion

		#region ITrackManagement

		/// <summary>
		/// Opens the track in the view; a reason that asks for it moves the view to the track's
		/// first point.
		/// </summary>
		public void openTrackApp(Track track, bool withInfo, OpenTrackReason reason)
		{
			mOpenedTrack = track;
			if (reason != null && reason.shouldCallSetLocation() && track.getPointCount() > 0)
			{
				mLocation = track.getFirstTrackPoint();
			}
			changed();
		}

		public void openTrackWithOptionalMapSelectionApp(Track track, bool withInfo, OpenTrackReason reason)
		{
			openTrackApp(track, withInfo, reason);
		}

		public void openTrackGuiApp()
		{
			changed();
		}

		public void reopenTrackGuiApp()
		{
			changed();
		}

		public void drawTrackGuiApp()
		{
			changed();
		}

		public void closeTrackApp()
		{
			mOpenedTrack = null;
			changed();
		}

		public void editTrackApp()
		{
			throw new NotImplementedException();
		}

		public void pauseRecordTrackApp()
		{
			throw new NotImplementedException();
		}

		public void startRecordTrackApp()
		{
			throw new NotImplementedException();
		}

		public void startRecordTrackApp(Track track, bool add_spur)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Nothing is ever recorded on the desktop.
		/// </summary>
		public int getRecordTrackStateApp()
		{
			return ITrackManagementImpl.RecordingStopped;
		}

		public void stopRecordTrackApp()
		{
		}

		public void stopRecordTrackApp(bool showTrackSavedInfo)
		{
		}

		public Track getRecordingTrackApp()
		{
			return null;
		}

		public Track getSpurTrackApp()
		{
			return null;
		}

		public Track getOpenedTrackApp()
		{
			return mOpenedTrack;
		}

		public int getOpenedTrackCurrentPositionApp()
		{
			throw new NotImplementedException();
		}

		public void setLocationAsDestination(Coordinate c, OpenTrackReason reason, string name)
		{
			mDestination = c;
			if (reason != null && reason.shouldCallSetLocation())
			{
				mLocation = c;
			}
			changed();
		}

		public bool isDestinationPointSet()
		{
			return mDestination != null;
		}

		#endregion
	}
}
