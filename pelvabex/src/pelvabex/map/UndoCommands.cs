/*
 * Undo commands that each reverse one track edit: they re-add a deleted route or point, or remove
 * an added point or route. Each command keeps the host pane and the target track it was built
 * with. Its execute method changes that track first, then calls initAnchor on the host, then
 * repaints the map through the host's map component. The pane's anchor and the drawing are
 * therefore refreshed only after the track data has changed.
 */
using pelvabex.track;
using java.lang;
using pelvabex.util;
using pelvabex.map;

namespace pelvabex.map
{
	public class UndoDeleteRouteCommand : ObjectJava, ICommand 
	{
		public TrackPane mHost;
		public Track mTargetTrack;
		public Track mRouteToAdd;
		/// <summary>
		/// Passed unchanged to addRouteToTrack, where it chooses whether the restored route goes at
		/// the end of the track.
		/// </summary>
		public bool mAppendAtTheEnd;
				
		public UndoDeleteRouteCommand (TrackPane host, Track targetTrack, Track deletedRoute, bool appendAtTheEnd)
		{
			mHost = host;
			mTargetTrack = targetTrack;
			mRouteToAdd = deletedRoute;
			mAppendAtTheEnd = appendAtTheEnd;
		}
		
		public virtual void execute ()
		{
			TrackPointWithRoute.addRouteToTrack(mTargetTrack, mRouteToAdd, mAppendAtTheEnd);
			mHost.initAnchor();
			mHost.mMapComponentHost.repaintMap();
		}
	}

	public class UndoDeletePointCommand : ObjectJava, ICommand 
	{
		public TrackPane mHost;
		public Track mTargetTrack;
		public TrackPoint mPointToAdd;
		/// <summary>
		/// Position at which the removed point is re-inserted; a negative value means it is
		/// appended instead.
		/// </summary>
		public int mPointIndex;
			
		public UndoDeletePointCommand (TrackPane host,Track targetTrack, TrackPoint removedPoint, int idx)
		{
			mHost = host;
			mTargetTrack = targetTrack;
			mPointToAdd = removedPoint;
			mPointIndex = idx;
		}
		
		public virtual void execute ()
		{
			// A negative index, for example -1, takes the append path, so the point goes after the
			// current last point rather than being inserted at an index.
			if (mPointIndex < 0)
				mTargetTrack.addTrackPointNativ(mPointToAdd);
			else
				mTargetTrack.insertTrackPointNativ(mPointToAdd, mPointIndex);
			mHost.initAnchor();
			mHost.mMapComponentHost.repaintMap();
		}
	}

	public class UndoAddPointCommand : ObjectJava, ICommand 
	{
		public TrackPane mHost;
		public Track mTargetTrack;
		public TrackPoint mPointToRemove;

		public UndoAddPointCommand (TrackPane host,Track targetTrack, TrackPoint addedTp)
		{
			mHost = host;
			mTargetTrack = targetTrack;
			mPointToRemove = addedTp;
		}
		
		public virtual void execute ()
		{
			// The point is removed from the track's point vector by matching the stored object,
			// not by its position.
			mTargetTrack.mTrackData.mPoints.removeElement(mPointToRemove);
			mHost.initAnchor();
			mHost.mMapComponentHost.repaintMap();
		}
	}

	public class UndoAddRouteCommand : ObjectJava, ICommand 
	{
		public TrackPane mHost;
		public Track mTargetTrack;
		public Track mPointsToRemove;

		public UndoAddRouteCommand (TrackPane host, Track targetTrack, Track pointsToRemove)
		{
			mHost = host;
			mTargetTrack = targetTrack;
			mPointsToRemove = pointsToRemove;
		}
		
		public virtual void execute ()
		{
			TrackPointWithRoute.deleteRouteFromTrack(mTargetTrack, mPointsToRemove);
			mHost.initAnchor();
			mHost.mMapComponentHost.repaintMap();
		}
	}
}
