/*
 * Turns a track's packed altitude profile into screen coordinates and draws it as a blue line in
 * an XY chart. The constructor passes the altitude range, the track length and an 80 unit minimum
 * altitude range to the axis base, and it sizes the coordinate array. initSize fills that array
 * from the grid scale and draw strokes it, so initSize must run before draw can show the curve.
 */
using shared.valderen.util;
using pelvabex.track;
using shared.valderen.lang;
using javax.microedition.lcdui;
using valderen.gui;

namespace pelvabex.track.graph
{
    public class AltitudeGraphValueSeries : XYAxis
    {
        public int[] mTrackXY;
        public shared.valderen.track.Track mTrack;
        public Path mPath;

        public const double minimumRangeAltitude = 80d;

        public AltitudeGraphValueSeries(shared.valderen.track.Track track) :
              base(track.mMinAltTrackPoint.getAltitude(), track.mMaxAltTrackPoint.getAltitude(), track.mTrackStatistic.mTrackLength, minimumRangeAltitude)
        {
            mTrack = track;
            mTrackXY = new int[mTrack.mGraph.size() * 2];
            mLabel = StringTable.mValueCurAltitude_Name;
            mLabelingColor = 0x0000FF;
        }
        public override void initSize(int width, int height, int yPadding)
        {

            int pointCountOfTrack = mTrack.mGraph.size();
            float minAlt = mTrack.mMinAltTrackPoint.getAltitude();

            float yFactor = height / (float)(getDivider() * mGrid.mYStep);

            float width1 = (float)width / (mGrid.mXStep * mGrid.mXDiv);

            // This is the part of minAlt above the grid line below it, in pixels. Subtracting it
            // lines the curve up with a grid that starts at mOffset. Example: minAlt 437 and
            // divider 100 give an offset of 400, and a point at 437 sits 37 units above the
            // bottom.
            float s = (int)minAlt % (int)getDivider() * yFactor;
            mOffset = (int)((int)(minAlt / getDivider()) * getDivider());

            int i = 0;
            int j = 0;

            while (i < pointCountOfTrack)
            {
                int xy = ((java.lang.Integer)mTrack.mGraph.elementAt(i)).intValue();
                // Each packed value keeps a distance in its low 18 bits, scaled by 4, and the
                // altitude in the bits above.
                mTrackXY[j] = (int)((xy & 0x3ffff) * 4 * width1);
                mTrackXY[j + 1] = height - (int)(((xy >> 18) - minAlt) * yFactor) - (int)s + yPadding;
                i++;
                j += 2;
            }
        }
        public override int getOffset()
        {
            // Zero means not yet computed, so when the rounded altitude is itself 0 it is worked
            // out again on every call.
            if (mOffset == 0)
            {
                float minAlt = mTrack.mMinAltTrackPoint.getAltitude();
                mOffset = (int)((int)(minAlt / getDivider()) * getDivider());
            }
            return mOffset;
        }

        public override void draw(javax.microedition.lcdui.Graphics g)
        {
            g.setColor(mLabelingColor);

            if (mPath == null)
            {
                mPath = new valderen.gui.Path();
            }
            else
            {
                mPath.clean();
            }
            if (mTrackXY != null && mTrackXY.Length > 0)
            {
                mPath.initTo(mTrackXY[0], mTrackXY[1]);
                // The first point is set by initTo and then repeated by the first lineTo.
                for (int i = 0; i < mTrackXY.Length - 1; i += 2)
                {
                    mPath.lineTo(mTrackXY[i], mTrackXY[i + 1]);
                }
                // Pen size and effect are reset afterwards, so later drawing on the same Graphics
                // is not affected.
                GraphicsEx.setPenSize(g, 2);
                mPath.setEffect(1, g);
                mPath.draw(g);
                mPath.setEffect(0, g);
                GraphicsEx.setPenSize(g, 1);
            }
        }
    }
}
