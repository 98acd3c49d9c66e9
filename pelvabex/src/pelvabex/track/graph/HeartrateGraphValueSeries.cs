/*
 * Heart-rate series for the track chart: the base class gets the label, the line is red, and the
 * values come from TrackStatistic for the given points.
 */
using shared.valderen.util;
using pelvabex.track;
using shared.valderen.lang;
using javax.microedition.lcdui;
using shared.valderen.track;

namespace pelvabex.track.graph
{
    public class HeartrateGraphValueSeries : XYAxisValueSeries
    {

        public HeartrateGraphValueSeries(shared.valderen.track.Track track) : base(track, StringTable.mValueCurHeartRate_Name)
        {
            mLabelingColor = 0xFF0000;
        }

        public override float[] getValues(VectorNS<TrackPoint> points)
        {
            return TrackStatistic.getTrackHeartrateValues(points);
        }

    }
}
