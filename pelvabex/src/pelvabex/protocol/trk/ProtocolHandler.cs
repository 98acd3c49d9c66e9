/*
 * Replays a stored track as a simulated GPS source. setInputStream loads the whole Track from the
 * stream. readGpsInformation advances to the next point once per second and, between steps,
 * interpolates the position linearly toward the next point. After the last point it wraps to the
 * first. TrkGpsInformation wraps a track point and reports fixed quality values for it.
 */
namespace pelvabex.protocol.trk
{
	using System;
	using IGpsInformation = shared.valderen.track.IGpsInformation;
	using TrackPoint = shared.valderen.track.TrackPoint;
	using Track = shared.valderen.track.Track;
	using TrackParameterFactory = shared.valderen.track.TrackParameterFactory;
	using Coordinate = shared.valderen.location.Coordinate;
	using ILocation = shared.valderen.location.ILocation;
	using Log = shared.valderen.util.Log;

	using IGpsProtocolHandler = pelvabex.gps.IGpsProtocolHandler;

	public class ProtocolHandler : java.lang.ObjectJava, IGpsProtocolHandler
	{

	  public Track mTrack;

	  public const int DEFAULT_INTERVALL = 20000;
	  /// <summary>
	  /// Index of the next point to step to; the current point is at mCurrentPos - 1.
	  /// </summary>
	  public int mCurrentPos;

	  public long mTimeForCurPoint;
	  /// <summary>
	  /// Millisecond time when the next step is due; 0 forces a step.
	  /// </summary>
	  public long mTimeForNextPoint;
	  public TrackPoint mCurTp;

	  private void initMembers()
	  {
		mCurrentPos = 0;
		mTimeForCurPoint = 0;
		mTimeForNextPoint = 0;
		mCurTp = null;
	  }


	  public virtual void setReader(pelvabex.gps.IGpsReader r)
	  {
		setInputStream(r.getInputStream());
	  }

	  public virtual void setInputStream(java.io.InputStream @is)
	  {
		try
		{
		  // On failure the error is logged and mTrack is cleared, so no stale track is replayed.
		  mTrack = new Track(TrackParameterFactory.getInstance().getParameters(), @is);
		}
		catch (Exception e)
		{
		  Log.logError("trk.ProtocolHandler.setInputStream" + e);
		  mTrack = null;
		}
	  }

	  /// <summary>
	  /// Wraps to the first point after the last one; returns null only when no track is loaded
	  /// or the track has no points.
	  /// </summary>
	  public virtual IGpsInformation readGpsInformation()
	  {
		if (mTrack == null)
		{
		  return null;
		}
		int count = mTrack.getTrackPointCount();
		if (mCurrentPos >= count)
		{
		  mCurrentPos = 0;
		  if (mCurrentPos >= count)
		  {
			return null;
		  }
		}
		// With 3 points: the first call returns point 0 and schedules the next step 1000 ms ahead.
		// Later calls step to point 1, then point 2, which schedules nothing. The call after that
		// wraps to point 0 without waiting.
		if (mCurrentPos == 0 || mTimeForNextPoint == 0 || System.SystemJava.currentTimeMillis() > mTimeForNextPoint)
		{
		  mCurTp = mTrack.getTrackPoint(mCurrentPos);
		  mCurrentPos++;
		  if (mCurrentPos < count)
		  {
			long diff = mTrack.getTrackPoint(mCurrentPos).getTimeStamp() - mCurTp.getTimeStamp();
			mTimeForCurPoint = System.SystemJava.currentTimeMillis();
			// Steps are 1000 ms apart regardless of the track's own timestamps.
			mTimeForNextPoint = mTimeForCurPoint + 1000;
		  }
		}
		else if (mCurrentPos < count)
		{
		  TrackPoint nextTp = mTrack.getTrackPoint(mCurrentPos);
		  // The ratio stays between 0 and 1, because this branch runs only before
		  // mTimeForNextPoint. 250 ms into the step gives 0.25, so latitude 48.0 toward 48.4 gives
		  // 48.1.
		  double ratio = (double)(System.SystemJava.currentTimeMillis() - mTimeForCurPoint) / (mTimeForNextPoint - mTimeForCurPoint);
		  double latitude = mCurTp.getLatitude() + (nextTp.getLatitude() - mCurTp.getLatitude()) * ratio;
		  double longitude = mCurTp.getLongitude() + (nextTp.getLongitude() - mCurTp.getLongitude()) * ratio;
		  float altitude = (float)(mCurTp.getAltitude() + (nextTp.getAltitude() - mCurTp.getAltitude()) * ratio);
		  return new TrkGpsInformation(new TrackPoint(new Coordinate(latitude, longitude, altitude), null, null));
		}
		return new TrkGpsInformation(mCurTp);
	  }

	  public ProtocolHandler()
	  {
		initMembers();

	  }

	  /// <summary>
	  /// Reports fixed values: precision 1, quality 2, 4 satellites, both new flags true, and
	  /// course and speed -1.
	  /// </summary>
	  public class TrkGpsInformation : java.lang.ObjectJava, IGpsInformation, ILocation
	  {

		public TrackPoint mTrackPoint;

		public TrkGpsInformation(TrackPoint tp)
		{
		  mTrackPoint = tp;
		}

		public virtual Coordinate getLocation()
		{
		  // Builds a new Coordinate on each call, so changes by the caller do not reach the track
		  // point.
		  return new Coordinate(mTrackPoint.getLatitude(), mTrackPoint.getLongitude(), mTrackPoint.getAltitude());
		}

		public virtual float getPrecision()
		{
		  return 1;
		}

		public virtual float getPrecisionVertical()
		{
		  return 0;
		}

		public virtual bool isComplete()
		{
		  return true;
		}

		public virtual bool hasLocation()
		{
		  return true;
		}

		public virtual float getCourse()
		{
		  return -1;
		}

		public virtual float getSpeed()
		{
		  return -1;
		}

		public virtual int getQualityLevel()
		{
		  return -1;
		}

		public virtual int getQuality()
		{
		  return 2;
		}

		public virtual int getSatelliteCount()
		{
		  return 4;
		}

		public virtual bool isNewGpRmc()
		{
		  return true;
		}

		public virtual bool isNewGpGga()
		{
		  return true;
		}

		public virtual IGpsInformation cloneGpsInformation()
		{
		  // The copy shares the same TrackPoint.
		  return new TrkGpsInformation(mTrackPoint);
		}

		public virtual int getLocationMethod()
		{
		  return 0;
		}

		public virtual long getTimeStamp()
		{
		  return -1;
		}

		public virtual java.lang.Integer getBaroAltitude()
		{
		  return null;
		}

		public virtual shared.valderen.location.LocationDescription getDescription()
		{
		  return null;
		}
	  }
	}

}
