using System;
using java.lang;

namespace pelvabex.track.graph
{
  public abstract class XYAxis : ObjectJava
  {
    public string mLabel;
    public int mLabelingSize;
    public int mLabelingSizeValue;
    public int mLabelingColor;
    public int mOffset = 0;
    public XYAxisGrid mGrid = null;

    public const int RESTORE = 1;

    public const int CUR = 0;

    /// <summary>
    /// Difference from min to max.
    /// </summary>
    public double mDiv;

    /// <summary>
    /// Length of the track is length.
    /// Not for yvalues.
    /// </summary>
    public double mLength;

    public double[] mDivider;
    public double[] mMatch;

    public double minimumYRange;

    public abstract void initSize (int width, int height, int yPadding);
    public abstract void draw (javax.microedition.lcdui.Graphics g);

    private void initMembers()
    {
      mDivider = new double[2];
      mMatch = new double[2];
    }

    public XYAxis ()
    {
      initMembers();
    }

    /// <summary>
    /// new XYAxis(getMin(), getMax(), track.getLength());
    /// </summary>
    /// <param name="minimumYRange"> </param>
    public XYAxis (double min, double max, double Length, double minimumYRange)
    {
      initMembers();

      this.minimumYRange = minimumYRange;
      setRange(min, max);
      setLength(Length);
    }

    /// <summary>
    /// mDiv equals difference from min to max, because there is no
    /// negative Height for Altitude (negative depth is not wished),
    /// and because there are no a positive and negative speed
    /// 
    /// </summary>
    /// <param name="min"> </param>
    /// <param name="max"> </param>
    public virtual void setRange (double min, double max)
    {
      double d = max - min;
      // Keeps flat data from producing a zero or tiny range, which would make zero or huge
      // dividers.
      if (d < minimumYRange)
      {
        mDiv = minimumYRange;
      }
      else
      {
        mDiv = d;
      }
    }

    public virtual double getDivider()
    {
      // A divider below 1 truncates to 0 and is reported as 1.
      if ((int)mDivider[CUR] != 0)
      {
        return mDivider[CUR];
      }
      else
      {
        return 1;
      }
    }

    /// <summary>
    /// mLength equals the total distance of the track!!!
    /// instead of mDiv for yvalues
    /// </summary>
    public virtual void setLength(double Length)
    {
      mLength = Length;
    }

    public virtual double getLength()
    {
      return mLength;
    }

    public virtual int getOffset()
    {
      return mOffset;
    }

    public virtual void update (int divider)
    {
      // keep the current values for restore
      mDivider[RESTORE] = mDivider[CUR];
      mMatch[RESTORE] = mMatch[CUR];
      // Rounds the per-division value up to a 1-2-5 style step; e.g. mDiv 137 over 5 divisions
      // gives 27.4, which becomes 30.
      mDivider[CUR] = getDivider(mDiv / divider);

      // straighten!!
      //trying to adjust the divider to get an straight x-axis;
      mMatch[CUR] = (100.0 / ((divider * mDivider[CUR]))) * mDiv;

    }

    public virtual double getMatch()
    {
      return mMatch[CUR];
    }

    public virtual void restore()
    {
      mDivider[CUR] = mDivider[RESTORE];
      mMatch[CUR] = mMatch[RESTORE];

    }

    public static double getDivider(double div_val)
    {
      // Power of ten at or below the value; between 5 and 10 the step base becomes 5, so 7 rounds
      // up to 10.
      double pow = MathJava.pow(10, MathJava.floor(MathJava.log10(div_val)));
      if (pow == 1)
      {
        if (div_val > 5)
        {
          pow = 5;
        }
      }
      for (int h = 1; h <= 10; h++)
      {
        double val = pow * h;
        if (div_val < val)
        {
          return val;
        }
      }
      // Reached for zero, negative or NaN input, whose logarithm gives no usable power.
      return 1;
    }

    public override string ToString()
    {
      return "Div = " + mDiv + " " + getDivider();
    }
  }

}
