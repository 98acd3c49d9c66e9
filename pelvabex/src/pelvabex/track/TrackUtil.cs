/*
 * Static helpers for recorded tracks: .trk file naming and renaming, section header codes, the
 * altitude profile and packed elevation graph, nearest-point geometry, and thinning of freshly
 * recorded points. The profile runs in a fixed order: calcAndSimplifyPoints(track, clear) sets
 * each point's cumulative horizontal distance and collects rising (distance, altitude) pairs;
 * simplifyPoints thins and anchors them and totals gain and loss; adjustDistanceWithAltitude
 * rescales the distances and fills the graph. The static count and removeSequenz carry minimize's
 * state between calls for all tracks.
 */
using System;

using java.io;
using java.lang;
using java.util;
using javax.microedition.io;

using valderen.platform;
using valderen.mapobject;
using valderen.util;

using pelvabex.gps;
using pelvabex.gui;
using pelvabex.io;
using pelvabex.lang;
using pelvabex.location;
using pelvabex.map;
using pelvabex.util;
using pelvabex.map.descriptor;
using shared.valderen.location;
using shared.valderen.map;
using shared.valderen.track;
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.mapobject;

namespace pelvabex.track
{
    /**
     * Proposal for .trk File spec:
     * 
     * [track]
     * type= 1 \n
     * name= Big Tours \n
     * color= 0 \n
     * doc= doc/120512171_schlossberg_2.doc \n
     * lat= 48.1666 \n
     * long= 11.812 \n
     * scale := xyScale || distScale \n
     * xyScale= 300 \n
     * distScale= 500m \n
     */
    public class TrackUtil : ObjectJava
    {

        /// <summary>
        /// Joins the track directory, with a trailing slash ensured, to the "doc" property as
        /// given; no property table, no doc entry or an empty one gives null.
        /// </summary>
        public static string getFullPathDocumentUrl(Track track)
        {
            MyHashtable props = track.getProperties();
            if (props != null)
            {
                string doc = props.getString("doc");
                if (doc != null && StringEx.Length(doc) > 0)
                {
                    return StringHelper.ensureSlashAtTheEnd(track.getDirectory()) + doc;
                }
            }
            return null;
        }
        /**
         * Constructs the default track name...
         */
        public static string getDefaultTrackName()
        {
            // Every ':' in the text from date2stringReverse becomes '_', so a time part hh:mm:ss
            // reads hh_mm_ss.
            StringBuffer sb = new StringBuffer(DateHelper.date2stringReverse(new java.util.Date()));
            for (int i = 0; i < sb.Length(); i++)
            {
                int ch = sb.charAt(i);
                if (ch == ':')
                {
                    sb.setCharAt(i, '_');
                }
            }
            return sb.ToString();
        }

        /** Removes the .mirror/-path and the file extension. */
        public static string getRegularTrackName(string trackName)
        {
            if (trackName != null)
            {
                // Drops each ".mirror/" first, then cuts at the first '#' or, without one, at the
                // last '.'. Example: "t/.mirror/tour#12km34#456m#2h5.trk" becomes "t/tour".
                string name = StringEx.replace(trackName, TRACK_MIRROR + "/", "");
                int idx = StringEx.indexOf(name, "#");
                int ext = StringEx.lastIndexOf(name, ".");
                name = idx != -1 ? StringEx.substring(name, 0, idx) : StringEx.substring(name, 0, ext);
                return name;
            }
            return trackName;
        }

        public const string TRACK_MIRROR = ".mirror";

        /** Adds the mirror-dir & removes the ":dateStamp" & removes the file extension. */
        public static string getMirrorTrackName(string trackName, bool makeDir)
        {
            if (trackName != null)
            {
                // Cuts the name like getRegularTrackName, then moves the base into a .mirror
                // folder beside it: "maps/tour#3.trk" gives "maps/.mirror/tour", creating
                // "maps/.mirror" first when makeDir is set. A base that already contains
                // ".mirror", or has no '/', is returned as cut.
                int idx = StringEx.indexOf(trackName, "#");
                int ext = StringEx.lastIndexOf(trackName, ".");
                string base_name = idx != -1 ? StringEx.substring(trackName, 0, idx) : StringEx.substring(trackName, 0, ext);
                if (!StringEx.contains(base_name, TRACK_MIRROR))
                {
                    int i = StringEx.lastIndexOf(base_name, '/');
                    if (i != -1)
                    {
                        string directory = StringEx.substring(base_name, 0, i + 1);
                        if (makeDir)
                        {
                            FileIo.createDirectory(directory + TRACK_MIRROR);
                        }
                        return directory + TRACK_MIRROR + "/" + StringEx.substring(base_name, i + 1);
                    }
                }
                return base_name;
            }
            return trackName;
        }

        /// <summary>
        /// Length of minimize's current removal run and the next free slot in removeSequenz; it is
        /// static, so the run is shared by all callers.
        /// </summary>
        public static int count = 0;

        /// <summary>
        /// Only .trk names with a length above 10 m get a detail suffix. If the name already has
        /// '#', force returns at once; otherwise the old suffix is cut at its first '#' and rebuilt
        /// from current statistics. A name with neither '#' nor '.', or with no '/', is left alone.
        /// </summary>
        public static void renameTrackWithDetail(Track track, bool force)
        {
            string name = track.getName();
            if (StringEx.endsWith(name, "trk") && track.mTrackStatistic.mTrackLength > 10f)
            {
                int idx = StringEx.indexOf(name, '#');
                int dot = StringEx.lastIndexOf(name, '.');
                if (idx != -1)
                {
                    if (force)
                    {
                        return;
                    }
                }
                if (idx == -1)
                {
                    idx = dot;
                }
                if (idx == -1)
                {
                    return;
                }
                string nameWithoutDetail = StringEx.substring(name, 0, idx);

                string fileExt = StringEx.substring(name, dot);
                idx = StringEx.lastIndexOf(nameWithoutDetail, '/');
                if (idx == -1)
                {
                    return;
                }
                string fileName = StringEx.substring(nameWithoutDetail, idx + 1);
                // Example: 7500 s and 12345 m give dur 125, hour 2, min 5, len 12 and rem 34 (tens
                // of metres), so with a gain of 456 the suffix is "#12km34#456m#2h5.trk"; no part
                // is zero-padded.
                int dur = (int)track.mTrackStatistic.getTrackDurationSeconds() / 60;
                int min = dur % 60;
                int hour = dur / 60;


                int len = (int)track.mTrackStatistic.mTrackLength / 1000;
                int rem = ((int)track.mTrackStatistic.mTrackLength % 1000) / 10;

                string detail = "#" + len + "km" + rem + "#" + (int)track.mTrackStatistic.mAltitudeGain + "m#" + hour + "h" + min + fileExt;
                fileName += detail;
                try
                {
                    // FileIo.rename gets the bare new file name; the track name changes only after
                    // the rename succeeds, and a failure is swallowed.
                    FileIo.rename(name, fileName);
                    track.setName(nameWithoutDetail + detail);
                }
                catch (System.Exception)
                {
                }
            }
        }

        public static void transferPoints(Track src, Track dst)
        {
            // Reads the source points under the source track's lock, and finally releases it even
            // if dst.addTrackPoint throws. Points are appended in source order.
            src.waitForlock();
            try
            {
                VectorNS<TrackPoint> vec = src.getTrackPoints();
                Object[] points = vec.getAllElements();
                for (int i = 0, n = vec.size(); i < n; i++)
                {
                    dst.addTrackPoint((TrackPoint)points[i]);
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                src.releaseLock();
            }
        }

        /// <summary>
        /// Altitude goes in bits 18 and up, and len / 4 goes in the low 18 bits (mask 262143).
        /// Example: len 1000 and alt 500 give 500 &lt;&lt; 18 | 250, which toAlt and toLen turn
        /// back into 500 and 1000. Lengths lose their remainder mod 4 and wrap above 1048572.
        /// </summary>
        public static int toInt(float len, float alt)
        {
            return (int)alt << 18 | (262143 & (int)len / 4);
        }

        public static int toAlt(int alt_len)
        {
            return alt_len >> 18;
        }

        public static int toLen(int alt_len)
        {
            return (alt_len & 262143) * 4;
        }

        /// <summary>
        /// A track from a tour package (its name contains ".pk"); its points of interest come with the
        /// tour.
        /// </summary>
        public static bool isTour(Track track)
        {
            return track != null && track.isLicTrack();
        }

        /// <summary>
        /// Only the codes str2sectiontype yields pass, 1 for points and 2 for track; any other
        /// value throws a WmException carrying that value.
        /// </summary>
        public static void checkType(int type)
        {
            if (type == 1)
            {
                return;
            }
            if (type == 2)
            {
                return;
            }
            throw new WmException(shared.valderen.langjava.StringTable.mError_0085, "" + type);
        }

        /// <summary>
        /// "tour#3.trk" becomes "tour#4.trk" and "tour.trk" becomes "tour#1.trk". Only one or two
        /// characters between the last '#' and the last '.' count as a number, so "...#2h5.trk"
        /// comes back unchanged; a non-numeric one is logged and also returned unchanged. A
        /// renumbered name always ends in ".trk".
        /// </summary>
        public static string getTrackNameSequenzAtPeriod(string track_name)
        {
            if (track_name != null)
            {
                int open_bracket = StringEx.lastIndexOf(track_name, "#");
                int dot = StringEx.lastIndexOf(track_name, ".");
                if (open_bracket != -1 && dot != -1)
                {
                    if (dot > open_bracket && (dot - open_bracket) < 4)
                    {
                        try
                        {
                            string _sVal = StringEx.trim(StringEx.substring(track_name, open_bracket + 1, dot));
                            int rounde = (int)IntegerJava.valueOf(_sVal) + 1;

                            return StringEx.substring(track_name, 0, open_bracket) + "#" + rounde + ".trk";
                        }
                        catch (System.Exception e)
                        {
                            ExceptionEx.printStackTrace(e);
                        }
                    }
                    return track_name;
                }
                if (dot != -1)
                {
                    return StringEx.substring(track_name, 0, dot) + "#1.trk";
                }
            }
            return track_name;
        }

        /// <summary>
        /// Matches by prefix, so "[tracks]" also gives 2; a line without either prefix throws a
        /// RuntimeException naming it.
        /// </summary>
        public static int str2sectiontype(string line)
        {
            if (StringEx.startsWith(line, "[track"))
            {
                return 2;
            }
            if (StringEx.startsWith(line, "[points"))
            {
                return 1;
            }
            throw new RuntimeException(StringHelper.replaceVariables(shared.valderen.langjava.StringTable.mError_0089, new string[] { line }));
        }

        public static string sectiontype2str(int type)
        {
            switch (type)
            {
                case 2:
                    return "[track]";
                case 1:
                    return "[points]";
                default:
                    throw new IllegalArgumentException(StringHelper.replaceVariables(shared.valderen.langjava.StringTable.mError_0090, new string[] { "" + type }));
            }
        }

        /**
         * recalculates the x,y pixel position of the track point, based on the current context.
         */
        public static int[] posxy = new int[3];
        /// <summary>
        /// pixel_pos needs at least two entries for the descriptor's x and y, which are also cached
        /// on the point for isPointNearLineSegent and minimize. A null descriptor or point changes
        /// nothing.
        /// </summary>
        public static void fillPixelPos(TrackPoint tp, IMapDescriptor desc, int[] pixel_pos)
        {
            if ((desc != null) && (tp != null))
            {
                desc.toXyPoint(tp, pixel_pos);
                tp.mPixelPosX = pixel_pos[0];
                tp.mPixelPosY = pixel_pos[1];
            }
        }

        public static void fillPixelPos(Poi tp, IMapDescriptor desc, int[] pixel_pos)
        {
            if ((desc != null) && (tp != null))
            {
                desc.toXyPoint(tp.getPosition().getCoordinate(), pixel_pos);
                tp.getPosition().mPixelPosX = pixel_pos[0];
                tp.getPosition().mPixelPosY = pixel_pos[1];
            }
        }

        /// <summary>
        /// Needs at least two profile points and two track points, otherwise nothing changes. It
        /// overwrites the mTrackAltLength distances set by calcAndSimplifyPoints, so a second run
        /// rescales values that are already scaled. With hasNoTrackInfo the elevation graph is
        /// rebuilt from the new distances.
        /// </summary>
        public static void adjustDistanceWithAltitude(Track track, bool hasNoTrackInfo)
        {
            Tuple2f p = null;
            TrackPoint t = null;

            VectorNS<TrackPoint> trackPoints = track.getTrackPoints();
            VectorNS<Tuple2f> simpPoints = track.mTrackData.mSimplifyPoints;

            int dist0 = 0;
            int dist1 = 0;
            int n = trackPoints.size();
            int m = simpPoints.size();

            int graphDist = 0;

            if (m > 1 && n > 1)
            {
                Object[] trackObjects = trackPoints.getAllElements();
                Object[] simObjects = simpPoints.getAllElements();

                int k = 0;
                int lastAlt = 0;

                float sum = 0f;

                t = (TrackPoint)trackObjects[k];
                if (hasNoTrackInfo)
                {
                    // clean only once
                    if (track.mGraph != null)
                        track.mGraph.clear();
                }
                Tuple2f p0 = new Tuple2f(t.mTrackAltLength, t.getAltitude());
                for (int i = 1; i < m; i++)
                {
                    p = (Tuple2f)simObjects[i];
                    // k is never reset, so each search resumes after the last matched point and
                    // both lists are walked once, in distance order.
                    for (; k < n; k++)
                    {
                        t = (TrackPoint)trackObjects[k];
                        if ((int)p.x <= t.mTrackAltLength)
                        {
                            // The factor comes from Tuple2f.slope between the previous profile
                            // point p0 and p; the point at distance 0 uses 1. It scales the track
                            // points up to the first one that reaches p.x.
                            float a = (p.x > 0f) ? p.slope(p0) : 1f;
                            p0 = p;
                            dist1 = k;

                            t = (TrackPoint)trackObjects[dist0];
                            float oldDist = t.mTrackAltLength;
                            float diff01 = 0f;
                            for (int j = dist0; j <= dist1 && j < n; j++)
                            {
                                t = (TrackPoint)trackObjects[j];
                                // Each point moves to start + (old - start) * a, where start is
                                // the segment's unscaled first distance, and then shifts by sum,
                                // the growth of earlier segments. Example: start 100, a 1.1 and
                                // old 150 give 155; if that point ends the segment, sum grows by 5
                                // and later points move 5 further.
                                float dist = (t.mTrackAltLength - oldDist) * a;
                                float oldTemp = t.mTrackAltLength;
                                float newDist = oldDist + dist;
                                diff01 = newDist - oldTemp;
                                t.mTrackAltLength = (int)newDist;
                                t.mTrackAltLength += (int)sum;
                                int tempAlt = (int)t.getAltitude();
                                tempAlt = tempAlt < 0 ? 0 : tempAlt;
                                if (hasNoTrackInfo && t.mTrackAltLength != 0 && tempAlt > 0)
                                {
                                    // An entry is added only when the altitude, with negatives
                                    // counted as 0, differs by at least 5 from the last entry and
                                    // the distance has passed that entry, which keeps the graph
                                    // sparse.
                                    if ((MathUtil.absInt(tempAlt - lastAlt) >= 5) && graphDist < t.mTrackAltLength)
                                    {
                                        graphDist = t.mTrackAltLength;
                                        lastAlt = tempAlt;
                                        track.mGraph.addElement(new Integer(toInt(graphDist, tempAlt)));
                                    }
                                }
                                else if (t.mTrackAltLength == 0 && track.mGraph.size() == 0 && tempAlt > 0)
                                {
                                    track.mGraph.addElement(new Integer(toInt(t.mTrackAltLength, tempAlt)));
                                }
                            }
                            sum += diff01;
                            dist0 = dist1 + 1;

                            k++;
                            break;
                        }
                    }
                }

                if (t != null)
                {
                    // The last examined point holds the adjusted total, which becomes the track
                    // length and, with hasNoTrackInfo, a closing graph entry.
                    track.mTrackStatistic.mTrackLength = t.mTrackAltLength;
                    if (hasNoTrackInfo)
                    {
                        track.mGraph.addElement(new Integer(toInt(track.mTrackStatistic.mTrackLength, t.getAltitude())));
                    }
                }
            }
        }


        public static void calcAndSimplifyPoints(Track track)
        {
            simplifyPoints(track);
            adjustDistanceWithAltitude(track, true);
        }

        /// <summary>
        /// A non-empty stored profile is returned as is unless clear is set. A rebuild sums
        /// horizontal steps into mTrackLength and into each point's mTrackAltLength, and feeds
        /// rising steps into the profile before simplifying.
        /// </summary>
        public static VectorNS<Tuple2f> calcAndSimplifyPoints(Track track, bool clear)
        {
            VectorNS<Tuple2f> points = track.mTrackData.mSimplifyPoints;
            if (clear)
            {
                points.removeAllElements();
            }
            else if (points.size() > 0)
            {
                return points;
            }
            VectorNS<TrackPoint> trackPoints = track.getTrackPoints();
            int n = trackPoints.size();
            Object[] trackObjects = trackPoints.getAllElements();
            if (n > 1)
            {
                TrackPoint temp = null;
                TrackPoint p0 = trackPoints.elementAt(0);
                // Starts far above real altitudes so the first rising point sets it; min and max
                // change only on rising steps.
                float minAlt = 200000f;
                float maxAlt = 0f;
                float lastmAlt = 0f;
                float lastpAlt = 0f;
                float tempAlt = 0f;

                float sum = 0f;

                track.mTrackStatistic.mTrackLength = 0f;
                for (int i = 1; i < n; i++)
                {
                    temp = (TrackPoint)trackObjects[i];
                    tempAlt = temp.getAltitude();
                    float dAlt = tempAlt - p0.getAltitude();
                    float dDis = (float)temp.distanceWithoutAltitude(p0);
                    float metric = dDis;
                    sum += metric;
                    track.mTrackStatistic.mTrackLength += metric;
                    if (dAlt > 0f)
                    {
                        // Only climbs no steeper than 2 at a positive altitude count; a zero
                        // horizontal step makes the float slope infinite, so it fails the test.
                        float slope = dAlt / dDis;
                        if ((tempAlt > 0 && slope <= 2f && slope >= 0f))
                        {
                            // Squared rises accumulate, and a profile point is stored when they
                            // reach 16 since the last one: one climb of 4 qualifies at once, while
                            // climbs of 1 need 16 of them.
                            lastpAlt += (dAlt * dAlt);
                            if ((lastpAlt - lastmAlt) >= 16f)
                            {
                                lastmAlt = lastpAlt;
                                points.addElement(new Tuple2f(sum, tempAlt));
                            }
                        }
                        if (minAlt < 0 || minAlt > tempAlt)
                        {
                            minAlt = tempAlt;
                            track.mMinAltTrackPoint = temp;
                        }
                        if (maxAlt < tempAlt)
                        {
                            maxAlt = tempAlt;
                            track.mMaxAltTrackPoint = temp;
                        }
                    }
                    temp.mTrackAltLength = (int)sum;
                    p0 = temp;
                }

                // With two or more points, simplifying and distance adjustment follow at once;
                // otherwise the list is returned as it was found or cleared.
                calcAndSimplifyPoints(track);
            }

            return points;
        }


        public static void simplifyPoints(Track track)
        {
            simplifyPoints(track, MathUtil.absInt((int)(track.mTrackData.mMaxAlt - track.mTrackData.mMinAlt)));
        }

        /**
            * @param range the range of the altitude between min and max
            */
        public static void simplifyPoints(Track track, int range)
        {
            // On the web platform, profile, gain and loss are left as they are.
            if (!Platform.Instance.isWeb())
            {
                track.getTrackPoints();
                VectorNS<Tuple2f> simpPoints = track.mTrackData.mSimplifyPoints;

                int size = simpPoints.size();
                // Tiers by altitude range: under 125 gives 5, under 500 gives 10, over 1000 gives
                // 30, and 500 to 1000 keeps 10. Thinning runs only for more than 20 points on
                // tracks not made by hand.
                float maxE = 10;
                if (size > 1)
                {
                    // Taken before thinning, so the anchors keep the original end altitudes.
                    Tuple2f first = simpPoints.firstElement();
                    Tuple2f last = simpPoints.lastElement();
                    if (size > 20 && track.mHandMade == false)
                    {
                        if (range < 125)
                        {
                            maxE = 5;
                        }
                        else if (range < 500)
                        {
                            maxE = 10;
                        }
                        else if (range > 1000)
                        {
                            maxE = 30;
                        }

                        track.mTrackData.mSimplifyPoints = SGImplify.simplify(maxE, simpPoints);
                        simpPoints = track.mTrackData.mSimplifyPoints;
                    }
                    // Anchors the profile at distance 0 and at full length; these go into the
                    // stored list.
                    simpPoints.insertElementAt(new Tuple2f(0, first.y), 0);
                    simpPoints.addElement(new Tuple2f(track.mTrackStatistic.mTrackLength, last.y));
                    // Gain and loss are recomputed from scratch over the anchored list: drops sum
                    // into loss and rises into gain. Example: altitudes 100, 130, 120, 150 give a
                    // gain of 60 and a loss of 10.
                    track.mTrackStatistic.mAltitudeGain = 0;
                    track.mTrackStatistic.mAltitudeLoss = 0;
                    size = track.mTrackData.mSimplifyPoints.size();
                    Object[] items = track.mTrackData.mSimplifyPoints.getAllElements();

                    Tuple2f temp = simpPoints.elementAt(0);
                    float tempAlt = temp.y;
                    for (int i = 1; i < size; i++)
                    {
                        temp = (Tuple2f)items[i];
                        float dAlt = temp.y - tempAlt;
                        if (dAlt < 0)
                        {
                            track.mTrackStatistic.mAltitudeLoss += (dAlt * -1);
                        }
                        tempAlt = temp.y;
                    }

                    Tuple2f t = simpPoints.elementAt(0);
                    float lastAlt = t.y;
                    for (int i = 1; i < size; i++)
                    {
                        t = (Tuple2f)items[i];
                        float dAlt = t.y - lastAlt;
                        lastAlt = t.y;
                        if (dAlt > 0)
                        {
                            track.mTrackStatistic.mAltitudeGain += dAlt;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when the projection of (x, y) onto the line through the cached pixel positions
        /// falls strictly between t1 and t2; the distance from the line is not tested. Example: t1
        /// (0,0), t2 (10,0) and (5,100) give u 50 and xydiff 100, so the result is true.
        /// </summary>
        public static bool isPointNearLineSegent(int x, int y, TrackPoint t1, TrackPoint t2)
        {
            int x1 = t1.mPixelPosX;
            int y1 = t1.mPixelPosY;
            int x2 = t2.mPixelPosX;
            int y2 = t2.mPixelPosY;
            int xdiff = x2 - x1;
            int ydiff = y2 - y1;
            int xydiff = xdiff * xdiff + ydiff * ydiff;
            int xdiff2 = x - x1;
            int ydiff2 = y - y1;
            int u = xdiff2 * xdiff + ydiff2 * ydiff;
            return 0 < u && u < xydiff;
        }

        /// <summary>
        /// Projects pc onto the line ac–bc with t = (AP·AB)/|AB|² and returns a + t·ab; t is not
        /// limited to 0..1, so the point may lie past either end. The Coordinate is built with y
        /// first.
        /// </summary>
        public static Coordinate closestPointToSegment(Coordinate pc, Coordinate ac, Coordinate bc)
        {
            Tuple2d p = new Tuple2d(pc);
            Tuple2d a = new Tuple2d(ac);
            Tuple2d b = new Tuple2d(bc);
            Tuple2d ap = new Tuple2d();
            Tuple2d ab = new Tuple2d();
            ap.x = p.x - a.x;
            ap.y = p.y - a.y;
            ab.x = b.x - a.x;
            ab.y = b.y - a.y;
            double ab2 = ab.x * ab.x + ab.y * ab.y;
            double ap_ab = ap.x * ab.x + ap.y * ab.y;
            double t = ap_ab / ab2;
            Log.println("t" + t + ",a= " + ab2);
            return new Coordinate(a.y + ab.y * t, a.x + ab.x * t, 0);
        }

        /// <summary>
        /// Drops the second-to-last point when the newest one gives a MapUtil.ptSegDistSq value
        /// under 4 against the segment from the third-to-last point, using cached pixel positions.
        /// Needs four points, and returns true only after a removal.
        /// </summary>
        public static bool minimize(VectorNS<TrackPoint> points)
        {
            Object[] ns = points.getAllElements();
            int size = points.size() - 1;
            // removeSequenz holds 10 points, so after 10 removals in a row the run ends and this
            // call removes nothing.
            if (size < 3 || count == 10)
            {
                count = 0;
                return false;
            }
            TrackPoint t1 = (TrackPoint)ns[size - 2];
            TrackPoint t2 = (TrackPoint)ns[size - 1];
            TrackPoint t3 = (TrackPoint)ns[size];
            int rad = MapUtil.ptSegDistSq(t3.mPixelPosX, t3.mPixelPosY, t1.mPixelPosX, t1.mPixelPosY, t2.mPixelPosX, t2.mPixelPosY);
            if (rad < 4)
            {
                if (count != 0)
                {
                    // Within a run, the newest point must also stay close to the segments from t1
                    // to every point removed earlier; otherwise the run ends.
                    for (int i = 0; i < count; i++)
                    {
                        rad = MapUtil.ptSegDistSq(t3.mPixelPosX, t3.mPixelPosY, t1.mPixelPosX, t1.mPixelPosY, removeSequenz[i].mPixelPosX, removeSequenz[i].mPixelPosY);
                        if (rad >= 4)
                        {
                            count = 0;
                            return false;
                        }
                    }
                }
                // Points with meta information are never removed.
                if (t2.hasMetaInfo() == false)
                {
                    points.removeElement(t2);
                    removeSequenz[count++] = t2;
                    return true;
                }
            }
            else
            {
                count = 0;
            }
            return false;
        }

        public static TrackPoint[] removeSequenz = new TrackPoint[10];

        /// <summary>
        /// Writes the nearest vertex index to idxRet[0] if it is given, and refines onto the
        /// neighbouring segment nearer to c. Returns null when getNearestPoint finds nothing, as
        /// with fewer than two points or a null c.
        /// </summary>
        public static Coordinate getNearestPointInterpolated(Coordinate c, VectorNS<TrackPoint> points, int[] idxRet)
        {
            int idx = getNearestPoint(c, points);
            if (idx != -1)
            {
                int size = points.size();
                Object[] coords = points.getAllElements();
                if (idxRet != null)
                {
                    idxRet[0] = idx;
                }
                TrackPoint n = (TrackPoint)coords[idx];
                TrackPoint prev = null;
                TrackPoint next = null;
                if (idx - 1 >= 0)
                {
                    prev = (TrackPoint)coords[idx - 1];
                }
                if (idx + 1 < size)
                {
                    next = (TrackPoint)coords[idx + 1];
                }
                return TrackUtil.getNearestPointInterpolated(c, prev, n, next);
            }
            return null;
        }

        /// <summary>
        /// With one neighbour, that neighbour is used; with both, the segment nearer to c by
        /// normalDistLineSegement wins.
        /// </summary>
        public static Coordinate getNearestPointInterpolated(Coordinate c, Coordinate pre, Coordinate cur, Coordinate pos)
        {
            Tuple2d p = new Tuple2d(c);
            Tuple2d pp = new Tuple2d(cur);

            Tuple2d disp = null;
            if (pre == null)
            {
                disp = new Tuple2d(pos);
            }
            else if (pos == null)
            {
                disp = new Tuple2d(pre);
            }
            else
            {
                Tuple2d ppn = new Tuple2d(pre);
                Tuple2d ppp = new Tuple2d(pos);
                double dpn = p.normalDistLineSegement(ppn, pp);
                double dpp = p.normalDistLineSegement(pp, ppp);
                disp = (dpn < dpp) ? ppn : ppp;
            }

            Tuple2d v = disp.minus(pp);
            Tuple2d w = p.minus(pp);

            double c1 = v.lengthSquared();
            double c2 = v.dot(w);
            // b is clamped to 0..1 so the result stays on the segment, and a zero-length segment
            // gives cur. Example: cur (0,0), disp (10,0) and c (4,3) give b 0.4 and (4,0); c
            // (-3,1) clamps to cur.
            double b = (c1 > 0) ? (c2 / c1) : 0;
            b = MathJava.max(b, 0);
            b = MathJava.min(b, 1);

            Tuple2d pb = pp.plus(v.times(b));

            return new Coordinate(pb.y, pb.x, 0);
        }

        /// <summary>
        /// Picks the smallest non-negative calDoubleDiv; negatives are skipped and ties keep the
        /// earlier index. -1 means no point qualified, there are fewer than two points, or c is
        /// null.
        /// </summary>
        public static int getNearestPoint(Coordinate c, VectorNS<TrackPoint> points)
        {
            int np = points.size();
            double d_min = double.MaxValue;
            int n = -1;

            Object[] tps = points.getAllElements();
            if (np > 1 && c != null)
            {
                for (int i = 0; i < np; i++)
                {
                    TrackPoint test_node = (TrackPoint)tps[i];
                    double a = c.calDoubleDiv(test_node);
                    if (a >= 0 && a < d_min)
                    {
                        d_min = a;
                        n = i;
                    }
                }
            }
            return n;
        }

        /// <summary>
        /// Judges the two newest points. The value is the calMeterDiv distance divided by the
        /// time-stamp difference when both stamps are positive and the newer one is later,
        /// otherwise the plain distance. mSequenceCounter counts accepted points since the last
        /// jump, and mPs holds the previous value. Points with meta info, or a zero value, leave
        /// everything unchanged.
        /// </summary>
        public static void filterTrackPoints(TrackData data)
        {
            int size = data.mPoints.size();
            if (size > 1)
            {
                TrackPoint t0 = data.mPoints.elementAt(size - 1);
                TrackPoint t1 = data.mPoints.elementAt(size - 2);
                if (t0.hasMetaInfo() || t1.hasMetaInfo())
                {
                    return;
                }
                long tStp = (t0.mTimeStamp > 0 && t1.mTimeStamp > 0) ? (t0.mTimeStamp - t1.mTimeStamp) : 0;
                double dist = (tStp > 0) ? (t0.calMeterDiv(t1) / tStp) : (t0.calMeterDiv(t1));
                if (dist == 0d)
                {
                    return;  // sth strange
                }
                // A jump is a value above 70, or a value above 40 right after one above 70.
                if (dist > 70 || ((data.mPs > 70) && (dist > 40)))
                {
                    if (data.mSequenceCounter < 5)
                    {
                        // With fewer than 5 steady points, up to mSequenceCounter + 1 earlier
                        // points are removed. The walk goes back from size - 2 when there are over
                        // 5 points, keeping the newest, and from size - 1 otherwise. Example:
                        // counter 2 and size 10 remove 8, 7 and 6. Points with meta info stay, and
                        // mNearestPoint resets to -1 after any removal.
                        for (int i = 1; i <= (data.mSequenceCounter + 1); i++)
                        {
                            int j = size > 5 ? size - 1 - i : size - i;
                            if (j >= 0)
                            {
                                TrackPoint tp = data.mPoints.elementAt(j);
                                if (!tp.hasMetaInfo())
                                {
                                    data.mNearestPoint = -1;
                                    data.mPoints.removeElementAt(j);
                                }
                            }
                        }
                    }
                    else
                    {
                        // After 5 or more steady points the jump is accepted; storing it in mPs
                        // makes the next check use the 40 threshold.
                        data.mPs = dist; // force to go further ...
                    }
                    data.mSequenceCounter = 1;
                    return;
                }
                // A normal step becomes mPs and, as with lists of fewer than two points,
                // increments the counter.
                data.mPs = dist;
            }
            data.mSequenceCounter++;
        }
    }
}
