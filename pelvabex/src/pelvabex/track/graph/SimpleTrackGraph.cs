/*
 * Draws a compact altitude-over-distance chart for one track, with grid, axis labels and an
 * optional position marker. The constructor fixes the width and height, picks round distance and
 * altitude intervals, and turns the track into pixel coordinates relative to the chart origin;
 * draw adds mX and mY only when drawing. setPosMax and setPos store the marker position and its
 * label texts, setOffsetToPos scrolls so the marker stays in view, and draw or getImage renders
 * everything. The constructor needs at least one track point, and setPos relies on mMul being set
 * there.
 */
using valderen.gui;
using shared.valderen.microedition.lcdui;
using shared.valderen.track;
using shared.valderen.util;
using System;
using System.Drawing;
using pelvabex.gui;

namespace pelvabex.track.graph
{
    /**
     * this is a lighweight of TrackGraph
     */
    public class SimpleTrackGraph : java.lang.ObjectJava
    {
        /// <summary>
        /// mX and mY are the chart origin, mW and mH its size, and mOffset the horizontal scroll
        /// applied to the scrolling layer in draw.
        /// </summary>
        public int mX, mY, mH, mW, mOffset;
        /// <summary>
        /// Pixel pairs x, y of the curve, relative to the origin; mSize counts the entries filled.
        /// </summary>
        public int[] mTrack;
        public int mXOff, mYOff;
        public int mSize;
        public int mXDiv, mYDiv;
        public int mXStep, mYStep;
        /// <summary>
        /// mMin is the lowest altitude label, mSW the width used to place the unit and title
        /// labels, mTH the small font height, mXPos the marker x in pixels, and mStringW the width
        /// of the length suffix.
        /// </summary>
        public int mMin, mSW, mTH, mXPos, mStringW;
        public TrackPoint mStart;
        /// <summary>
        /// Pixels per distance unit, kept so that setPos maps distances the same way as the curve.
        /// </summary>
        public float mMul;
        public String mTitle;
        public int mTxtColor;
        public int mGraphColor;
        public Path mPath;
        public int mLength;
        public String mLengthMax;
        public int mAltitude;
        public String mAltitudeMax;
        public int mDuration;
        public String mDurationMax;

        private void initMembers()
        {

            // These are the minimum numbers of grid columns and rows; the constructor raises them
            // to the counts that the chosen intervals need.
            mXStep = 6;
            mYStep = 5;
            mTxtColor = 0x505050;
            mGraphColor = 0x0000FF;
        }
        public SimpleTrackGraph(Track track, int x, int y, int w, int h, int sw, String title)
        {
            initMembers();

            VectorNS<TrackPoint> trackPoints = track.getTrackPoints();

            mStart = trackPoints.elementAt(0);
            mTitle = title;
            // With no fixed width, the chart is two or three times sw wide, and tracks over 50000
            // get three. The minimum column count grows by the same factor, so the grid density
            // per sw stays about the same.
            if (sw > 0 && w == -1)
            {
                if (track.mTrackStatistic.mTrackLength > 50000)
                {
                    mW = sw * 3;
                    mXStep *= 3;
                }
                else
                {
                    mW = sw * 2;
                    mXStep *= 2;
                }
            }
            else
            {
                mW = w;
                sw = w;
            }
            mSW = sw;
            mY = y;
            mX = x;
            // A height of -1 means half of sw, which at this point is either the given sw or w.
            mH = h == -1 ? sw / 2 : h;
            // Left margin wide enough for four-digit altitude labels.
            mXOff = GuiMaster.FONT_SMALL.stringWidth("0000") + 3;
            mTH = GuiMaster.FONT_SMALL.getHeight();
            mYOff = title == null ? 0 : mTH;
            float min = track.mMinAltTrackPoint.getAltitude();
            float diff = track.mMaxAltTrackPoint.getAltitude() - min;
            // A floor of 50 keeps flat tracks from collapsing the altitude scale.
            diff = diff < 50 ? 50 : diff;

            {
                // wie wird es eingeteilt Intervalle bestimmen
                mXDiv = 0;
                // The distance interval halves from 40 km but skips 1250 and 125, jumping to 2000
                // and 200 to keep round km labels. If no interval fits, the smallest one is taken,
                // so mXDiv is never 0.
                for (int pick = 40000; pick >= 25; pick /= 2)
                {
                    if (pick == 1250) pick = 2000;
                    if (pick == 125) pick = 200;

                    // Example: length 12000 with mXStep 12 fails for picks 40000 down to 2500 and
                    // at 2000 (step 7). It then takes 1000 with step 13, so the axis shows 13
                    // columns of 1000.
                    int step = (int)(track.mTrackStatistic.mTrackLength / pick) + 1;
                    if (step >= mXStep || pick / 2 < 25)
                    {
                        mXDiv = pick;
                        mXStep = step;
                        break;
                    }
                }
            }

            float mul, height;
            // Pixels per distance unit across the drawable width; in the example above, 450 free
            // pixels over 13000 give about 0.035.
            mul = (float)(mW - mXOff) / (mXStep * mXDiv);
            mMul = mul;

            {
                // wie wird es eingeteilt Intervalle bestimmen
                mYDiv = 0;
                // Picks are tried in the order 400, 200, 100, 50, 25, 20, 10, 5, 2, 1. Because
                // diff is at least 50, pick 10 always yields a step of 5 or more, so mYDiv is
                // never below 10.
                for (int pick = 400; pick >= 1; pick /= 2)
                {
                    if (pick == 12) pick = 20;
                    int step = (int)diff / pick;
                    if (step >= mYStep)
                    {
                        mYDiv = pick;
                        // Two extra rows leave headroom. Example: diff 300 fails at 400, 200 and
                        // 100, then 50 gives step 6, so rows are 50 apart and mYStep is 8.
                        mYStep = step + 2;
                        break;
                    }
                }
            }

            // Pixels per altitude unit over the area below the title band.
            height = (float)(mH - mYOff) / (mYDiv * mYStep);

            // Both lines round the minimum altitude down to a multiple of mYDiv, so 437 with mYDiv
            // 50 becomes 400. mMin is the bottom label and min the baseline of the curve.
            mMin = (int)(min / mYDiv) * mYDiv;
            min = min - min % mYDiv;

            {
                int size = track.mGraph.size();
                int bH = mH;
                if (size > 0)
                {
                    // track vom gpx file benutzen
                    mTrack = new int[size * 2];
                    for (int i = 0, j = 0; i < size; i++, j += 2)
                    {
                        int xy = ((java.lang.Integer)track.mGraph.elementAt(i)).intValue();
                        // Same packing as the altitude series: the low 18 bits times 4 give the
                        // distance and the higher bits the altitude. x is shifted past the label
                        // margin, and y is measured up from the bottom edge mH.
                        mTrack[j] = (int)((xy & 0x3ffff) * 4 * mul) + mXOff;
                        mTrack[j + 1] = bH - (int)(((xy >> 18) - min) * height);
                        mSize += 2;
                    }
                }
                else
                {
                    // eigenen track verwenden
                    TrackPoint last = mStart;
                    size = trackPoints.size();
                    mTrack = new int[size * 2];
                    float dist = 0;
                    for (int i = 0, j = 0; i < size; i++, j += 2)
                    {
                        TrackPoint curr = trackPoints.elementAt(i);
                        // The first step measures the start point against itself, so the curve
                        // begins at distance 0 at the label margin. The parameter x is reused here
                        // only after mX has been stored.
                        dist += (float)curr.distance(last);
                        last = curr;
                        x = (int)(dist * mul) + mXOff;
                        mTrack[j] = x;
                        mTrack[j + 1] = bH - (int)((curr.getAltitude() - min) * height);
                        mSize += 2;
                    }
                }
            }
        }

        /**
         Festlegung die position in dem Graph, und die dazugehoerige Werte.
         */
        public virtual void setPosMax(Track track)
        {
            int length = (int)track.mTrackStatistic.mTrackLength;
            int alt = (int)track.mTrackStatistic.mAltitudeGain;
            int duration = 0;
            int count = track.getTrackPointCount();
            // Duration in seconds from the first to the last point, with timestamps taken as
            // milliseconds.
            if (count > 0) duration = (int)((track.getTrackPoint(count - 1).getTimeStamp() - track.getTrackPoint(0).getTimeStamp()) / 1000);

            // Each suffix is built only for a positive value, and the duration suffix only above
            // one minute. A null length suffix makes draw show a short marker label instead of the
            // value block.
            mLengthMax = length > 0 ? " von " + getLength(length) + "km" : null;
            mDurationMax = duration > 60 ? " von " + getDuration(duration, true) : null;
            mAltitudeMax = alt > 0 ? " von " + alt + "m" : null;

            if (mLengthMax != null)
            {
                // Lets draw move the labels to the left of the marker near the right edge.
                mStringW = GuiMaster.FONT_SMALL.stringWidth(mLengthMax);
            }
        }

        // in meter
        public virtual void setPos(float dis)
        {
            // A distance of 0 or one outside the axis range leaves mXPos at 0, which draw treats
            // as no marker.
            if (mXStep * mXDiv > dis && dis > 0)
            {
                mXPos = (int)(dis * mMul);
            }
            else
            {
                mXPos = 0;
            }
        }
        public virtual void setPos(int Length, int altitude, int duration)
        {
            setPos(Length);
            mLength = Length;
            mDuration = duration;
            mAltitude = altitude;
        }
        public virtual void setOffsetToPos(int w)
        {
            // Scrolls so the marker sits one third into a view of width w; for example, mXPos 600
            // and w 300 give an offset of 500. The result can be negative.
            mOffset = mXPos - w / 3;
        }

        public virtual javax.microedition.lcdui.Image getImage()
        {
            // The image has room for the title band twice, and the translate moves the chart
            // origin to the image corner.
            javax.microedition.lcdui.Image img = javax.microedition.lcdui.Image.createImage(mW, mH + mYOff * 2);
            javax.microedition.lcdui.Graphics g = img.getGraphics();
            g.translate(-mX, -mY);
            draw(g);
            return img;
        }

        public virtual int getWidth()
        {
            return mW;
        }
        public virtual int getHeight()
        {
            return mH + mYOff;
        }

        public virtual void draw(int x, int y, javax.microedition.lcdui.Graphics g)
        {
            mX = x;
            mY = y;
            draw(g);
        }
        public virtual void draw(javax.microedition.lcdui.Graphics g)
        {
            int bS = 1;

            // Pixel spacing of the altitude rows; when the chart is too low for one pixel per row,
            // nothing is drawn.
            int height = (mH - mYOff) / mYStep;
            if (height == 0)
            {
                return;
            }
            int bHeight = mY + mH;
            int width, width1;
            width = width1 = mX + mW;

            int left = mX + mXOff;
            int top = mY + mYOff;

            g.setFont(GuiMaster.FONT_SMALL);
            g.setColor(mGraphColor);
            if (mYOff > 0)
            {
                g.drawString(" m", mX + 1, mY, 5);
                // When the right edge lies beyond mSW, the unit and title are placed within mSW of
                // mX; this narrower width also limits the horizontal grid lines and the bottom
                // axis drawn later.
                if (mSW >= width)
                {
                    g.drawString("km", width, mY, 6);
                    if (mTitle != null) g.drawString(mTitle, width / 2, mY, 20);
                }
                else
                {
                    width = mSW + mX;
                    g.drawString("km", width, mY, 6);
                    if (mTitle != null) g.drawString(mTitle, width / 2, mY, 20);
                }
            }

            g.setColor(0xD0D0D0);

            // Horizontal grid lines are drawn before the scroll translate, so they stay fixed
            // while the curve scrolls.
            int lineY = top;
            for (int i = 0; i < mYStep; i++)
            {
                g.drawLine(left, lineY, width, lineY);
                lineY += height;
            }

            // The clip is recorded here and set back after the scrolled layer's labels and marker.
            int minX = g.getClipX();
            int minY = g.getClipY();
            int maxX = g.getClipWidth();
            int maxY = g.getClipHeight();
            {
                IGraphicsEx gg = null;
                javax.microedition.lcdui.Graphics gx = g;
                if (gx is IGraphicsEx) gg = gx;
                if (gg != null) gg.saveState();
            }

            // Everything until the matching translate back moves with mOffset: the vertical grid
            // lines, the curve, the distance labels and the marker.
            g.translate(-mOffset, 0);

            float ldis = 0;
            int xStep;

            xStep = (mW - mXOff) / mXStep;

            g.setColor(0xD0D0D0);
            for (int i = left; i < width1; i = i + xStep)
            {
                g.drawLine(i, top, i, bHeight);
            }

            g.setColor(mGraphColor);

            if (mPath == null)
            {
                mPath = new Path();
            }
            else
            {
                mPath.clean();
            }

            // Stored coordinates are relative, so the origin is added here; the first lineTo
            // repeats the start point.
            mPath.initTo(mTrack[0] + mX, mTrack[1] + mY);
            for (int i = 0; i < mTrack.Length - 1; i += 2)
            {
                mPath.lineTo(mTrack[i] + mX, mTrack[i + 1] + mY);
            }
            GraphicsEx.setPenSize(g, 5);
            mPath.setEffect(1, g);
            mPath.draw(g);
            mPath.setEffect(0, g);
            GraphicsEx.setPenSize(g, 1);
            g.translate(mOffset, 0);
            {
                IGraphicsEx gg = null;
                javax.microedition.lcdui.Graphics gx = g;
                if (gx is IGraphicsEx) gg = gx;
                // The state is restored and saved again at once, so the restore after the marker
                // returns to this same state.
                if (gg != null) gg.restoreState();
                {
                    IGraphicsEx gg2 = null;
                    javax.microedition.lcdui.Graphics gx2 = g;
                    if (gx2 is IGraphicsEx) gg2 = gx2;
                    if (gg2 != null) gg2.saveState();
                }
            }
            g.translate(-mOffset, 0);
            {
                // This is the number of grid columns a label needs. At 0 every line gets a label,
                // at 1 every second line, and above that only 0 and the total range. Example:
                // margin 30 and column width 20 give 1. Distances are shown divided by 1000, so
                // 2000 reads 2.
                int type = (mXOff + 4) / xStep;

                g.setColor(mTxtColor);
                switch (type)
                {
                    case 0:
                        bS = 1;
                        for (int i = left; i < width1; i += xStep * bS)
                        {
                            g.drawString("" + (ldis / 1000), i, bHeight + 3, 5);
                            ldis += mXDiv * bS;
                        }
                        break;
                    case 1:
                        bS = 2;
                        for (int i = left; i < width1; i += xStep * bS)
                        {
                            g.drawString("" + (ldis / 1000), i, bHeight + 3, 5);
                            ldis += mXDiv * bS;
                        }
                        break;
                    default:
                        g.drawString("0", left, bHeight + 3, 5);
                        g.drawString("" + ((mXDiv * mXStep) / 1000f), mX - mXOff + (xStep * mXStep), bHeight + 3, 5);
                        break;
                }

                if (mXPos > 0)
                {
                    int x = mXPos + left;
                    g.setColor(255, 0, 0);
                    GraphicsEx.drawLine(g, x, top, mXPos + left, bHeight, 2);
                    if (mLengthMax != null)
                    {
                        // Position und Wert des Tracks muss in den grafik eingeblendet werden :-)
                        int xOff = 2;
                        int aln = 1;
                        int h = GuiMaster.FONT_SMALL.getHeight();
                        // When the length text would run past the right edge, the labels switch
                        // alignment and sit to the left of the marker.
                        if (mW - x - mStringW < 0)
                        {
                            xOff = -2;
                            aln = 2;
                        }
                        // Up to four lines are stacked above the bottom edge, one font height
                        // apart: the caption, the length, the altitude gain and the duration. Each
                        // value is followed by its total.
                        g.drawString("Position", x + xOff, bHeight - h * 4, 64 | aln);
                        g.drawString(getLength(mLength) + mLengthMax, x + xOff, bHeight - h * 3, 64 | aln);
                        if (mAltitudeMax != null)
                        {
                            g.drawString(mAltitude + mAltitudeMax, x + xOff, bHeight - h * 2, 64 | aln);
                        }

                        if (mDurationMax != null)
                        {
                            g.drawString(getDuration(mDuration, false) + mDurationMax, x + xOff, bHeight - h, 64 | aln);
                        }
                    }
                    else
                    {
                        g.drawString("POS.", x + 1, bHeight - 2, 65);
                    }

                }

                g.translate(mOffset, 0);
                g.setClip(minX, minY, maxX, maxY);
                {
                    IGraphicsEx gg = null;
                    javax.microedition.lcdui.Graphics gx = g;
                    if (gx is IGraphicsEx) gg = gx;
                    if (gg != null) gg.restoreState();
                }

                bS = 1;
                // Same rule as the distance labels, by rows: 0 labels every row, 1 every second
                // row, 2 the top, middle and bottom, and more only the top and bottom. Labels
                // count down from mYDiv times mYStep plus mMin; with 50, 8 and 400 they start at
                // 800 and drop by 50.
                type = (mTH + 4) / height;
                g.setColor(mTxtColor);
                {
                    int step = mYDiv * mYStep;
                    switch (type)
                    {
                        case 1:
                            bS = 2;
                            for (int i = top; i < bHeight; i = i + height * bS)
                            {
                                g.drawString("" + (step + mMin), mX + 1, i, 5);
                                step -= mYDiv * bS;
                            }
                            break;
                        case 0:
                            for (int i = top; i < bHeight; i = i + height * bS)
                            {
                                g.drawString("" + (step + mMin), mX + 1, i, 5);
                                step -= mYDiv * bS;
                            }
                            break;
                        case 2:
                            g.drawString("" + (step / 2 + mMin), mX + 1, mY + mYOff + (mH - mYOff) / 2, 5);
                            g.drawString("" + (step + mMin), mX + 1, mY + mYOff, 5);
                            g.drawString("" + (mMin), mX + 1, bHeight, 5);
                            break;
                        default:
                            g.drawString("" + (step + mMin), mX + 1, top, 5);
                            g.drawString("" + (mMin), mX + 1, bHeight, 5);
                            break;
                    }
                }
                g.setColor(0xD0D0D0);
                // The axes are drawn last, 3 pixels wide, over the grid and the curve.
                GraphicsEx.drawLine(g, left, bHeight, width, bHeight, 3);
                GraphicsEx.drawLine(g, left, top, left, bHeight, 3);
            }
        }

        public virtual String getLength(int Length)
        {
            // Integer division drops the last digit before the division by 100, so 12345 becomes
            // 12.34.
            return java.lang.StringJava.valueOf(Length / 10 / 100d);
        }
        public virtual String getDuration(int dur, bool postfix)
        {
            // Seconds are dropped. With hours present, the result is zero-padded hours, an h and
            // the minutes, so 3725 gives 01h02. Otherwise it is two-digit minutes, so 300 gives
            // 05, with min appended when postfix is set.
            int time = dur;
            int h = time / 3600;
            int m = (time - h * 3600) / 60;
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            if (h > 0)
            {
                if (h < 10) sb.append('0');
                sb.append(java.lang.StringJava.valueOf(h));
                sb.append("h");
                if (m < 10) sb.append('0');
                sb.append(java.lang.StringJava.valueOf(m));
            }
            else
            {
                if (m < 10) sb.append('0');
                sb.append(java.lang.StringJava.valueOf(m));
                if (postfix) sb.append("min");
            }
            return sb.ToString();
        }
    }
}
