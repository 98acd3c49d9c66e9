/*
 * Draws a track as a graph split over three canvases: one for Y labels, one for the grid, X
 * labels, series curves and a position marker, and one for the legend. All three share one
 * XYAxisGrid, which setOptions fills with speed, heart rate and altitude series according to the
 * track statistics and the chosen options. When the grid canvas sees a size change on paint, it
 * sizes the grid and its series, recomputes the totals shown beside the marker and repaints the Y
 * label canvas. Callers move the marker with setPos, and getPos maps that distance to a pixel
 * column of the grid canvas.
 */
using pelvabex.track;
using System;
using shared.valderen.track;
using shared.valderen.location;
using shared.valderen.util;
using javax.microedition.midlet;
using valderen.gui;
using pelvabex.gui;
using java.lang;
using java.util;
using javax.microedition.lcdui;

namespace pelvabex.track.graph {

  public class TrackGraphDrawer : ObjectJava
  {
    public Track mTrack;

    // 3 Views
    public Canvas mXAxisView;
    public Canvas mYAxisView;
    public Canvas mLegendView;

    public XYAxisGrid mGrid;

    public int mLength = 0;
    public string mLengthMax;
    public int mAltitude = 0;
    public string mAltitudeMax;
    public int mDuration = 0;
    public string mDurationMax;

    public int mStringW = 0;

    public float mDis = 0;
    public int mWidth = 0;
    public int mHeight = 0;

    public Boolean mShowAltInfo;
    public Boolean mShowTimeInfo;
    public Boolean mShowDistInfo;

    public SpeedGraphValueSeries mSpeedGraphValueSeries = null;
    public HeartrateGraphValueSeries mHeartrateGraphValueSeries = null;
    public AltitudeGraphValueSeries mAltitudeGraphValueSeries = null;

    public TrackGraphDrawer (Track track)
      : this(track, null)
    {
    }

    public TrackGraphDrawer(Track track, GraphOptions options)
    {
      mTrack = track;
      setOptions(options);
      createViews();
    }

    public virtual void setOptions(GraphOptions options)
    {
      // Zeroing the cached size makes the grid canvas's next paint see a size change, so it calls
      // initSize and initPos on the newly built grid, which has no size yet.
      mWidth = 0;
      mHeight = 0;
      mGrid = new XYAxisGrid();

      Track track = mTrack;

      //Speed
      if (track.mTrackStatistic.getTrackSpeed(true) > 1)
        if (options == null || options.mGraphOptionSpeed.isSelected()){
          mSpeedGraphValueSeries = new SpeedGraphValueSeries(track);
          mGrid.addYValue(mSpeedGraphValueSeries);
        }

      //HeartRate
      if (track.mTrackStatistic.getHeartrate(true) > 0)
        if (options == null || options.mGraphOptionHeartRate.isSelected()){
          mHeartrateGraphValueSeries = new HeartrateGraphValueSeries(track);
          mGrid.addYValue(mHeartrateGraphValueSeries);
        }

      //Altitude
      {
        if (options == null || options.mGraphOptionAlt.isSelected()){
          mAltitudeGraphValueSeries = new AltitudeGraphValueSeries(track);
          mGrid.addYValue(mAltitudeGraphValueSeries);
        }
      }

      // Without options the three info flags keep their current values.
      if (options != null) {
        mShowAltInfo = options.mGraphOptionAltInfo.isSelected();
        mShowTimeInfo = options.mGraphOptionTimeInfo.isSelected();
        mShowDistInfo = options.mGraphOptionDistInfo.isSelected();
      }

      // The views are still null when the constructor calls this before createViews, hence the
      // null checks in repaintAllViews.
      repaintAllViews();
    }

    public virtual void repaintAllViews()
    {
      if (mXAxisView != null)
      {
        mXAxisView.repaint();
      }
      if (mYAxisView != null)
      {
        mYAxisView.repaint();
      }
      if (mLegendView != null)
      {
        mLegendView.repaint();
      }
    }

    public virtual void setScale (double scale)
    {
      mGrid.setScale(scale);
    }

    public virtual Canvas getXAxisView()
    {
      return mXAxisView;
    }

    public virtual Canvas getYAxisView()
    {
      return mYAxisView;
    }

    public virtual Canvas getLegendView()
    {
      return mLegendView;
    }

    public virtual int getYBasePadding()
    {
      return mGrid.getYBasePadding();
    }

    public virtual int getWidthY()
    {
      // Sum of the Y label widths of all series plus a 4 dp margin; the call also assigns the
      // label sizes and default colours that the legend needs.
      return mGrid.getXLabelingSize() + MIDlet.dpToPx(4);
    }

    public virtual int getHeight()
    {
      return mHeight;
    }

    public virtual int getWidth()
    {
      return mWidth;
    }

    public virtual int getFontHeight()
    {
      return GuiMaster.FONT_SMALL.getHeight();
    }

    public virtual void setPos(Coordinate location)
    {
      if (mTrack != null && mTrack.mGraph != null)
      {
        if (location != null)
        {
          int[] lengthTime = mTrack.mTrackStatistic.getTrackLengthTime(location);
          if (lengthTime != null)
          {
            // lengthTime holds the length along the track at index 0 and the time at index 1; the
            // altitude is taken from the simplified points at that length.
            setPos(lengthTime[0], TrackStatistic.calcAltitude(mTrack.mTrackData.mSimplifyPoints, lengthTime[0]), lengthTime[1]);
          }
          else
          {
            // A distance of 0 makes getPos return 0, which hides the marker.
            setPos(0.0F);
          }
        }
        else
        {
          setPos(0.0F);
        }
      }
    }

    // create the separate views for labeling, graph and legend
    public virtual void createViews()
    {

      mYAxisView = new CanvasAnonymousInnerClassHelper(this);

      mXAxisView = new CanvasAnonymousInnerClassHelper2(this);

      mLegendView = new CanvasAnonymousInnerClassHelper3(this);
    }

    public virtual void drawPos (Graphics gra)
    {
      int x = getPos();
      // Zero means there is no position, or the position lies outside the grid's X span, so
      // nothing is drawn.
      if (x > 0)
      {
        int height = GuiMaster.FONT_SMALL.getHeight();
        int d = MIDlet.dpToPx(4);
        gra.setColor(0xff0000);

        valderen.gui.GraphicsEx.drawLine(gra, x, 0, x, gra.getHeight() - height, 2);
        gra.fillTriangle(x - d, 0, x, d, x + d, 0);

        // If the text would run past the right edge, with its width estimated as 1.5 times the
        // total-length suffix, d is negated. The triangle offset and the text then move to the
        // left of the line, and the anchor below follows the sign of d.
        if (mStringW * 1.5f + x > gra.getWidth())
        {
          d = -d;
        }

        // The whole text block needs a track length above zero; the time and altitude rows sit one
        // and two font heights below the length row.
        if (mLengthMax != null)
        {
          int textanker = d > 0 ? 5 : 6;

          if (mShowDistInfo)
            gra.drawString(getLength(mLength) + mLengthMax, x + d, 0, textanker);

          if (mShowTimeInfo)
            if (mDurationMax != null)
              gra.drawString(getDuration(mDuration, false) + mDurationMax, x + d, height, textanker);

          if (mShowAltInfo)
            if (mAltitudeMax != null)
              gra.drawString(mAltitude + mAltitudeMax, x + d, height * 2, textanker);
        }
      }
    }

    public virtual void initPos (Track track)
    {
      int trackLength = (int) track.mTrackStatistic.mTrackLength;
      int altitudeGain = (int) track.mTrackStatistic.mAltitudeGain;
      int duration = 0;
      int trackPointCount = track.getTrackPointCount();
      if (trackPointCount > 0)
      {
        // The difference between the last and first point timestamps, divided by 1000, is what
        // getDuration treats as seconds.
        duration = (int)((track.getTrackPoint(trackPointCount - 1).getTimeStamp() - track.getTrackPoint(0).getTimeStamp()) / 1000);
      }
      mLengthMax = trackLength > 0 ? " von " + getLength(trackLength) + "km" : null;
      // A duration of a minute or less gets no total, so the time row is then not drawn.
      mDurationMax = duration > 60 ? " von " + getDuration(duration, true) : null;
      mAltitudeMax = altitudeGain > 0 ? " von " + altitudeGain + "m" : null;
      if (mLengthMax != null)
      {
        mStringW = GuiMaster.FONT_SMALL.stringWidth(mLengthMax);
      }
    }

    public virtual void setPos (float dis)
    {
      mDis = dis;
    }

    public virtual int getPos()
    {
      // lw is the track length the grid covers, mXStep columns of mXDiv each; for example mXStep
      // 5, mXDiv 3000, mWidth 400 and mDis 6000 give 6000 * 400 / 15000 = 160 pixels.
      float lw = mGrid.mXStep * mGrid.mXDiv;
      if (lw > mDis && mDis > 0)
      {
        return (int)(mDis * (mWidth / lw));
      }
      return 0;
    }

    public virtual void setPos (int Length, int altitude, int duration)
    {
      // The int length converts to float here, which selects the distance overload.
      setPos(Length);
      mLength = Length;
      mDuration = duration;
      mAltitude = altitude;
    }

    public virtual string getLength(int Length)
    {
      // Integer division by 10 drops the last digit before the floating division by 100, so 12345
      // becomes "12.34".
      return StringJava.valueOf(Length / 10 / 100d);
    }

    public virtual string getDuration (int dur, bool postfix)
    {
      int duration = dur;
      // Seconds are dropped: 3725 gives "01h02", and 125 with postfix gives "02min".
      int h = duration / 3600;
      int m = (duration - h * 3600) / 60;
      StringBuffer sb = new StringBuffer();
      if (h > 0)
      {
        if (h < 10)
        {
          sb.append('0');
        }
        sb.append(StringJava.valueOf(h));
        sb.append("h");
        if (m < 10)
        {
          sb.append('0');
        }
        sb.append(StringJava.valueOf(m));
      }
      else
      {
        if (m < 10)
        {
          sb.append('0');
        }
        sb.append(StringJava.valueOf(m));
        if (postfix)
        {
          sb.append("min");
        }
      }

      return sb.ToString();
    }

    public virtual void drawBg (Canvas c, Graphics gra, int color)
    {
      gra.setColor(color);
      gra.fillRect(0, 0, c.getWidth(), c.getHeight());
    }

    public class CanvasAnonymousInnerClassHelper : Canvas
    {
     private TrackGraphDrawer outerInstance;

     public CanvasAnonymousInnerClassHelper(TrackGraphDrawer outerInstance)
     {
       this.outerInstance = outerInstance;
     }

     public override void paint(Graphics g)
     {
       outerInstance.drawBg(this, g, 0xffffff);

       if (!outerInstance.mGrid.isEmpty())
       {
         outerInstance.mGrid.drawYAxis(g);
       }
     }
    } // paint Y labels

    public class CanvasAnonymousInnerClassHelper2 : Canvas
    {
     private TrackGraphDrawer outerInstance;

     public CanvasAnonymousInnerClassHelper2(TrackGraphDrawer outerInstance)
     {
       this.outerInstance = outerInstance;
     }

     public override void paint(Graphics g)
     {
       outerInstance.drawBg(this, g, 0xffffff);

       int w = g.getWidth();
       int h = g.getHeight();
       // Layout work runs only when the canvas size differs from the cached one; the Y label
       // canvas is repainted because its labels depend on the grid height just set.
       if (w != outerInstance.mWidth || h != outerInstance.mHeight)
       {
         outerInstance.mWidth = w;
         outerInstance.mHeight = h;
         if (!outerInstance.mGrid.isEmpty())
         {
           outerInstance.mGrid.initSize(w, h);
           outerInstance.initPos(outerInstance.mTrack);
           if (outerInstance.mYAxisView != null)
           {
             outerInstance.mYAxisView.repaint();
           }
         }
       }
       if (!outerInstance.mGrid.isEmpty())
       {
         outerInstance.mGrid.drawXAxis(g);
       }
       // The marker is drawn even when the grid has no series.
       outerInstance.drawPos(g);
     }
    } // paint X labels

    public class CanvasAnonymousInnerClassHelper3 : Canvas
    {
     private TrackGraphDrawer outerInstance;

     public CanvasAnonymousInnerClassHelper3(TrackGraphDrawer outerInstance)
     {
       this.outerInstance = outerInstance;
     }

     public override void paint(Graphics g)
     {
       outerInstance.drawBg(this, g, 0xffffff);

       if (!outerInstance.mGrid.isEmpty())
       {
         outerInstance.mGrid.drawLegende(g);
       }
     }
    } // paint legend
  }
}
