using System;
using java.lang;
using shared.valderen.location;
using shared.valderen.track;
using valderen.util;

namespace pelvabex.track
{
	/// <summary>
	/// Gps position listener for pelvabex track recording
	/// </summary>
	public class RecordTrackAdapter:java.lang.ObjectJava, ILocationListener
	{
		private void  initMembers()
		{
			mDistanceUpdateIntervall = 10;
		}
		
		/// <summary> Creates a new RecordTrackAdapter
		/// 
		/// </summary>
		public RecordTrackAdapter(Track track) : base()
		{
	        initMembers();
			this.track = track;
			try
			{
				// If the property cannot be read, the default of 10 meters stays in place.
				mDistanceUpdateIntervall = LibMain.getContext().getPropertyManager().getPropertyInt(PROPERTY_RECORD_INTERVALL_METERS);
			}
			catch (System.Exception)
			{
			}
		}
		
		/// <summary> implements an reveiver for jsr-179 location packages </summary>
		/// <param name="provider">the gps provider
		/// </param>
		/// <param name="gps_information">gps information object, check state, may contain invalid informations
		/// </param>
		public virtual void locationUpdated(ILocationProvider provider, ILocation gps_information)
		{
			if (provider != null)
			{
				// Updates count only when the provider state is 1; a null provider instead starts
				// a new segment.
				if (provider.getState() == 1 && (gps_information != null))
				{
					Coordinate coord = gps_information.getLocation();
					// Fixes made with location method 131072 are ignored.
					if (gps_information.hasLocation() && (gps_information.getLocationMethod() != 131072))
					{
						// The current point is set before the quality checks, so the live marker
						// still moves even when the fix is not recorded.
						track.mCurrentRecTrackPoint = new TrackPoint(coord, null, null);
						// fill pixelpos for repaint
						if (track.getMapDescriptor() != null)
						{
							track.fillPixelPos(track.mCurrentRecTrackPoint);
						}
						
						// precision check
						float hdop = gps_information.getPrecision();
						// A precision of -1 means none was reported and is accepted; other values
						// below 0 or above 1000 drop the fix.
						if (hdop != -1)
						{
							if (hdop < 0 || hdop > 1000)
							{
								return ;
							}
						}
						// satelite count check
						if ((gps_information is IGpsInformation))
						{
							int satelliteCount = ((IGpsInformation) gps_information).getSatelliteCount();
							// Fewer than 3 satellites is only rejected after a fix with 3 or more
							// has been seen, so devices that never report satellites still record.
							if (satelliteCount >= 3)
							{
								// fine
								mHasSatellites = true;
							}
							else if (mHasSatellites)
							{
								return ;
							}
						}
						
						// check if minimum distance reached
						Coordinate last = track.mLastPosition;
						// A point is added only when it is more than the interval from the last
						// recorded one; with the default 10, a fix 10.9 m away is cut to 10 and
						// skipped.
						if (last == null || (int) System.MathJava.abs(coord.distance(last)) > mDistanceUpdateIntervall)
						{
							track.mLastPosition = coord;
							// add track points
							Coordinate c = coord;
							TrackPoint tp = track.addTrackPoint(c, null, track.isFilter());
							// The first point of a track gets the track creation time in seconds,
							// not milliseconds.
							if (track.mTrackData.mPoints.size() == 1)
							{
								// assumption the track was just started
								tp.mTimeStamp = track.mTrackCreationTimeStamp / 1000;
							}
						}
						// This runs for every accepted fix, including those too close to be added
						// as points.
						track.mTrackStatistic.addTemporaryAltitudeLengthOffset(coord);
						return ;
					}
				}
			}
			else
			{
				// just draw an empty line (starting a new track segment)
				track.startSegment(false);
			}
		}
		
		/// <summary> returns the priority of this listener. </summary>
		public virtual int getPriority()
		{
			return 2;
		}
		
		/// The track to record
		public Track track;
		
		/// flag set when we had satellites, to check for wrong/extrapolated position informations
		public bool mHasSatellites;
		
		/// configured minimum distance for recording
		public int mDistanceUpdateIntervall;
		public const System.String PROPERTY_RECORD_INTERVALL_METERS = "record intervall meters";
	}
}
