using shared.valderen.location;

namespace shared.valderen.track.navigation
{
	/// <summary>
	/// A position on a track: the fractional point index (3.25 lies a quarter of the way from
	/// point 3 to point 4), the coordinate there, the distance along the track from its first
	/// point and the direction of the track there (degrees clockwise from north).
	/// </summary>
	public class TrackPosition : java.lang.ObjectJava
	{
		public double mTrackPointIndex;
		public Coordinate mTrackPointCoordinate;
		public double mDistanceOnTrack;
		/// <summary>Meters from the given coordinate to this position.</summary>
		public double mDistance;
		public double mPosAngle;
		/// <summary>How far the index moved against the previous position of the same slot.</summary>
		public double mChange;

		public virtual double getTrackPointIndex()
		{
			return mTrackPointIndex;
		}

		public virtual Coordinate getTrackPointCoordinate()
		{
			return mTrackPointCoordinate;
		}

		public virtual double getDistanceOnTrack()
		{
			return mDistanceOnTrack;
		}

		public virtual double getPosAngle()
		{
			return mPosAngle;
		}

		public virtual double getChange()
		{
			return mChange;
		}

		public virtual void fillFromTrackPosition(TrackPosition other)
		{
			mTrackPointIndex = other.mTrackPointIndex;
			mTrackPointCoordinate = other.mTrackPointCoordinate;
			mDistanceOnTrack = other.mDistanceOnTrack;
			mDistance = other.mDistance;
			mPosAngle = other.mPosAngle;
			mChange = other.mChange;
		}
	}
}
