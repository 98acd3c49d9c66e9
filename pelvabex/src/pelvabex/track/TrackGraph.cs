/*
 * Draws an altitude-over-distance profile of a track with a labelled grid, an optional title and a
 * red marker for a position. The constructor picks grid spacings and scales once and turns the
 * track into pixel pairs in mTrack. setPosMax, setPos and setOffsetToPos then set the marker, its
 * label texts and the horizontal scroll offset that draw applies. The graph can be wider than the
 * visible width mSW; only the plot, grid and marker move with mOffset, while the left altitude
 * labels stay in place.
 */
using java.lang;
using javax.microedition.lcdui;
using valderen.gui;
using shared.valderen.track;
using shared.valderen.util;
using pelvabex.gui;
using Graphics = javax.microedition.lcdui.Graphics;
namespace pelvabex.track
{
    public class TrackGraph : java.lang.ObjectJava
    {
        public int mX;
        public int mY;
        public int mH;
        public int mW;
        /// <summary>
        /// Horizontal scroll in pixels, applied by translating before the grid lines, plot,
        /// distance labels and marker are drawn.
        /// </summary>
        public int mOffset;
        /// <summary>
        /// Interleaved x,y pixel coordinates relative to the graph's top-left corner; mSize counts
        /// the entries filled.
        /// </summary>
        public int[] mTrack;
        /// <summary>
        /// Left margin reserved for altitude labels: the width of four digits plus 3 pixels. The
        /// plot starts at mX + mXOff.
        /// </summary>
        public int mXOff;
        /// <summary>
        /// Height of the title line above the plot, or 0 when there is no title.
        /// </summary>
        public int mYOff;
        public int mSize;
        /// <summary>
        /// Metres per distance cell (mXDiv) and altitude metres per band (mYDiv). mXStep and mYStep
        /// start as minimum cell counts, and the constructor replaces them with the counts it
        /// chooses.
        /// </summary>
        public int mXDiv;
        public int mYDiv;
        public int mXStep;
        public int mYStep;
        /// <summary>
        /// Lowest grid altitude: the track minimum truncated to a multiple of mYDiv. It is added to
        /// every altitude label.
        /// </summary>
        public int mMin;
        /// <summary>
        /// Visible width. When it ends before the graph's right edge, "km", the title and the
        /// horizontal lines are placed within it.
        /// </summary>
        public int mSW;
        public int mTH;
        /// <summary>
        /// Marker offset in pixels from the plot's left edge; 0 means no marker is drawn.
        /// </summary>
        public int mXPos;
        public int mStringW;
        public shared.valderen.track.TrackPoint mStart;
        /// <summary>
        /// Pixels per metre along the x axis, kept so setPos can place the marker with the same
        /// scale.
        /// </summary>
        public float mMul;
        public string mTitle;
        public int mTxtColor;
        public int mGraphColor;

        /// <summary>
        /// Created on the first draw, then cleaned and rebuilt on each later draw.
        /// </summary>
        public Path mPath;
        public int mLength;
        /// <summary>
        /// The "max" strings are suffixes for the marker labels, built by setPosMax; null hides the
        /// matching label.
        /// </summary>
        public string mLengthMax;
        public int mAltitude;
        public string mAltitudeMax;
        public int mDuration;
        public string mDurationMax;

        private void initMembers()
        {
            this.mXStep = 6;
            this.mYStep = 5;
            this.mTxtColor = 5263440;
            this.mGraphColor = 255;
        }

        /// <summary>
        /// With w == -1 and sw &gt; 0, the graph is two screens wide, or three for tracks longer
        /// than 50000 m, and the minimum cell count grows to match. Otherwise sw is overwritten
        /// with w. h == -1 makes the height half of sw.
        /// </summary>
        public TrackGraph(shared.valderen.track.Track track, int x, int y, int w, int h, int sw, string title)
            : base()
        {
            this.initMembers();
            shared.valderen.util.VectorNS<shared.valderen.track.TrackPoint> tp = track.getTrackPoints();
            this.mStart = tp.elementAt(0);
            this.mTitle = title;
            if (((sw > 0) && (w == -1)))
            {
                if (track.mTrackStatistic.mTrackLength > 50000)
                {
                    this.mW = (sw * 3);
                    this.mXStep *= 3;
                }
                else
                {
                    this.mW = (sw * 2);
                    this.mXStep *= 2;
                }
            }
            else
            {
                this.mW = w;
                sw = w;
            }
            this.mSW = sw;
            this.mY = y;
            this.mX = x;
            this.mH = ((h == -1) ? (sw / 2) : h);
            this.mXOff = (pelvabex.gui.GuiMaster.FONT_SMALL.stringWidth("0000") + 3);
            this.mTH = pelvabex.gui.GuiMaster.FONT_SMALL.getHeight();
            this.mYOff = ((title == null) ? 0 : this.mTH);
            float minalt = track.mMinAltTrackPoint.getAltitude();
            float maxalt = track.mMaxAltTrackPoint.getAltitude() - minalt;
            // The altitude span is forced to at least 50, so the band loop below always finds a
            // band height, at the latest 10 (50 / 10 = 5 bands).
            maxalt = ((maxalt < 50) ? 50 : maxalt);
            this.mXDiv = 0;
            // Tries spacings 40000, 20000, 10000, 5000, 2500, 2000, 1000, 500, 250, 200, 100, 50
            // and 25; the jumps at 1250 and 125 substitute rounder values. It takes the first
            // spacing giving at least mXStep cells. Example: 7000 m with a minimum of 12 gives 8
            // cells at 1000 and 15 at 500, so mXDiv = 500 and mXStep = 15, covering 7500 m.
            for (int i = 40000; i >= 25; i /= 2)
            {
                if (i == 1250)
                {
                    i = 2000;
                }
                if (i == 125)
                {
                    i = 200;
                }
                int s = (int)(track.mTrackStatistic.mTrackLength / i) + 1;
                if ((s >= this.mXStep) || ((i / 2) < 25))
                {
                    this.mXDiv = i;
                    this.mXStep = s;
                    break;
                }
            }
            // If no spacing gives enough cells, the smallest spacing is taken, so mXDiv is never 0.
            float ascale = ((float)(this.mW - this.mXOff)) / (this.mXStep * this.mXDiv);
            this.mMul = ascale;
            this.mYDiv = 0;
            // Tries band heights 400, 200, 100, 50, 25, 20, 10, 5, 2 and 1, and keeps the first
            // giving at least five bands, then adds two spare bands. A 300 m span gives 6 bands of
            // 50, so mYDiv = 50 and mYStep = 8.
            for (int i = 400; i >= 1; i /= 2)
            {
                if (i == 12)
                {
                    i = 20;
                }
                int s = ((int)maxalt) / i;
                if (s >= this.mYStep)
                {
                    this.mYDiv = i;
                    this.mYStep = (s + 2);
                    break;
                }
            }
            float yscale = ((float)(this.mH - this.mYOff)) / (this.mYDiv * this.mYStep);
            // The label base and the plotting base are both the minimum altitude truncated to a
            // multiple of mYDiv, so 437 with bands of 50 becomes 400.
            this.mMin = (((int)(minalt / this.mYDiv)) * this.mYDiv);
            minalt -= minalt % this.mYDiv;
            int si = track.mGraph.size();
            int oy = this.mH;
            // A precomputed mGraph is used when present. Each int keeps a distance in its low 18
            // bits, multiplied by 4 before ascale, and the altitude in the bits above. y is
            // measured upward from the bottom edge mH.
            if (si > 0)
            {
                this.mTrack = (new int[(si * 2)]);
                int j = 0;
                for (int i = 0; i < si; i++)
                {
                    int v = ((java.lang.Integer)(track.mGraph.elementAt(i))).intValue();
                    this.mTrack[j] = ((int)((((v & 262143)) * 4 * ascale)) + this.mXOff);
                    this.mTrack[(j + 1)] = oy - (((int)((((v >> 18)) - minalt) * yscale)));
                    this.mSize += 2;
                    j += 2;
                }
            }
            else
            {
                // Without mGraph, distance is summed point to point, starting from the first point
                // itself, so that point lies at distance 0.
                shared.valderen.track.TrackPoint oldp = this.mStart;
                si = tp.size();
                this.mTrack = (new int[(si * 2)]);
                float d = 0;
                int j = 0;
                for (int i = 0; i < si; i++)
                {
                    shared.valderen.track.TrackPoint newp = tp.elementAt(i);
                    d += (float)(newp.distance(oldp));
                    oldp = newp;
                    x = ((int)(d * ascale)) + this.mXOff;
                    this.mTrack[j] = x;
                    this.mTrack[(j + 1)] = oy - (((int)((newp.getAltitude() - minalt) * yscale)));
                    this.mSize += 2;
                    j += 2;
                }
            }
        }

        /// <summary>
        /// Builds the " von ..." suffixes shown after the marker values. Length in km is shown when
        /// above 0, and altitude gain in m when above 0. Duration is the first-to-last timestamp
        /// difference divided by 1000 and is shown only above 60. mStringW keeps the length suffix
        /// width for label placement in draw.
        /// </summary>
        public virtual void setPosMax(shared.valderen.track.Track track)
        {
            int l = ((int)track.mTrackStatistic.mTrackLength);
            int a = ((int)track.mTrackStatistic.mAltitudeGain);
            int d = 0;
            int ps = track.getTrackPointCount();
            if (ps > 0)
            {
                d = ((int)((track.getTrackPoint((ps - 1)).getTimeStamp() - track.getTrackPoint(0).getTimeStamp()) / 1000));
            }
            this.mLengthMax = (((l > 0) ? (" von " + this.getLength(l) + "km") : null));
            this.mDurationMax = (((d > 60) ? (" von " + this.getDuration(d, true)) : null));
            this.mAltitudeMax = (((a > 0) ? (" von " + a + "m") : null));
            if (this.mLengthMax != null)
            {
                this.mStringW = pelvabex.gui.GuiMaster.FONT_SMALL.stringWidth(this.mLengthMax);
            }
        }

        /// <summary>
        /// Converts a distance to a marker offset with mMul. A distance not above 0, or at or
        /// beyond the grid span mXStep × mXDiv, gives 0, which hides the marker.
        /// </summary>
        public virtual void setPos(float dis)
        {
            if (((this.mXStep * this.mXDiv) > dis) && dis > 0)
            {
                this.mXPos = ((int)(dis * this.mMul));
            }
            else
            {
                this.mXPos = 0;
            }
        }

        /// <summary>
        /// The int length goes through the float overload to place the marker; all three values are
        /// kept for the marker labels.
        /// </summary>
        public virtual void setPos(int Length, int altitude, int duration)
        {
            this.setPos(Length);
            this.mLength = Length;
            this.mDuration = duration;
            this.mAltitude = altitude;
        }

        /// <summary>
        /// Scrolls so the marker sits one third of the way into a view of width w; mXPos 600 and w
        /// 240 give mOffset 520.
        /// </summary>
        public virtual void setOffsetToPos(int w)
        {
            this.mOffset = this.mXPos - w / 3;
        }

        /// <summary>
        /// The image is one mYOff taller than getHeight. Translating by -mX, -mY puts the graph's
        /// corner at the image origin.
        /// </summary>
        public virtual Image getImage()
        {
            Image image = Image.createImage(this.mW, this.mH + (this.mYOff * 2));
            Graphics g = image.getGraphics();
            g.translate(-this.mX, -this.mY);
            this.draw(g);
            return (image);
        }

        public virtual int getWidth()
        {
            return (this.mW);
        }

        public virtual int getHeight()
        {
            return (this.mH + this.mYOff);
        }

        public virtual void draw(int x, int y, Graphics g)
        {
            this.mX = x;
            this.mY = y;
            this.draw(g);
        }

        public virtual void draw(Graphics g)
        {
            int da = 1;

            // Pixel height of one altitude band; if the plot is too short for one pixel per band,
            // nothing is drawn.
            int yStep = ((this.mH - this.mYOff)) / this.mYStep;
            if (yStep == 0)
            {
                return;
            }
            int by = (this.mY + this.mH);
            int bx = (this.mX + this.mW);
            int rb = bx;
            int cx = (this.mX + this.mXOff);
            int ry = (this.mY + this.mYOff);
            g.setFont(pelvabex.gui.GuiMaster.FONT_SMALL);
            g.setColor(this.mGraphColor);
            // Units and title go in the title line. When the graph is wider than the visible
            // width, "km" and the title are placed against mSW instead of the graph's right edge,
            // and rb also limits the horizontal grid lines.
            if (this.mYOff > 0)
            {
                g.drawString(" m", this.mX + 1, this.mY, 5);
                if (this.mSW >= bx)
                {
                    g.drawString("km", bx, this.mY, 6);
                    if (this.mTitle != null)
                    {
                        g.drawString(this.mTitle, bx / 2, this.mY, 20);
                    }
                }
                else
                {
                    rb = this.mSW + this.mX;
                    g.drawString("km", rb, this.mY, 6);
                    if (this.mTitle != null)
                    {
                        g.drawString(this.mTitle, (rb) / 2, this.mY, 20);
                    }
                }
            }
            g.setColor(13684944);//0xd3d3d0);
            int ly = ry;
            for (int i = 0; i < this.mYStep; i++)
            {
                g.drawLine(cx, ly, rb, ly);
                ly += yStep;
            }
            // Clip and, where the graphics supports it, the extended state are saved here and
            // restored after the scrolled drawing.
            int oldx = g.getClipX();
            int oldy = g.getClipY();
            int oldw = g.getClipWidth();
            int oldh = g.getClipHeight();
            Graphics gr = g;
            shared.valderen.microedition.lcdui.IGraphicsEx grex = null;
            if (gr is shared.valderen.microedition.lcdui.IGraphicsEx)
            {
                grex = gr;
            }
            if (grex != null)
            {
                grex.saveState();
            }
            // Everything up to the matching translate back is shifted left by mOffset, so only
            // this part scrolls.
            g.translate(-this.mOffset, 0);

            float count = 0;
            // Pixel width of one distance cell; vertical grid lines are drawn at each cell
            // boundary starting at the plot's left edge.
            int xStep = (this.mW - this.mXOff) / this.mXStep;
            g.setColor(13684944);//0xd3d3d0);
            for (int i = cx; i < bx; i += xStep)
            {
                g.drawLine(i, this.mY + this.mYOff, i, by);
            }

            g.setColor(this.mGraphColor);
            if (mPath == null)
            {
                mPath = new Path();
            }
            else
            {
                mPath.clean();
            }
            // The path starts at the first pair, and lineTo then visits every pair, the first
            // included, offset by the graph origin.
            mPath.initTo(this.mTrack[0] + this.mX, this.mTrack[1] + this.mY);
            for (int x = 0; x < this.mTrack.Length - 1; x += 2)
            {
                mPath.lineTo(this.mTrack[x] + this.mX, this.mTrack[x + 1] + this.mY);
            }
            // The profile is drawn with a 5-pixel pen and effect 1; both are reset afterwards, so
            // later lines use a 1-pixel pen.
            GraphicsEx.setPenSize(g, 5);
            
            mPath.setEffect(1, g);
            mPath.draw(g);
            mPath.setEffect(0, g);
            
            GraphicsEx.setPenSize(g, 1);
            // The state is restored and saved again between plot and labels, while the scroll is
            // taken off and put back so the distance labels and marker still scroll.
            g.translate(this.mOffset, 0);
            if (grex != null)
            {
                grex.restoreState();
                grex.saveState();
            }
            g.translate(-this.mOffset, 0);
            // Number of cells one distance label needs: 0 labels every line, 1 labels every second
            // line, and more labels only the start and the total. With mXOff 30 and xStep 20, (30
            // + 4) / 20 = 1; for mXDiv 500 that gives labels 0, 1, 2 and so on in km.
            int ydiv = (this.mXOff + 4) / xStep;
            g.setColor(this.mTxtColor);
            // x
            da = 1;
            if (ydiv == 0)
            {
                int i = cx;
                while (i < bx)
                {
                    g.drawString((count / 1000).ToString(), i, by + 3, 5);
                    count += ((this.mXDiv * da));
                    i += ((xStep * da));
                }
            }
            else if (ydiv == 1)
            {
                da = 2;
                for (int i = cx; i < bx; i += (xStep * 2))
                {
                    g.drawString((count / 1000).ToString(), i, by + 3, 5);
                    count += ((this.mXDiv * da));
                }
            }
            else
            {
                g.drawString("0", cx, by + 3, 5);
                g.drawString((this.mXDiv * this.mXStep / 1000f).ToString(), this.mX - this.mXOff + xStep * this.mXStep, by + 3, 5);
            }
            // The marker is a 2-pixel red line at mXPos from the plot's left edge. With
            // setPosMax's suffixes it gets up to four stacked label lines ending one font height
            // above the bottom; otherwise it gets just "POS.".
            if (this.mXPos > 0)
            {
                int poxx = this.mXPos + cx;
                g.setColor(0xff0000);
                GraphicsEx.drawLine(g, poxx, ry, this.mXPos + cx, by, 2);
                if (this.mLengthMax != null)
                {
                    int j = 2;
                    int align = 1;
                    int fh = pelvabex.gui.GuiMaster.FONT_SMALL.getHeight();
                    // When the length text would run past the graph width from the marker, the
                    // labels move to the line's other side with the other alignment.
                    if ((this.mW - poxx - this.mStringW < 0))
                    {
                        j = -2;
                        align = 2;
                    }
                    g.drawString("Position", poxx + j, by - fh * 4, 64 | align);
                    g.drawString(this.getLength(this.mLength) + this.mLengthMax, poxx + j, by - fh * 3, 64 | align);
                    if (this.mAltitudeMax != null)
                    {
                        g.drawString(((this.mAltitude + this.mAltitudeMax)), poxx + j, by - fh * 2, 64 | align);
                    }
                    if (this.mDurationMax != null)
                    {
                        g.drawString(((this.getDuration(this.mDuration, false) + this.mDurationMax)), poxx + j, by - fh, 64 | align);
                    }
                }
                else
                {
                    g.drawString("POS.", poxx + 1, by - 2, 65);
                }
            }
            g.translate(this.mOffset, 0);
            g.setClip(oldx, oldy, oldw, oldh);
            if (grex != null)
            {
                grex.restoreState();
            }
            // Colour -1 fills the left label column after the scrolled drawing. This covers plot
            // and grid parts shifted into it before the fixed altitude labels are drawn.
            g.setColor(-1);
            g.fillRect(0, ry, cx, by);
            // draw alt
            da = 1;
            // Number of bands one altitude label needs, treated like the distance labels, with 2
            // meaning top, middle and bottom only. Labels count down from mYDiv × mYStep + mMin;
            // bands of 50, 8 bands and mMin 400 read 800, 750 and so on.
            int heightFnt = (this.mTH + 4) / yStep;
            g.setColor(this.mTxtColor);
            int i2 = this.mYDiv * this.mYStep;
            switch (heightFnt)
            {
                case 1:
                    {
                        da = 2;
                        for (int i = ry; i < by; i += (yStep * 2))
                        {
                            g.drawString((i2 + this.mMin).ToString(), this.mX + 1, i, 5);
                            i2 -= ((this.mYDiv * da));
                        }
                        break;
                    }
                case 0:
                    {
                        for (int i = ry; i < by; i += (yStep * 1))
                        {
                            g.drawString((i2 + this.mMin).ToString(), this.mX + 1, i, 5);
                            i2 -= ((this.mYDiv * da));
                        }
                        break;
                    }
                case 2:
                    {
                        g.drawString((i2 / 2 + this.mMin).ToString(), this.mX + 1, this.mY + this.mYOff + (this.mH - this.mYOff) / 2, 5);
                        g.drawString((i2 + this.mMin).ToString(), this.mX + 1, this.mY + this.mYOff, 5);
                        g.drawString(this.mMin.ToString(), this.mX + 1, by, 5);
                        break;
                    }
                default:
                    {
                        g.drawString((i2 + this.mMin).ToString(), this.mX + 1, ry, 5);
                        g.drawString(this.mMin.ToString(), this.mX + 1, by, 5);
                        break;
                    }
            }
            g.setColor(13684944);//0xd3d3d0);
            // The axes are drawn last, 3 pixels wide, over the grid and the filled label column.
            GraphicsEx.drawLine(g, cx, by, rb, by, 3);
            GraphicsEx.drawLine(g, cx, this.mY + this.mYOff, cx, by, 3);
        }

        /// <summary>
        /// Converts metres to km with two decimals, dropping the last digit first: 12345 gives 1234
        /// / 100 = 12.34.
        /// </summary>
        public virtual string getLength(int Length)
        {
            return (java.lang.StringJava.valueOf(Length / 10 / 100d));
        }

        /// <summary>
        /// Formats seconds as hours and minutes with leading zeros, dropping seconds: 3725 gives
        /// "01h02". Below one hour only minutes are shown, so 150 gives "02", or "02min" with
        /// postfix. The variable s holds minutes.
        /// </summary>
        public virtual string getDuration(int dur, bool postfix)
        {
            int d = dur;
            int h = (d / 3600);
            int s = (((d - h * 3600)) / 60);
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            if (h > 0)
            {
                if (h < 10)
                {
                    sb.append('0');
                }
                sb.append(java.lang.StringJava.valueOf(h));
                sb.append("h");
                if (s < 10)
                {
                    sb.append('0');
                }
                sb.append(java.lang.StringJava.valueOf(s));
            }
            else
            {
                if (s < 10)
                {
                    sb.append('0');
                }
                sb.append(java.lang.StringJava.valueOf(s));
                if (postfix)
                {
                    sb.append("min");
                }
            }
            return (sb.ToString());
        }
    }

}
