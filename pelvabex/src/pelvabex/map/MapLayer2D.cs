/*
 * Holds a 2D map layer that never reports a detail scale, plus a compass button that draws a
 * rotated compass icon near the top-right corner of the canvas. The button works out its position
 * lazily: the constructor and initSize only raise a flag, and the next draw reads the canvas
 * width, the icon size and any offset to place it. It draws nothing while disabled or while the
 * angle is within a few degrees of north. Drawing also needs a graphics object that supports
 * rotation and alpha. The touch and key handlers consume no input, so events pass on to other
 * components.
 */
using javax.microedition.lcdui;
using javax.microedition.midlet;
using shared.valderen.geometry;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.track;
using pelvabex.util;
using java.util;

using Graphics = javax.microedition.lcdui.Graphics;
using shared.valderen.lang;
using java.lang;
using valderen.clustering;

namespace pelvabex.map
{
  /// <summary>
  /// the map layer
  /// </summary>
  public class MapLayer2D : MapLayer2DBase
  {
    public MapLayer2D(IGui gui)
      :
      base(gui)
    {

    }

    public override bool isDetailScale()
    {
      // This layer never counts as being at detail scale, whatever its current zoom.
      return false;
    }
  }
  public class CompassButton : java.lang.ObjectJava, pelvabex.gui.Component 
  {
    //--------------------------------------------------------------------------
    // public members
    //--------------------------------------------------------------------------
    private void initMembers() {
      mChangeSize = true;
      
    }
    /// <summary>
    /// True means the next draw must recompute mX and mY; the constructor and initSize set it, and
    /// draw clears it after placing the icon.
    /// </summary>
    public bool mChangeSize;
    //--------------------------------------------------------------------------
    // default constructor
    //--------------------------------------------------------------------------
    public CompassButton()
    {
      initMembers();
      this.mEnabled = true;
      this.mChangeSize = true;
      this.mIcon = pelvabex.util.Icons.getIcon(pelvabex.util.Icons.mIconStyleSet.CompStyle, IconState.Default, "comp.svg");
    }

    //--------------------------------------------------------------------------
    // public members
    //--------------------------------------------------------------------------
    public int mHeight;
    

    //--------------------------------------------------------------------------
    public int mWidth;
    

    //--------------------------------------------------------------------------
    public int mX;
    

    //--------------------------------------------------------------------------
    public int mY;
    

    //--------------------------------------------------------------------------
    public bool mEnabled;
    

    //--------------------------------------------------------------------------
    public bool mIsLocked;
    

    //--------------------------------------------------------------------------
    public Image mIcon;
    

    //--------------------------------------------------------------------------
    public int mAngle;
    

    //--------------------------------------------------------------------------
    public Point2d mOffset;
    

    //--------------------------------------------------------------------------
    public virtual void setOffset(Point2d offset)
    {
      // Only the y part of the stored offset is used, and only when draw next recomputes the
      // position, so a new offset shows after the following initSize.
      mOffset = offset;
    }

    //--------------------------------------------------------------------------
    public virtual void setEnabled(bool en)
    {
      mEnabled = en;
    }

    //--------------------------------------------------------------------------
    public virtual bool isEnabled()
    {
      return mEnabled;
    }

    //--------------------------------------------------------------------------
    // a pointer is consumed, if this compass is enabled
    // and the pointer is inside the compass
    //--------------------------------------------------------------------------
    public virtual bool contains(int x, int y)
    {
      // Hit-testing uses the icon size rather than mWidth and mHeight, and both edges are
      // inclusive: with mX 100 and an icon 40 wide, x from 100 to 140 is accepted. A missing icon
      // or a disabled button accepts nothing.
      if (mIcon != null && mEnabled && mX <= x && mX + mIcon.getWidth() >= x
          && mY <= y && mY + mIcon.getHeight() >= y)
      {
        return true;
      }
      return false;
    }
    
    //--------------------------------------------------------------------------
    // update all elements and states
    //--------------------------------------------------------------------------
    public virtual void update()
    {
    }

    //--------------------------------------------------------------------------
    // set size of the canvas, to update the position
    //--------------------------------------------------------------------------
    public virtual void initSize(int width, int height)
    {
      // Width and height are ignored; the call only marks the position as stale so draw
      // recalculates it from the actual canvas width.
      mChangeSize=true;
      
    }

    //--------------------------------------------------------------------------
    public virtual void setAngle(int angle)
    {
      mAngle = angle;
    }

    //--------------------------------------------------------------------------
    public virtual bool draw(Graphics g)
    {

      if (!mEnabled)
      {
        // A disabled compass returns false, telling the caller nothing was handled, and skips the
        // position update too.
        return false;
      }

      int angle;
      int dst;

      // set new position 
      if (mChangeSize)
      {
        mChangeSize = false;
        // Right-aligns the icon: on a canvas 480 pixels wide with a 64-pixel icon, mX becomes 416.
        mX = g.getWidth() - mIcon.getWidth();
        // The top margin is 60 density-independent pixels converted to device pixels, so the gap
        // scales with screen density.
        mY = MIDlet.dpToPx(60);

        // The offset's y is truncated to int and added to the margin; without an offset the margin
        // stays as it is.
        int offset = mOffset != null ? (int)mOffset.y : 0;
        mY += offset;
      }

      // normalize angle
      angle = mAngle % 360;
      // define north angle range
      dst = 2;
      // north
      if (angle >= 360 - dst || angle <= dst)
      {
        // Treats 358 to 359 and 0 to 2 degrees as north: at 359 or 1 the compass stays hidden, at
        // 3 it is drawn. It still returns true, so the component counts as drawn even though
        // nothing was painted.
        return true;
      }

      // Painting happens only on graphics that implement IGraphicsEx, because rotation and alpha
      // come from that interface; other graphics fall through and nothing is painted.
      if (g is IGraphicsEx)
      {
        IGraphicsEx ge = g;
        // Alpha 208 of 255 makes the icon partly see-through, and the later reset to 255 keeps
        // drawing that follows fully opaque.
        ge.setAlpha(208);
        // Bitmap filtering is turned on only for a rotated icon, which smooths its edges, and is
        // switched off again straight after.
        if (mAngle != 0) ge.setFilterBitmap(true);
        ge.drawImageRotated(mIcon, mX, mY, mAngle);
        if (mAngle != 0) ge.setFilterBitmap(false);
        ge.setAlpha(255);
      }
      
      return true;
    }

    //--------------------------------------------------------------------------
    public virtual bool pointerPressed(int x, int y)
    {
      // default, no orders wanted.
      return false;
    }

    //--------------------------------------------------------------------------
    public virtual bool pointerReleased(int x, int y)
    {
      // default, no orders wanted.
      return false;
    }

    //--------------------------------------------------------------------------
    public virtual bool pointerDragged(int x, int y)
    {
      // default, no orders wanted.
      return false;
    }

    //--------------------------------------------------------------------------
    public virtual void pointerPressed(int x1, int y1, int x2, int y2)
    {

    }

    //--------------------------------------------------------------------------
    public virtual void pointerReleased(int x1, int y1, int x2, int y2)
    {
    }

    //--------------------------------------------------------------------------
    public virtual void pointerDragged(int x1, int y1, int x2, int y2)
    {
    }

    //--------------------------------------------------------------------------
    public virtual int keyAction(int key, int key_code)
    {
      // Returns 0 for every key, so this component takes no action on key input.
      return 0;
    }

    public virtual string getTxt()
    {
      // Returns the object's ToString text, since the button has no label of its own.
      return ToString();
    }
  }
}
