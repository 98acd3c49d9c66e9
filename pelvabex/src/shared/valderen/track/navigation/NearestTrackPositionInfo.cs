using shared.valderen.location;

namespace shared.valderen.track.navigation
{
	/// <summary>
	/// The track positions found for a coordinate: the plain nearest one, the nearest one when
	/// jumps along the track away from the previous position cost extra, and the one when going
	/// back along the track costs extra as well. Backwards tells that the position moved back
	/// along the track.
	/// </summary>
	public class NearestTrackPositionInfo : java.lang.ObjectJava
	{
		public Coordinate mGivenCoordinate;
		public TrackPosition mPosNoPenalties = new TrackPosition();
		public TrackPosition mPosNoBackPenalties = new TrackPosition();
		public TrackPosition mPosAllPenalties = new TrackPosition();
		public bool mBackwards;

		public NearestTrackPositionInfo(Coordinate givenCoordinate)
		{
			mGivenCoordinate = givenCoordinate;
		}

		public virtual Coordinate getGivenCoordinate()
		{
			return mGivenCoordinate;
		}

		public virtual bool isBackwards()
		{
			return mBackwards;
		}

		public virtual TrackPosition getPosNoPenalties()
		{
			return mPosNoPenalties;
		}

		public virtual TrackPosition getPosNoBackPenalties()
		{
			return mPosNoBackPenalties;
		}

		public virtual TrackPosition getPosAllPenalties()
		{
			return mPosAllPenalties;
		}

		/// <summary>
		/// The position that stands for the progress on the track: going back, the one without
		/// back penalties, else the one with all penalties.
		/// </summary>
		public virtual TrackPosition getPos()
		{
			return mBackwards ? mPosNoBackPenalties : mPosAllPenalties;
		}

		public virtual void fillFromOtherNearestTrackPosition(NearestTrackPositionInfo other)
		{
			mGivenCoordinate = other.mGivenCoordinate;
			mBackwards = other.mBackwards;
			mPosNoPenalties.fillFromTrackPosition(other.mPosNoPenalties);
			mPosNoBackPenalties.fillFromTrackPosition(other.mPosNoBackPenalties);
			mPosAllPenalties.fillFromTrackPosition(other.mPosAllPenalties);
		}
	}
}
