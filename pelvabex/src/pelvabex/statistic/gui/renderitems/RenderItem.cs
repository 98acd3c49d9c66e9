/*
 * Holds what every statistics panel element shares: a frame, x and y offsets, enabled and moveable
 * flags and a background colour. Changing the frame or an offset reruns the subclass's init, which
 * recomputes its derived rectangles from them. The pointer handlers decline by default, so
 * subclasses override only the ones they use.
 */
namespace pelvabex.statistic.gui.renderitems
{
    public abstract class RenderItem : java.lang.ObjectJava
    {
        public const int COLOUR_WHITE = 0xffffff;
        public const int COLOUR_GRAY = 0xd1d1d1;

        public pelvabex.statistic.helper.Position mFrame;
        public bool mMoveable;
        public bool mEnabled;
        public int mBG_Colour;

        public int mOffset_X;
        public int mOffset_Y;

        public abstract void draw(javax.microedition.lcdui.Graphics _g);
        public abstract void init();

        private void initMembers()
        {
            mFrame = null;
            mMoveable = false;
            mEnabled = false;
            mBG_Colour = COLOUR_WHITE;

            mOffset_X = 0;
            mOffset_Y = 0;
        }

        public virtual bool isEnabled()
        {
            return mEnabled;
        }

        public virtual bool isMoveable()
        {
            return mMoveable;
        }

        public virtual bool contains(int _x, int _y)
        {
            // Bounds are inclusive on all four sides, and an item with no frame contains nothing.
            bool contains = false;
            if (mFrame != null)
            {
                contains = mFrame.mStart_XPosition <= _x && _x <= mFrame.mEnd_XPosition;
                contains &= mFrame.mStart_YPosition <= _y && _y <= mFrame.mEnd_YPosition;
            }
            return contains;
        }

        public virtual bool pointerPressed(int x, int y)
        {
            return false;
        }

        public virtual bool pointerDragged(int x, int y)
        {
            return false;
        }

        public virtual bool pointerReleased(int x, int y)
        {
            return false;
        }

        public virtual void setFrame(int _x1, int _y1, int _x2, int _y2)
        {
            // init runs straight away, so a subclass's init must work with whatever its other
            // fields hold at that moment, such as a button width still at 0.
            mFrame = new pelvabex.statistic.helper.Position(_x1, _y1, _x2, _y2);
            init();
        }

        public virtual void setFrame(pelvabex.statistic.helper.Position _position)
        {
            // This keeps the given object rather than a copy, so an item can share its frame with
            // another, as the buttons do with the background's control rectangle.
            mFrame = _position;
            init();
        }

        public virtual void setEnabled(bool _enable)
        {
            mEnabled = _enable;
        }

        public virtual void setMoveable(bool _move)
        {
            mMoveable = _move;
        }

        public virtual void setBGColour(int _colour)
        {
            mBG_Colour = _colour;
        }

        public virtual void setOffsetX(int _offset)
        {
            // init reruns only when the offset actually changes.
            if (mOffset_X != _offset)
            {
                mOffset_X = _offset;
                init();
            }
        }
        public virtual void setOffsetY(int _offset)
        {
            if (mOffset_Y != _offset)
            {
                mOffset_Y = _offset;
                init();
            }
        }

        public virtual pelvabex.statistic.helper.Position getFrame()
        {
            return mFrame;
        }

        public virtual int getBGColour()
        {
            return mBG_Colour;
        }

        public RenderItem()
            : base()
        {
            initMembers();
        }

    }
}
