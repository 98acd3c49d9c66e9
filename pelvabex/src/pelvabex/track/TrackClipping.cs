using System;
using java.lang;
using shared.valderen.track;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.map.descriptor;

namespace pelvabex.track
{
/// This is the clipping class - the clipTrack function clips points outside
/// the given region but it adds the points which are not within the region
/// and that are directly adjacent to a point that is within the region
/// 
public class TrackClipping : java.lang.ObjectJava {
    public int mLastClipXmin;
    public int mLastClipYmin;
    public int mLastClipPointCount;
    public shared.valderen.track.Track mLastTrack;
    public pelvabex.map.descriptor.MapDescriptor mLastMapDescriptor;
    public int mClipFlags;

    private void initMembers() {
        // The sentinel -999999 makes the first clipTrack call always differ by more than
        // CLIP_BORDER, so the first call always clips.
        mLastClipXmin = -999999;
        mLastClipYmin = -999999;
        mLastClipPointCount = 0;
        mLastTrack = null;
        mLastMapDescriptor = null;
    }

    public TrackClipping() {
        initMembers();
    }

    /// Reset the current clipping. Needed when a new track is loaded.
    ///
    public virtual void Reset() {
        this.mLastClipXmin = -999999;
        this.mLastClipYmin = -999999;
        this.mLastClipPointCount = 0;
        this.mLastTrack = null;
        this.mLastMapDescriptor = null;
    }

    /// clipping a track to fit into the view-range.
    ///
    /// @param track
    /// @param xmin
    /// @param xmax
    /// @param ymin
    /// @param ymax
    /// @param result
    /// @param result_range
    ///
    public virtual void clipTrack(shared.valderen.track.Track track, int xmin, int xmax, int ymin, int ymax, shared.valderen.util.VectorNS<shared.valderen.track.TrackPoint> result, int[] result_range) {
        int trackLength = 0;

        trackLength = track == null ? 0 : track.getPointCount();

        // nothing to do
        if (track == null || trackLength == 0) {
            return;
        }

        shared.valderen.track.Track t_track = track;
        pelvabex.map.descriptor.MapDescriptor t_mapd = (pelvabex.map.descriptor.MapDescriptor) track.getMapDescriptor();

        // Clipping is redone only when the track, the map, the point count changes, or the view
        // moves more than CLIP_BORDER pixels. Smaller pans reuse the result, which was clipped
        // with that margin.
        if ( mLastTrack != t_track || mLastMapDescriptor != t_mapd
         || trackLength != mLastClipPointCount || System.MathJava.abs(xmin - mLastClipXmin) > CLIP_BORDER || System.MathJava.abs(ymin - mLastClipYmin) > CLIP_BORDER) {
            // region has changes so we need to redo the clipping
            clipTrackInternal(track, xmin - CLIP_BORDER, xmax + CLIP_BORDER, ymin - CLIP_BORDER, ymax + CLIP_BORDER, result, result_range);

            // The stored values are the unpadded view bounds, so the next pan is measured against
            // them.
            mLastClipXmin = xmin;
            mLastClipYmin = ymin;
            mLastClipPointCount = trackLength;
            mLastTrack = t_track;
            mLastMapDescriptor = t_mapd;
        } else if (track.isDynamicallyChangedTrack()) { // we just need to repaint the last point
                                                        // (and the new trackpoint) of the track,
                                                        // since we have that as a special point we
                                                        // need to add this point to the clipped
                                                        // track
            try {
                track.SEM.waitForLoadingLock(result);

                shared.valderen.track.TrackPoint nt = track.getCurrentRecTrackPoint();
                // The dynamic flag is checked again under the lock, because the state can change
                // while waiting for it.
                if (track.isDynamicallyChangedTrack() && nt != null && result.size() > 0) {
                    result.setElementAt(nt, result.size() - 1);
                }
            } catch (System.Exception ex) {
                shared.valderen.util.Log.logErrorNoUi("Adding the current point failed!", ex);
            } finally {
                // The lock is always released, even when an error was only logged.
                track.SEM.relaseLoadingLock(result);
            }
        }
    }

    /// Clip a track based on the current region, after this clipping the first
    /// and last trackpoint automatically become the clip markers. (And we set
    /// all the points that are not within the clipping range to null, which
    /// means they are free to reuse) A clip marker is a special point tagged as
    /// #CMDClip, a clipping string has two clip markers.
    ///
    /// <param name="track">, this is the track to clip</param>
    /// <param name="xmin">, this is the left boundary (in pixels)</param>
    /// <param name="xmax">, this is the right boundary (in pixels)</param>
    /// <param name="ymin">, this is the top boundary (in pixels)</param>
    /// <param name="ymax">, this is the bottom boundary (in pixels)</param>
    public static void clipTrackInternal(shared.valderen.track.Track track, int xmin, int xmax, int ymin, int ymax, shared.valderen.util.VectorNS<shared.valderen.track.TrackPoint> result, int[] result_range) {
        try {
            track.SEM.waitForLoadingLock(result); // we must block any loading during this operation

            // The result is cleared inside the lock, so a reader never sees it partly filled.
            result.removeAllElements();

            clipTrackInternal2(track, track.getSmartTrackPoints(), xmin, xmax, ymin, ymax, result, result_range);
        } finally {
            track.SEM.relaseLoadingLock(result);
        }
    }

    /// <summary>
    /// This is static state shared across all tracks and calls, used to decide whether a gap marker
    /// is needed between drawn points.
    /// </summary>
    public static int mLastTrackPointNr = 0;
    public static shared.valderen.track.TrackPoint mClipPoint = shared.valderen.track.TrackPoint.createCommandItem("#CMDClip");

    public static void clipTrackInternal2(shared.valderen.track.Track track, shared.valderen.util.VectorNS<shared.valderen.track.TrackPoint> points, int xmin, int xmax, int ymin, int ymax, shared.valderen.util.VectorNS<shared.valderen.track.TrackPoint> result, int[] result_range) {
        int firstDataPoint = -1;
        int lastDataPoint = -1;

        int noTrackPoints = points.size();

        if (noTrackPoints == 0) {
            return;
        }

        // The first point is handled as prev; the loop starts at index 1.
        shared.valderen.track.TrackPoint prev = points.elementAt(0);
        byte prev_code = region_code(prev, xmin, xmax, ymin, ymax);

        shared.valderen.track.TrackPoint last_draw_prev = null; // last point we actually added

        // Small tracks are not clipped. Under 10 points, every point is added whatever its region,
        // but a single point is added only if it lies inside the region.
        if (noTrackPoints == 1 && prev_code == 0) {
            result.addElement(prev);
        } else if (noTrackPoints < 10) {
            for (int i = 0; i < noTrackPoints; i++) {
                result.addElement(points.elementAt(i));
            }
        } else {
            for (int i = 1; i < noTrackPoints; i++) {
                shared.valderen.track.TrackPoint cur = points.elementAt(i);
                byte cur_code = region_code(cur, xmin, xmax, ymin, ymax);

                // if either cur or prev is in the clip range OR if they both aren't and the region spans
                // through the range
                if (prev_code == 0 || cur_code == 0 || (cur_code & prev_code) == 0) {
                    if (last_draw_prev != prev) { // ok so this isn't the prev we last drew
                        // When more than one point was skipped since the last drawn point, a clip
                        // marker breaks the line so no false segment is drawn over the gap.
                        if ( (i - 1) -mLastTrackPointNr > 1) {
                            result.addElement(mClipPoint);
                        }

                        result.addElement(prev);
                        mLastTrackPointNr = i - 1;
                    }

                    if (firstDataPoint < 0) {
                        firstDataPoint = i;
                    }

                    // we must draw ourselves!
                    lastDataPoint = i;

                    if (i - mLastTrackPointNr > 1) {
                        result.addElement(mClipPoint);
                    }

                    result.addElement(cur);
                    mLastTrackPointNr = i;

                    last_draw_prev = cur;
                }

                prev = cur;
                prev_code = cur_code;
            }
        }

        // add the last one
        shared.valderen.track.TrackPoint ctp = track.getCurrentRecTrackPoint();
        if (ctp != null) {
            result.addElement(ctp);
        }

        // assign the range values
        if (result_range != null) {
            // If no segment touched the view, the range spans the whole track: 0 to count-1.
            if (firstDataPoint < 0) {
                firstDataPoint = 0;
            }

            if (lastDataPoint < 0) {
                lastDataPoint = noTrackPoints - 1;
            }

            result_range[0] = firstDataPoint;
            result_range[1] = lastDataPoint;
        }
    }

    /// Empty bits
    public const byte EMPTY = 0;

    // ---------- CLIP BITS BELOW -----------

    /// Clip bits
    public const byte LEFT = 1;
    public const byte RIGHT = 2;
    public const byte BOTTOM = 4;
    public const byte TOP = 8;

    /// how far out to clip, this allows a bigger region to be used in which to
    /// prepare the clipped track
    public const int CLIP_BORDER = 15;

    /// do not clear the a background image
    public const int CLIP_FLAG_NO_CLEAR = 1;

    /// Compute the bitfields that tell us in which regions question-point is
    /// in....if we are in the region 1110 then this trackpoint is within and at
    /// the top, since the bit is 0,2,3 are set (or 00001110)
    ///
    /// BIT 0: LEFT
    /// BIT 1: RIGHT
    /// BIT 2: BOTTOM
    /// BIT 3: TOP
    ///
    /// @param p the point
    /// @param xmin the left border
    /// @param xmax the right border
    /// @param ymin the bottom border
    /// @param ymax the top border
    /// @return   a bitfield indicating where the point is
    public static byte region_code(shared.valderen.track.TrackPoint p, int xmin, int xmax, int ymin, int ymax) {
        byte code = EMPTY;

        if (p.mPixelPosX < xmin) {
            code = LEFT; // left
        } else if (p.mPixelPosX > xmax) {
            code = RIGHT; // right
        }

        if (p.mPixelPosY < ymin) {
            code = (byte) (code | BOTTOM); // bottom
        } else if (p.mPixelPosY > ymax) {
            code = (byte) (code | TOP); // top
        }

        return code;
    }

}
}
