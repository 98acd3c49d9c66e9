using java.lang;
using shared.valderen.track;

namespace pelvabex.track
{
/// Undoing the deletion of a route
public class UndoDeleteRouteCommand : java.lang.ObjectJava, pelvabex.util.ICommand {
    public shared.valderen.track.Track mTargetTrack;
    public shared.valderen.track.Track mRouteToAdd;
    public bool mAppendAtTheEnd;
    public bool mAddWaypoints;

    /// <param name="targetTrack">, the track to which the route is added again</param>
    /// <param name="deletedRoute">, the route that was deleted</param>
    /// <param name="appendAtTheEnd">, flag passed on when the route is added again</param>
    /// <param name="addWaypoints">, flag, whether 'pois' or waypiont shall be used</param>
    public UndoDeleteRouteCommand(shared.valderen.track.Track targetTrack, shared.valderen.track.Track deletedRoute, bool appendAtTheEnd, bool addWaypoints) {
        // Re-adds a route removed from the target track. appendAtTheEnd is false when the route's
        // last point was the first point of the track.
        mTargetTrack = targetTrack;
        mRouteToAdd = deletedRoute;
        mAppendAtTheEnd = appendAtTheEnd;
        mAddWaypoints = addWaypoints;
    }

    public virtual void execute() {
        shared.valderen.track.TrackPointWithRoute.addRouteToTrack(mTargetTrack, mRouteToAdd, mAppendAtTheEnd, mAddWaypoints);
    }
}

/// Undoing the deletion of a track points
public class UndoDeletePointCommand : java.lang.ObjectJava, pelvabex.util.ICommand {
    public shared.valderen.track.Track mTargetTrack;
    public shared.valderen.track.TrackPoint mPointToAdd;
    public int mPointIndex;

    /// <param name="targetTrack">, the track in which the point is inserted again</param>
    /// <param name="removedPoint">, the point that is inserted again</param>
    /// <param name="idx">, the index where the point should be inserted</param>
    public UndoDeletePointCommand(shared.valderen.track.Track targetTrack, shared.valderen.track.TrackPoint removedPoint, int idx) {
        mTargetTrack = targetTrack;
        mPointToAdd = removedPoint;
        mPointIndex = idx;
    }

    public virtual void execute() {
        // An index below 0 marks the point that was last, so it is appended instead of being
        // inserted at a fixed index.
        if (mPointIndex < 0) {
            mTargetTrack.addTrackPointNativ(mPointToAdd);
        } else {
            mTargetTrack.insertTrackPointNativ(mPointToAdd, mPointIndex);
        }
    }
}

/// Undoing the adding of a track points
public class UndoAddPointCommand : java.lang.ObjectJava, pelvabex.util.ICommand {
    public shared.valderen.track.Track mTargetTrack;
    public shared.valderen.track.TrackPoint mPointToRemove;

    /// <param name="targetTrack">, the track in which the point is removed</param>
    /// <param name="addedTp">, the point that is removed</param>
    public UndoAddPointCommand(shared.valderen.track.Track targetTrack, shared.valderen.track.TrackPoint addedTp) {
        mTargetTrack = targetTrack;
        mPointToRemove = addedTp;
    }

    public virtual void execute() {
        // The point is removed by reference, so it must be the same object that was added.
        mTargetTrack.mTrackData.mPoints.removeElement(mPointToRemove);
    }
}

/// Undoing the adding of a route
public class UndoAddRouteCommand : java.lang.ObjectJava, pelvabex.util.ICommand {
    public shared.valderen.track.Track mTargetTrack;
    public shared.valderen.track.Track mPointsToRemove;

    /// <param name="targetTrack">, the track in which the points are removed</param>
    /// <param name="pointsToRemove">, the route whose points are removed</param>
    public UndoAddRouteCommand(shared.valderen.track.Track targetTrack, shared.valderen.track.Track pointsToRemove) {
        mTargetTrack = targetTrack;
        mPointsToRemove = pointsToRemove;
    }

    public virtual void execute() {
        // Removes every point of the route that was added by a single routing step.
        shared.valderen.track.TrackPointWithRoute.deleteRouteFromTrack(mTargetTrack, mPointsToRemove);
    }
}
}
