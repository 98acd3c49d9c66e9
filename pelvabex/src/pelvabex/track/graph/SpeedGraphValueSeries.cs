/*
 * Speed series for the track chart, labelled with the current-speed name and drawn in black;
 * TrackStatistic computes its values from the track points.
 */
using valderen.gui;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.util;
using pelvabex.track;

namespace pelvabex.track.graph
{
    public class SpeedGraphValueSeries : XYAxisValueSeries
    {

        public SpeedGraphValueSeries(shared.valderen.track.Track track) : base(track, StringTable.mValueCurSpeed_Name)
        {
            mLabelingColor = 0x000000;
        }

        public override float[] getValues(VectorNS<TrackPoint> points)
        {
            return TrackStatistic.getTrackSpeedValues(points);
        }

    }
}
