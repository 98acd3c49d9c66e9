using shared.valderen;
using shared.valderen.mapobject.importer;
using System;
using shared.valderen.util;

namespace shared.valderen.track
{
    /// <summary>
    /// A track point copied from a route. It keeps a reference to that route so its points can be
    /// found and removed again by identity.
    /// </summary>
    public class TrackPointWithRoute : TrackPoint
    {
        /// <summary>
        /// The route this trackpoint originally came from.
        /// </summary>
        public Track mRoute;

        /// <summary>
        /// Creates a new trackpoint that belongs to the specified route
        /// </summary>
        public TrackPointWithRoute(Track track, TrackPoint tp) : base(tp, null, null)
        {
            // The base constructor gets a null meta string, so the route point's meta info object
            // is shared here, not copied. Edits show up in both points.
            mMetaInfo = tp.mMetaInfo;
            mRoute = track;
        }

        /// <summary>
        /// Adds a (currently loaded) route to a track
        /// </summary>
        /// <param name="targetTrack">Track to which the route should be added</param>
        /// <param name="routeTrack">Track of the route to be added</param>
        /// <param name="appendAtEnd">true, if it should be appended at the current end -
        /// false to insert it into the beginning</param>
        /// <param name="addWaypoints">If the waypoints should also be added of this route</param>
        public static void addRouteToTrack(Track targetTrack, Track routeTrack, bool appendAtEnd, bool addWaypoints)
        {
            //Copy the trackpoints of the track
            int cntRoutePoints = routeTrack.getTrackPointCount();
            // Every inserted point gets this one timestamp: the target's last point when
            // appending, its first when prepending, or now in seconds for an empty target. The
            // route therefore adds no elapsed time.
            long timestamp;
            if (targetTrack.getTrackPointCount() > 0)
                timestamp = targetTrack.getTrackPoint(appendAtEnd ? targetTrack.getTrackPointCount() - 1 : 0).mTimeStamp;
            else
                timestamp = SystemJava.currentTimeMillis() / 1000;
            for (int i = 0; i < cntRoutePoints; i++)
            {
                TrackPointWithRoute tp = new TrackPointWithRoute(routeTrack, routeTrack.getTrackPoint(i));
                //Give it the timestamp before for the existing last element
                tp.mTimeStamp = timestamp;
                if (appendAtEnd)
                    targetTrack.addTrackPointNativ(tp);
                else
                    targetTrack.insertTrackPointNativ(tp, 0);
            }

            //copy the waypoints
            if (addWaypoints)
            {
                int cntWayPoints = routeTrack.getWayPointCount();
                for (int i = 0; i < cntWayPoints; i++)
                {
                    TrackPointWithRoute tp = new TrackPointWithRoute(routeTrack, routeTrack.getWayPoint(i));
                    // Waypoints are added directly and keep their own timestamps.
                    targetTrack.mTrackData.mWaypoints.add(tp);
                }
            }
        }

        /// <summary>
        /// Removes the last contiguous run of trackpoints that belong to the specified route
        /// </summary>
        /// <returns>Number of deleted elements</returns>
        public static int removeAllRoutePoints(VectorNS<TrackPoint> points, Track route)
        {
            // Walks backwards from the end. Only the last contiguous run of points whose route is
            // the same object is removed; earlier runs stay.
            int cntPoints = points.size();
            if (cntPoints == 0)
                return 0;
            int idxend = -1;
            int idxStart = 0;

            for (int i = cntPoints - 1; i >= 0; i--)
            {
                object o = points.elementAt(i);
                if (o is TrackPointWithRoute && ((TrackPointWithRoute)o).mRoute == route)
                {
                    if (idxend < 0)
                        idxend = i;
                }
                else if (idxend >= 0)
                {
                    // When the run reaches index 0, no break happens and idxStart stays 0.
                    idxStart = i + 1;
                    break;
                }
            }
            if (idxend >= 0)
            {
                // Example: in 8 points the run covers 4 to 6, so idxend is 6, idxStart is 4, and 3
                // points are removed.
                points.removeElementRangeAt(idxStart, idxend - idxStart + 1);
                return idxend - idxStart + 1;
            }
            return 0;
        }

        /// <summary>
        /// Removes all trackpoints from a track that are part of the specified route
        /// (i.e. were originally part of this route)
        /// </summary>
        /// <returns>Number of deleted elements</returns>
        public static int deleteRouteFromTrack(Track targetTrack, Track route)
        {
            // With no track points, 0 is returned and the waypoints are not checked.
            if (targetTrack.mTrackData.mPoints.size() == 0)
                return 0;
            return removeAllRoutePoints(targetTrack.mTrackData.mPoints, route) + removeAllRoutePoints(targetTrack.mTrackData.mWaypoints, route);
        }
        public override int hashCode()
        {
            // Every instance hashes to 0, so hash-based collections rely on equality checks alone.
            return 0;
        }

        public override int GetHashCode()
        {
            return hashCode();
        }
    }
}
