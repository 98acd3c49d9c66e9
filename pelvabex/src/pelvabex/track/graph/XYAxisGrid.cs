/*
 * Lays out and draws the shared grid for one or more value series plotted against track length.
 * For X it picks a column count between startDivX and endDivX and a rounded length per column so
 * the columns just cover the track length. For Y it picks a row count from START_DIV to END_DIV so
 * the series' ranges fill the rows well. Adding or removing a series reruns the Y choice, initSize
 * passes the pixel size to every series, and the draw methods paint grid lines, labels, curves and
 * legend from mH, mW, mXStep, mXDiv and mYStep.
 */
using pelvabex.gui;
using shared.valderen.lang;
using java.lang;
using java.util;
using javax.microedition.lcdui;

namespace pelvabex.track.graph {
  public class XYAxisGrid : ObjectJava
  {
    public const int Y_LABEL_DISTANCE = 6;
    public int mH;
    public int mW;

    public int mXDiv;

    public int mXStep;
    public int mYStep;

    public int startDivX;
    public int endDivX;

    public const int START_DIV = 4;
    public const int END_DIV = 7;

    public ArrayList<XYAxis> mXYAxisList;

    private void initMembers ()
    {
      mXYAxisList = new ArrayList<XYAxis>();
    }

    public XYAxisGrid ()
    {
      initMembers();
      // Both startDivX and endDivX start at 0, so scale 1 rounds to 1, differs, and sets the
      // column range to 4 up to 7.
      setScale(1);
    }

    public virtual void addYValue (XYAxis val)
    {
      if (val != null)
      {
        // The X layout follows the length of the most recently added series.
        setXValue(val.getLength());
        mXYAxisList.add(val);
        updateValues();
        // The series gets its grid reference only after the Y layout; initSize later reads the
        // steps through it.
        val.mGrid = this;
      }
    }

    public virtual void removeYValue (XYAxis val)
    {
      if (val != null)
      {
        mXYAxisList.remove(val);
        updateValues();
      }
    }

    public virtual bool containsYValue (XYAxis val)
    {
      return mXYAxisList.contains(val);
    }

    public virtual bool isEmpty()
    {
      return mXYAxisList.isEmpty();
    }

    public virtual int getYBasePadding()
    {
      // Grid height minus one row.
      return mH - mH / mYStep;
    }

    public virtual void drawXAxis (Graphics g)
    {
      if (mYStep == 0 || mXStep == 0)
      {
        return;
      }

      g.getWidth();

      int div_y_base = (mH / mYStep);
      // Integer division truncates, so with mW 403 and mXStep 5 the step is 80 and columns start
      // at 0 through 400, six in all.
      int div_x_step = (mW / mXStep);
      if (div_y_base == 0 || div_x_step == 0)
      {
        // prevent any divide by zero
        return;
      }

      int b = 0; // x left for x-axis labels
      int yStart = 0; // where to start the vertical labels
      int yEnd = mH; // where the vertical labels should end, not at the bottom, because there might be 2 X-Axis (speed+ altitude)
      int xRight = b + mW;
      float labcur_x = 0;

      int height = GuiMaster.FONT_SMALL.getHeight();
      g.setFont(GuiMaster.FONT_SMALL);
      int labelingOffsetColor = 0xc0c0c0;
      g.setColor(labelingOffsetColor);

      // horiz
      for (int cury = yEnd; cury >= yStart; cury -= div_y_base)
      {
        // Grid lines sit one font height lower, leaving a band at the top, and the bottom line is
        // drawn thicker.
        int y = cury + height;
        g.drawLine(b, y, xRight, y);
        if (cury == yEnd)
        {
          // apex
          valderen.gui.GraphicsEx.drawLine(g, b, y, xRight, y, 3);
        }
        else
        {
          // normal
          valderen.gui.GraphicsEx.drawLine(g, b, y, xRight, y, 1);
        }
      }

      // vertics
      for (int curx = b; curx < xRight; curx += div_x_step)
      {
        valderen.gui.GraphicsEx.drawLine(g, curx, yStart + height, curx, yEnd + height, 1);
      }

      // %-output for current x-axis
      for (int curx = b; curx < xRight; curx += div_x_step)
      {
        // Each column label is the running length divided by 1000, and the kilometre abbreviation
        // follows at the right edge.
        g.drawString("" + (labcur_x / 1000f), curx, yEnd + height + 3, 5);

        // increment the labeling
        labcur_x += mXDiv;
      }
      g.drawString(StringTable.mKilometerShort, xRight, yEnd + height + 3, 6);

      foreach (XYAxis x in mXYAxisList)
      {
        x.draw(g);
      }
    }

    public virtual void drawYAxis (Graphics gra)
    {
      gra.setFont(GuiMaster.FONT_SMALL);

      if (mYStep == 0)
      {
        return;
      }
      int div_y_base = mH / mYStep;
      if (div_y_base == 0)
      {
        return;
      }
      int yStart = 0; // where to start the vertical labels
      int yEnd = mH; // where the vertical labels should end, not at the bottom, because there might be 2 X-Axis (speed+ altitude)

      int xLeft = 4; // x left for x-axis labels

      int toCenterVertical = (GuiMaster.FONT_SMALL.getHeight() / 2) - GuiMaster.FONT_SMALL.getHeight();

      foreach (XYAxis val in mXYAxisList)
      {
        int div_class_y = getYDiv(val);

        // Labels start at divider times row count plus offset and fall by the divider per row:
        // divider 20 and mYStep 5 give 100, 80, 60, 40, 20. Each series gets its own label column
        // to the right of the previous one.
        int labcur_y = (div_class_y * mYStep) + val.getOffset();
        gra.setColor(val.mLabelingColor);
        for (int cury = yStart; cury < yEnd; cury += div_y_base)
        {
          gra.drawString("" + labcur_y, xLeft, cury - toCenterVertical, 5);
          labcur_y -= div_class_y;
        }

        xLeft = xLeft + val.mLabelingSizeValue + Y_LABEL_DISTANCE;
      }
    }

    public virtual void drawLegende (Graphics g)
    {
      int xleft = 4;
      g.setFont(GuiMaster.FONT_SMALL);
      foreach (XYAxis val in mXYAxisList)
      {
        g.setColor(val.mLabelingColor);
        g.drawString(val.mLabel, xleft, 0, 5);
        // mLabelingSize is set by getXLabelingSize, so that must have run for the legend to be
        // spaced by label width.
        xleft = xleft + val.mLabelingSize + 10;
      }
    }

    public virtual int getYDiv(XYAxis e)
    {
      return (int) e.getDivider();
    }

    public virtual void initSize (int width, int height)
    {
      int pad = GuiMaster.FONT_SMALL.getHeight();
      int newH = height - pad * 2 - 4;
      // If the two font-height paddings and 4 pixels leave no room, the previous mH is kept.
      mH = newH > 0 ? newH : mH;
      this.mW = width;

      foreach (XYAxis axis in mXYAxisList)
      {
        axis.initSize(mW, mH, pad);
      }
    }

    public virtual int getXLabelingSize()
    {
      int x = 0;
      int colorChanger = 0x000000ff;
      foreach (XYAxis axis in mXYAxisList)
      {
        // The top label, divider times row count plus offset, is the value measured to size the
        // series' label column.
        int ylabel = (int)((float) mYStep * axis.getDivider() + axis.getOffset());
        axis.mLabelingSize = GuiMaster.FONT_SMALL.stringWidth(axis.mLabel);
        axis.mLabelingSizeValue = GuiMaster.FONT_SMALL.stringWidth("" + ylabel);
        x += axis.mLabelingSizeValue;
        // Series whose colour is -1 get 0x0000ff, then 0x00ff00, then 0xff0000, in list order.
        if (axis.mLabelingColor == -1)
        {
          axis.mLabelingColor = colorChanger;
          colorChanger = colorChanger << 8;
        }
      }

      return x;
    }

    public virtual void setScale (double scale)
    {
      int ts = startDivX / START_DIV;
      // The scale is rounded to an integer factor for both bounds; a factor that rounds to 0 gives
      // an empty range, and setXValue then keeps its previous choice.
      int i = (int)(scale + 0.5);
      if (i != ts)
      {
        startDivX = START_DIV * i;
        endDivX = END_DIV * i;
        if (mXYAxisList.size() > 0)
        {
          XYAxis val = mXYAxisList.get(0);
          setXValue(val.getLength());
        }
      }
    }

    public virtual void setXValue (double Length)
    {
      if (Length <= 0)
      {
        return;
      }
      double best = Length;
      for (int div = startDivX; div < endDivX; div++)
      {
        // getDivider returns a rounded value strictly above Length / div, so match is the
        // overshoot and the smallest one wins. For Length 12000: div 4 gives 4000, overshoot 4000;
        // div 5 gives 3000, overshoot 3000; div 6 gives 3000, overshoot 6000. The result is mXStep
        // 5 and mXDiv 3000.
        double X_div_val = XYAxis.getDivider(Length / div);
        double match = X_div_val * div - Length;
        if (best > match)
        {
          mXDiv = (int) X_div_val;
          mXStep = div;
          best = match;
        }
      }
    }

    public virtual void updateValues ()
    {
      // For a single series with mDiv 87: four rows give divider 30 and match 100 / 120 * 87 =
      // 72.5. Five rows give divider 20 and match 87, which is kept. Six rows give divider 20 and
      // match 72.5, which is restored, leaving mYStep 5.
      for (int div = START_DIV; div < END_DIV; div++)
      {
        // The first count is always taken; a later one is kept only if the average match does not
        // drop, otherwise the series revert to the values of the count kept before.
        double previous = div == START_DIV ? 0 : getMatch();
        if (updateMatch(div) < previous)
        {
          restore();
        }
        else
        {
          mYStep = div;
        }
      }
    }

    public virtual double updateMatch (int divider)
    {
      double match = 0;
      foreach (XYAxis axis in mXYAxisList)
      {
        axis.update(divider);
        match += axis.getMatch();
      }
      // Average, over all series, of the percentage of rows times divider that each series' range
      // fills.
      return match / mXYAxisList.size();
    }

    public virtual void restore ()
    {
      foreach (XYAxis axis in mXYAxisList)
      {
        axis.restore();
      }
    }

    public virtual double getMatch ()
    {
      double match = 0;
      foreach (XYAxis axis in mXYAxisList)
      {
        match += axis.getMatch();
      }
      return match / mXYAxisList.size();
    }
  }
}
