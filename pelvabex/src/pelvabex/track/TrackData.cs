using System;
using java.lang;
using valderen.elevation;
using valderen.mapobject;
using pelvabex.lang;
using pelvabex.location;
using pelvabex.map;
using pelvabex.util;

namespace pelvabex.track
{
    /// <summary>
    /// The TrackData class is a data structure keeping track of the
    /// attributes belonging to a map track.
    /// </summary>
    public class TrackData : ObjectJava
    {

        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        public static int DIS_ALT_6M = 36;

        /// <summary>
        /// True once addQualifiedPoint has opened the first segment.
        /// </summary>
        public virtual bool hasSegment()
        {
            return (mSegmentCounter != 0);
        }

        //track type
        public int mType = 0;

        //positions
        public TrackPoint mTopLeft = null, mBottomRight = null;

        //additional properties of the track
        public MyHashtable mProperties = null; //Hashtable

        /// <summary>
        /// the trackpoints
        /// </summary>
        public VectorNS<TrackPoint> mPoints = null; //Vector (TrackPoint)

        /// <summary>
        /// the waypoints
        /// </summary>
        public VectorNS<TrackPoint> mWaypoints = null; //Vector (TrackPoint)

        /// <summary>
        /// Punktliste zum Track.
        /// </summary>
        public VectorNS mSimplifyPoints = null; //Vector (Tuple2f)

        /// <summary>
        /// Punktliste zum Track.
        /// </summary>
        public VectorNS<TrackPoint> mSegmentStartEndPoints = null; //Vector (TrackPoint)

        /// <summary>
        /// Behaviors smooth track point list.
        /// </summary>
        public VectorNS<TrackPoint> mSmartPoints; //Vector (TrackPoint)

        /// <summary>
        /// Anzahl der Segmente
        /// </summary>
        public int mSegmentCounter = 0;

        /// <summary>
        /// Laufende Nummer eines Trackpoint.
        /// </summary>
        public int mSequenceCounter = 0;

        /// <summary>
        /// Number of track points in the original track.
        /// </summary>
        public int mNativeSize = 0;

        /// <summary>
        /// Schritt bei der Punkterstellung.
        /// </summary>
        public double mPs = 100d;

        /// <summary>
        /// der Punkt auf der Linie der nahste ist
        /// </summary>
        public int mNearestPoint = -1;

        /// <summary>
        /// in Meter
        /// </summary>
        public float mMinAlt = 0, mMaxAlt = 0;

        public Track mTrack;

        // the last accepted trackpoint
        public TrackPoint ptp;

        /// <summary>
        /// der letzt hinzugefügte TrackPoint
        /// </summary>
        public TrackPoint ctp;

        /// <summary>
        /// der letzt hinzugefügte Segment-Ende-Wegpunkt
        /// </summary>
        public TrackPoint mLastEndSegment;

        /// <summary>
        /// der letzt hinzugefügte Segment-Start-Wegpunkt
        /// </summary>
        public TrackPoint mLastStartSegment;

        /// <summary>
        /// there is no track info in the track file
        /// </summary>
        public bool hasNoTrackInfo = true;

        /// <summary>
        /// Speed is too high!
        /// </summary>
        public bool mHasSpeedError = false;

        //variables for the quantization
        public float pre_quantization_alt = 0.0f;
        public float cur_quantization_alt = 0.0f;
        public float pre_alt = 0.0f;
        public float[] s_mean;
        public int s_mean_counter = 0;
        public int[] mPixel_pos;


        /// <summary>
        /// Shared reset for both constructors. It recreates the point lists and the scratch arrays
        /// that addQualifiedPoint indexes: s_mean needs exactly 4 slots and mPixel_pos needs 2.
        /// </summary>
        private void initMembers()
        {
            //positions
            mType = 0;
            mTopLeft = null;
            mBottomRight = null;

            //additional properties of the track
            mProperties = null;

            // Lists start empty rather than null so that size() and addElement work before
            // initAddQualifiedPoint runs.
            mPoints = new VectorNS<TrackPoint>();
            mWaypoints = new VectorNS<TrackPoint>();
            mSimplifyPoints = new VectorNS();
            mSegmentStartEndPoints = new VectorNS<TrackPoint>();

            mPs = 100d;
            mNearestPoint = -1;
            hasNoTrackInfo = true;
            mHasSpeedError = false;

            s_mean = new float[4];
            mPixel_pos = new int[2];
        }


        ////////////////////////////////////
        // Constructors and class methods //
        ////////////////////////////////////

        /// <summary>
        /// constructor for new maps
        /// </summary>
        /// <param name="type"> map type </param>
        public TrackData(int type)
        {
            initMembers();

            // Corners start inverted, with top-left at -89 latitude and bottom-right at +89.
            // hashCode treats a top-left latitude of -89 or less as "no bounds set".
            mTopLeft = new TrackPoint(new Coordinate("-89:00:00", "179:00:00"));
            mBottomRight = new TrackPoint(new Coordinate("89:00:00", "-179:00:00"));
            mType = type;
        }

        /// <summary>
        /// constructor for new maps
        /// </summary>
        /// <param name="track"> track </param>
        public TrackData(Track track)
        {
            initMembers();

            // Same inverted sentinel corners as the type constructor. This constructor leaves
            // mType at 0.
            mTopLeft = new TrackPoint(new Coordinate("-89:00:00", "179:00:00"));
            mBottomRight = new TrackPoint(new Coordinate("89:00:00", "-179:00:00"));
            mTrack = track;
        }

        /// <summary>
        /// Java-style hash. When real bounds are set it multiplies the four corner coordinates;
        /// otherwise it uses the first and last track points. For example, corners (48, 11) and
        /// (47, 12) give (int)(48*11*47*12) = 297792, which is then XORed with the point count.
        /// </summary>
        public override int hashCode()
        {
            TrackPoint l_topLeft = null, l_bottomRight = null;
            int l_size = mPoints.size();

            // A top-left latitude of -89 or less means the constructor sentinel is still in place,
            // so the bounds are not used.
            if (mTopLeft != null && mBottomRight != null && mTopLeft.getLatitude() > -89d)
            {
                l_topLeft = mTopLeft;
                l_bottomRight = mBottomRight;
            }
            else if (l_size > 0)
            {
                l_topLeft = (TrackPoint)mPoints.elementAt(0);
                l_bottomRight = (TrackPoint)mPoints.elementAt(l_size - 1);
            }

            int hash = 0;
            if (l_topLeft != null && l_bottomRight != null)
            {
                hash = (int)(l_topLeft.getLatitude() * l_topLeft.getLongitude() * l_bottomRight.getLatitude() * l_bottomRight.getLongitude());
            }

            // The point count is mixed in so that two tracks with the same corners but different
            // lengths usually hash differently. The value changes as points are added.
            hash = hash ^ l_size;

            return hash;
        }

        /// <summary>
        /// Routes .NET hashing to the Java-style hashCode, so the hash changes whenever mPoints
        /// grows.
        /// </summary>
        public override int GetHashCode()
        {
            return hashCode();
        }

        /// <summary>
        /// adjust on all points
        /// </summary>
        public virtual void adjustAltitude(IElevationModel model)
        {
            if (mPoints != null)
            {
                // Every list that holds coordinates gets fresh elevations, including derived lists
                // such as mSmartPoints, so that profiles and markers agree.
                model.composePathElevations(mPoints.toType<Coordinate>());
            }
            if (mWaypoints != null)
            {
                model.composePathElevations(mWaypoints.toType<Coordinate>());
            }
            if (mSegmentStartEndPoints != null)
            {
                model.composePathElevations(mSegmentStartEndPoints.toType<Coordinate>());
            }
            if (mSmartPoints != null)
            {
                model.composePathElevations(mSmartPoints.toType<Coordinate>());
            }
        }

        /// <summary>
        /// adjust from startpoint to range
        /// </summary>
        /// <param name="range"> range </param>
        public virtual void adjustStartAltitude(int range)
        {
            int l_size = mPoints.size();

            // Runs only when the point count exactly equals range. Every point then takes the
            // altitude of the last point, which flattens the start of the track.
            if (l_size == range)
            {

                TrackPoint l_tp = (TrackPoint)mPoints.lastElement();
                float l_altitude = l_tp.getAltitude();

                //walk throw the detailed points list
                for (int i = 0; i < l_size; i++)
                {
                    l_tp = (TrackPoint)mPoints.elementAt(i);
                    l_tp.setAltitude(l_altitude);
                }
            }

        }

     
        /// <summary>
        /// add point with qualification
        /// </summary>
        public virtual TrackPoint addQualifiedPoint(TrackPoint tp, bool recording)
        {
            // mTrack must be set, either by the Track constructor or by the caller. Every branch
            // below reads its statistics and settings.
            var l_trackName = mTrack.mTrackName;
            MapDescriptor l_mapDescriptor = mTrack.mMapDescriptor;

            // Start auf jeden Fall setzen
            if (mSegmentCounter == 0 && mPoints.size() == 0)
            {
                mSegmentCounter++;
                mLastEndSegment = new TrackPoint(tp, StringTable.mNavEnd, l_trackName);
                mLastStartSegment = new TrackPoint(tp, StringTable.mNavStart, l_trackName);
                mSegmentStartEndPoints.addElement(mLastStartSegment);
                mSegmentStartEndPoints.addElement(mLastEndSegment);
            }

            // Points that carry meta info are either segment separators or waypoints. They skip
            // the speed and altitude filtering.
            if (tp.mMetaInfo != null)
            {
                TrackUtil.fillPixelPos(tp, l_mapDescriptor, mPixel_pos);

                var l_size = mPoints.size();
                // A separator only splits a segment when at least two points exist and the
                // previous point was not itself a separator, so consecutive separators do not
                // create empty segments.
                if (tp.isNewSegmentSeparator() && mSegmentCounter > 0 && l_size > 1)
                {
                    TrackPoint ltp = (TrackPoint)mPoints.lastElement();
                    if (!ltp.isNewSegmentSeparator())
                    {
                        //remove last End
                        mSegmentStartEndPoints.removeLast();
                        //e für aktuell 
                        TrackPoint etp = new TrackPoint(ltp, "End(" + mSegmentCounter + ")", l_trackName);
                        mSegmentStartEndPoints.addElement(etp);

                        //neuen Start einsetzen und Segment neu einsetzen
                        mLastStartSegment = new TrackPoint(tp, "Start(" + (++mSegmentCounter) + ")", l_trackName);
                        mSegmentStartEndPoints.addElement(mLastStartSegment);

                        //neue Ends anhängen
                        mSegmentStartEndPoints.addElement(mLastEndSegment);
                    }


                    mPoints.addElement(tp);
                    if (ctp != null)
                    {
                        // The separator carries over the running track length of the previous
                        // point because no distance is accumulated for it.
                        tp.mTrackAltLength = ctp.mTrackAltLength;
                    }

                    ctp = tp;

                }
                else
                {
                    mWaypoints.addElement(tp);
                }
            }
            else if (ctp != null)
            {

                // Duplicate positions are ignored: a point equal to ctp adds nothing and returns
                // the previous ptp.
                if (tp.hasDiv(ctp))
                {
                    float distance = (float)tp.distanceWithoutAltitude(ctp);
                    float l_altitude = tp.getAltitude();
                    float l_c_altitude = ctp.getAltitude();
                    float l_delta_altitude = l_altitude - l_c_altitude;

                    // calculated gain
                    float l_alt_per_m = (float)System.MathJava.abs(l_delta_altitude / distance);

                    // Zeitdauer
                    long l_millis = tp.mTimeStamp > 0L && ctp.mTimeStamp > 0L && tp.mTimeStamp != ctp.mTimeStamp ? (tp.mTimeStamp - ctp.mTimeStamp) : 1;

                    // Geschwindigkeit
                    float speed = distance / l_millis;

                    // no wrong altitude data / not zero data
                    if (l_altitude == 0)
                    {
                        // A zero altitude is treated as a missing reading. The point is rejected
                        // with a null return only when this makes a jump of more than 100 m.
                        if (l_delta_altitude > 100f || l_delta_altitude < -100f)
                        {
                            return null;
                        }
                    }

                    // ctp moves forward even if the speed check below rejects this point. The next
                    // point's distance and speed are therefore measured from a rejected point.
                    ctp = tp;

                    // A point is accepted when the track is hand made, the speed is under
                    // mSpeedErr, or the point is untimed and less than 10 km away. Otherwise it is
                    // flagged as a speed error and is not stored.
                    if (mTrack.mHandMade || speed < mTrack.mSpeedErr || (distance < 10000f && tp.mTimeStamp <= 0L))
                    {
                        // wenn Fehler -> Entfernung zum vorhergehenden Punkt neu setzen
                        if (mHasSpeedError)
                        {
                            mHasSpeedError = false;
                            // After one or more rejected points, the length is measured from the
                            // last stored point instead of from the rejected ctp, so the skipped
                            // stretch is still counted.
                            distance = (float)tp.distanceWithoutAltitude(mPoints.lastElement());
                        }
                        // add track length
                        mTrack.mTrackStatistic.addLength(distance);

                        //mean value of altitude-change: 4 previous values + 0.3 buffer
                        var lMean = (s_mean[0] + s_mean[1] + s_mean[2] + s_mean[3]) / 4f + 0.3f;

                        // calc mean  index from 0 - 4
                        s_mean[s_mean_counter % 4] = l_alt_per_m;
                        s_mean_counter++;

                        // calculate only if delta altitude is below twice the distance
                        // parts in a track where the altitude is twice as it should be are ignored  
                        if (mTrack.mHandMade || l_delta_altitude < (distance * 2))
                        {
                            //initialize gain loss calculation
                            mTrack.mTrackStatistic.initGainLossAltitude(l_altitude);
                            if (mSimplifyPoints.size() == 0)
                            {
                                // The profile always begins with the first accepted elevation at
                                // the current track length.
                                mSimplifyPoints.addElement(new Tuple2f(mTrack.mTrackStatistic.mTrackLength, l_altitude));
                            }
                            // Gain, loss and extremes only count points after 4 slopes have been
                            // collected, with altitude above 1, a smooth recent average, and a
                            // slope under that average. Hand-made tracks bypass all of this.
                            if (mTrack.mHandMade || ((s_mean_counter > 4 &&            // at least more points 
                                                     l_altitude > 1 &&                    // altitude must be > 1
                                                     lMean < 2f &&                     // mean value for Earth surface
                                                     l_alt_per_m < lMean &&               // gain below mean
                                                     l_alt_per_m >= 0)))
                            {

                                //if there is no track info -> count altitude jitter
                                if (hasNoTrackInfo)
                                {
                                    //count difference
                                    cur_quantization_alt += l_delta_altitude;

                                    //when altitude jitter greater than 4 than track as new altitude point
                                    if (cur_quantization_alt > 4 || cur_quantization_alt < -4)
                                    {
                                        cur_quantization_alt = 0;
                                        mSimplifyPoints.addElement(new Tuple2f(mTrack.mTrackStatistic.mTrackLength, l_altitude));
                                        mTrack.mTrackStatistic.addGainLossAltitude(l_altitude);
                                    }
                                }

                                //set min and max altitude
                                if (mMinAlt < 0 || mMinAlt > l_altitude)
                                {
                                    mMinAlt = l_altitude;
                                    mTrack.mMinAltTrackPoint = tp;
                                }
                                if (mMaxAlt < l_altitude)
                                {
                                    mMaxAlt = l_altitude;
                                    mTrack.mMaxAltTrackPoint = tp;
                                }
                            }
                        }

                        // set track length on track point
                        tp.mTrackAltLength = (int)mTrack.mTrackStatistic.mTrackLength;

                        TrackUtil.fillPixelPos(tp, l_mapDescriptor, mPixel_pos);

                    
                        if (recording)
                        {
                            mPoints.addElement(tp);
                        }
                        else
                        {
                            mPoints.addElement(tp);
                            ptp = tp;
                            //wenn Punkte sehr viele neu berechnen. Punkte müssen angehängt sein
                            if (mTrack.mMinimizedAllowed && mTrack.mAllPoints > 300 && TrackUtil.minimize(mPoints))
                            {
                                mTrack.mMinimized = true;
                            }
                        }

                      

                        // set last end
                        TrackPoint ltp = (TrackPoint)mPoints.lastElement();
                        // The shared End marker follows the newest stored point. The Start marker
                        // only takes a timestamp if it had none.
                        mLastEndSegment.setCoordinatesAndTime(ltp);
                        if (mLastStartSegment.mTimeStamp == 0 && ltp.mTimeStamp != 0)
                        {
                            mLastStartSegment.mTimeStamp = ltp.mTimeStamp;
                        }
                    }
                    else
                    {
                        mHasSpeedError = true;
                    }

                }

            }
            else
            {
                // erster Punkt wird immer aufgenommen
                TrackUtil.fillPixelPos(tp, l_mapDescriptor, mPixel_pos);
                mPoints.addElement(tp);
                tp.mTrackAltLength = (int)mTrack.mTrackStatistic.mTrackLength;
                ctp = tp;
                ptp = tp;
                if (mTrack.mHandMade)
                {
                    mMinAlt = tp.getAltitude();
                    mMaxAlt = tp.getAltitude();
                    mTrack.mMinAltTrackPoint = tp;
                    mTrack.mMaxAltTrackPoint = tp;
                }
            }

            // Returns the last accepted point in import mode. In recording mode ptp is not
            // advanced past the first point.
            return ptp;
        }

        /// <summary>
        /// Must be called before feeding points to addQualifiedPoint, because it resets all
        /// segment, filter and quantization state. hasNoTrackInfo is true when the graph has at
        /// most one entry.
        /// </summary>
        public virtual void initAddQualifiedPoint(bool withWayPoints)
        {
            mSegmentCounter = 0;
            ptp = new TrackPoint();
            ctp = null;
            mPoints = new VectorNS<TrackPoint>();
            if (withWayPoints)
            {
                mWaypoints = new VectorNS<TrackPoint>();
            }
            mSegmentStartEndPoints = new VectorNS<TrackPoint>();
            mProperties = new MyHashtable();
            mNearestPoint = -1;
            hasNoTrackInfo = mTrack.mGraph.size() <= 1;
            // A large sentinel so the first qualifying altitude becomes the minimum.
            mMinAlt = 200000;
            mMaxAlt = 0;
            pre_quantization_alt = 0;
            cur_quantization_alt = 0;
            s_mean = new float[4];
            s_mean_counter = 0;
            mPoints.clear();

            //zusätzlich Graphpunkte entfernen wenn Graphdaten frisch berechnet sind
            if (hasNoTrackInfo)
            {
                // Old profile points are kept when graph data already exists. They are cleared
                // only when the profile will be rebuilt by quantization.
                mSimplifyPoints.clear();
            }
        }

        /// <summary>
        /// Reverses the order of points and maps each point's length to total minus length.
        /// Timestamps are reflected within the original first-to-last span, so a range of 100..160
        /// stays 100..160 with the order reversed. Requires at least one point.
        /// </summary>
        public virtual void mirrorPoints(VectorNS<TrackPoint> points)
        {
            int l_size = points.size();
            var l_objs = points.getAllElements();
            //track length
            int l_tl = (int)mTrack.mTrackStatistic.getTrackLength();

            //mirror time
            TrackPoint tp = (TrackPoint)l_objs[0];
            long l_minutes = tp.mTimeStamp;
            tp = (TrackPoint)l_objs[l_size - 1];
            long l_l_minutes = tp.mTimeStamp;

            // Both timestamps are read before the list is reversed. l_objs keeps references to the
            // same point objects, so the loop below is independent of order.
            points.mirror();
            for (int i = 0; i < l_size; i++)
            {
                tp = (TrackPoint)l_objs[i];
                tp.mTrackAltLength = l_tl - tp.mTrackAltLength;
                tp.mTimeStamp = l_minutes + (l_l_minutes - tp.mTimeStamp);
            }
        }


        /// <summary>
        /// Navigation instructions are inverted in direction so that they make sense on the
        /// reversed route. A failure on one POI is logged and the rest are still processed.
        /// </summary>
        public virtual void mirrorNavPoints(Track track)
        {
            var l_pc = new PoiCollection();
            track.getPois(l_pc);
            VectorNS<TrackPoi> l_vec = new VectorNS<TrackPoi>();
            foreach (Poi poi in l_pc.getPois())
            {
                if ((poi.getCategory() == valderen.mapobject.importer.OsmCategories.getInstance().GENERAL_NAVPOINT.getCategory()) && poi is TrackPoi)
                {
                    l_vec.addElement((TrackPoi)poi);
                }
            }
            foreach (TrackPoi l_tp in l_vec)
            {
                try
                {
                    l_tp.setNavCommandType(l_tp.getNavCommand().getNavCommandType().getInverted());
                    track.addOrUpdatePoi(l_tp);
                }
                catch (System.Exception e)
                {
                    pelvabex.util.Log.logErrorNoUi("mirrorNavPoint " + l_tp + " failed!", e);
                }
            }
        }

        /// <summary>
        /// Reverses profile tuples and maps x to total length minus x. For example, with length
        /// 1000, x = 250 becomes 750.
        /// </summary>
        public virtual void mirrorTuple(VectorNS points)
        {
            int l_size = points.size();
            var l_objs = points.getAllElements();
            //track length
            int l_tl = (int)mTrack.mTrackStatistic.getTrackLength();

            points.mirror();
            for (int i = 0; i < l_size; i++)
            {
                Tuple2f tp = (Tuple2f)l_objs[i];
                tp.x = l_tl - tp.x;
            }
        }

        /// <summary>
        /// Adjacent pairs are swapped in sequence, which bubbles the first marker to the end. Meta
        /// info and timestamps are swapped as well, so each position keeps its Start/End role.
        /// </summary>
        public virtual void mirrorStartEndPoints(VectorNS<TrackPoint> points)
        {
            int l_size = points.size();
            var l_objs = points.getAllElements();

            for (int i = 0; i < l_size - 1; i += 2)
            {
                TrackPoint tp1 = (TrackPoint)l_objs[i];
                TrackPoint tp2 = (TrackPoint)l_objs[i + 1];
                //meta 
                var l_mi = tp1.mMetaInfo;
                tp1.mMetaInfo = tp2.mMetaInfo;
                tp2.mMetaInfo = l_mi;
                //TimeStamp 
                var l_time = tp1.mTimeStamp;
                tp1.mTimeStamp = tp2.mTimeStamp;
                tp2.mTimeStamp = l_time;
                //write back
                l_objs[i] = tp2;
                l_objs[i + 1] = tp1;
            }
        }

        /// <summary>
        /// mirror the track reverse
        /// </summary>
        public virtual void mirror()
        {
            //mirror points
            if (mPoints != null && mPoints.size() > 1)
            {
                mirrorPoints(mPoints);
            }
            //mirror nav points
            mirrorNavPoints(mTrack);
            //mirror points
            if (mSimplifyPoints != null && mSimplifyPoints.size() > 1)
            {
                mirrorTuple(mSimplifyPoints);
            }
            //mirror points
            if (mSmartPoints != null && mSmartPoints.size() > 1)
            {
                mirrorPoints(mSmartPoints);
            }
            //mirror points
            if (mSegmentStartEndPoints != null && mSegmentStartEndPoints.size() > 1)
            {
                mirrorStartEndPoints(mSegmentStartEndPoints);
            }
        }
    }
}
