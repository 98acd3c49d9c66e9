/*
 * Base class for a track series plotted on an XYAxisGrid; subclasses supply one value per smart
 * track point through getValues. The constructor takes the track length as the X length, sets the
 * Y range from zero to the largest value and sizes a buffer with an x,y pixel pair per value.
 * initSize fills that buffer and needs mGrid set and the grid's steps chosen; draw turns the
 * buffer into a two-pixel polyline in the label colour.
 */
using shared.valderen.track;
using valderen.gui;
using shared.valderen.util;

namespace pelvabex.track.graph
{
  
  public abstract class XYAxisValueSeries : XYAxis
  {
    public int[] mTrackXY;
    public Track mTrack;
    public Path mPath;

    //values
    public float[] mValues;

    public XYAxisValueSeries(Track track, string label)
    {

      setLength(track.mTrackStatistic.mTrackLength);
      mTrack = track;
      VectorNS<TrackPoint> points = mTrack.getSmartTrackPoints();
      mValues = getValues(points);
      float maxRange_ = 0f;
      for (int i_ = 0; i_ < mValues.Length; i_++)
      {
        if (maxRange_ < mValues[i_])
            maxRange_ = mValues[i_];
      }
      // The range starts at zero, not at the smallest value, so the Y axis starts at zero.
      setRange(0, maxRange_);
      mTrackXY = new int[mValues.Length * 2];

      this.mLabel = label;
    }


    public abstract float[] getValues(VectorNS<TrackPoint> points);

    /// <summary>
    /// resize grid for different resolutions
    /// </summary>
    public override void initSize(int width, int height, int yPadding)
    {
      // Pixels per value unit: height 200, divider 20 and mYStep 5 give 2, so a value of 50 lands
      // 100 pixels above the bottom, shifted down by yPadding.
      float yscala = height / (float)(getDivider() * mGrid.mYStep);
      float xscala = width / (float)(mGrid.mXStep * mGrid.mXDiv);

      VectorNS<TrackPoint> points = mTrack.getSmartTrackPoints();
      // If the point count has changed since construction, values and buffer are rebuilt so that
      // indices match the points.
      if (points.size() != mValues.Length)
      {
        mValues = getValues(points);
        mTrackXY = new int[mValues.Length * 2];
      }

      for (int j = 0, i = 0; j < mValues.Length; j++, i += 2)
      {
        float val = mValues[j];

        // nummernstuecke
        TrackPoint p = points.elementAt(j);
        if (p != null)
        {
          // X is each point's mTrackAltLength scaled by pixels per length unit, width over mXStep
          // times mXDiv.
          mTrackXY[i] = (int)(p.mTrackAltLength * xscala);
          mTrackXY[i + 1] = height - (int)(val * yscala) + yPadding;
        }

      }

    }

    public override void draw(javax.microedition.lcdui.Graphics gra)
    {

      gra.setColor(mLabelingColor);

      if (mPath == null)
      {
        mPath = new Path();
      }
      else
      {
        mPath.clean();
      }
      mPath.initTo(mTrackXY[0], mTrackXY[1]);
      for (int j = 0; j < mTrackXY.Length - 1; j = j + 2)
      {
        mPath.lineTo(mTrackXY[j], mTrackXY[j + 1]);
      }

      valderen.gui.GraphicsEx.setPenSize(gra, 2);
      mPath.setEffect(Path.EFFECT_NORMAL, gra);

      mPath.draw(gra);

      // Effect and pen size are reset so later drawing on the same Graphics is unaffected.
      mPath.setEffect(Path.EFFECT_NONE, gra);
      valderen.gui.GraphicsEx.setPenSize(gra, 1);
    }

  }
}
