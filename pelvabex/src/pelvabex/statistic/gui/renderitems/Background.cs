/*
 * Paints the translucent statistics panel: a main rectangle filling the frame and a smaller
 * control tab standing above its right end, outlined along their top edges. init derives the
 * rectangles from the frame, the offsets and the button size. The getters hand out sub-frames for
 * the value image, the buttons and the page indicator, and contains accepts points in either the
 * main box or the tab.
 */
using lcdui = javax.microedition.lcdui;

namespace pelvabex.statistic.gui.renderitems
{
    public class Background : RenderItem
    {
        public const int SCALE = 1000;

        public const int PAGENUMBER_HEIGHT = 60;

        public const int DEFAULT_BUTTON_SIZE = 50;
        public const int DEFAULT_OFFSET_MENU = -60;

        public const int NUMBER_BUTTON = 2;

        public pelvabex.statistic.helper.Position mMainRectangle;
        public pelvabex.statistic.helper.Position mControlRectangle;
        public pelvabex.statistic.helper.Position mTriangle;
        public int mButtonSize;
        /// <summary>
        /// A negative amount that pulls the main box's bottom edge up, both for hit-testing and for
        /// the value image frame.
        /// </summary>
        public int mMenuButtonOffset;

        private void initMembers()
        {
            mMainRectangle = null;
            mControlRectangle = null;
            mTriangle = null;
            mButtonSize = 0;
            mMenuButtonOffset = 0;
        }

        public Background()
            : base()
        {
            initMembers();

            mMainRectangle = new pelvabex.statistic.helper.Position();
            mControlRectangle = new pelvabex.statistic.helper.Position();
            mTriangle = new pelvabex.statistic.helper.Position();

            mButtonSize = DEFAULT_BUTTON_SIZE;
            mMenuButtonOffset = DEFAULT_OFFSET_MENU;

        }

        public override void draw(lcdui.Graphics g)
        {

            // The caller's colour is restored at the end so later drawing is unaffected.
            int lastColor = g.getColor();
            valderen.gui.GraphicsEx.setAlphaColor(g, mBG_Colour);

            g.fillRect(mMainRectangle.mStart_XPosition, mMainRectangle.mStart_YPosition, mMainRectangle.mWidth, mMainRectangle.mHeight);
            g.fillRect(mControlRectangle.mStart_XPosition, mControlRectangle.mStart_YPosition, mControlRectangle.mWidth, mControlRectangle.mHeight);

            g.setColor(0xe0e0e0);

            // This is the tab's left edge when the tab is right-aligned with the panel: a 400-wide
            // panel at x 0 with a 150-wide tab gives 250. The three lines trace the tab's top, the
            // panel's top up to that corner, and the vertical step between them.
            int xPos_Corner = mMainRectangle.mStart_XPosition + mMainRectangle.mWidth - mControlRectangle.mWidth;
            int xPos_End = (mControlRectangle.mStart_XPosition + mControlRectangle.mWidth);

            g.drawLine(mControlRectangle.mStart_XPosition, mControlRectangle.mStart_YPosition, xPos_End, mControlRectangle.mStart_YPosition);
            g.drawLine(mMainRectangle.mStart_XPosition, mMainRectangle.mStart_YPosition, xPos_Corner, mMainRectangle.mStart_YPosition);
            g.drawLine(xPos_Corner, mControlRectangle.mStart_YPosition, xPos_Corner, mMainRectangle.mStart_YPosition);

            g.setColor(lastColor);
        }

        public override bool contains(int _x, int _y)
        {
            // The main box ends mMenuButtonOffset pixels above its frame's bottom, so with the
            // default -60 a bottom edge at 700 accepts hits only down to 640; the control box test
            // has no right-hand limit on x.
            if ((mMainRectangle.mStart_YPosition <= _y && _y <= mMainRectangle.mEnd_YPosition + mMenuButtonOffset)
                && (mMainRectangle.mStart_XPosition <= _x && _x <= mMainRectangle.mEnd_XPosition))
            {
                return true; // main box
            }
            else if (mControlRectangle.mStart_YPosition <= _y && _y <= mControlRectangle.mEnd_YPosition
                        && _x >= mControlRectangle.mStart_XPosition)
            {
                return true; // control box
            }
            return false;
        }

        public virtual void setButtonSize(int _size)
        {
            if (mButtonSize != _size)
            {
                mButtonSize = _size;
                init();
            }
        }

        public virtual void setMenuButtonSize(int _size)
        {
            // Unlike setButtonSize, this does not rerun init, because only contains and
            // getStatisticImageFramePosition read the offset, and they read it when called.
            if (mMenuButtonOffset != _size)
            {
                mMenuButtonOffset = _size;
            }
        }

        public virtual pelvabex.statistic.helper.Position getControlFramePosition()
        {
            return mControlRectangle;
        }

        public virtual pelvabex.statistic.helper.Position getStatisticImageFramePosition()
        {
            // The value image area starts 70 thousandths of the panel height below its top and
            // ends at the bottom plus the negative offset; a 228-high panel gives a top margin of
            // 15 pixels.
            return new pelvabex.statistic.helper.Position(mMainRectangle.mStart_XPosition, mMainRectangle.mStart_YPosition + (mMainRectangle.mHeight * 70 / SCALE), mMainRectangle.mEnd_XPosition, mMainRectangle.mEnd_YPosition + mMenuButtonOffset);
        }

        public virtual pelvabex.statistic.helper.Position getPageNumberFramePosition()
        {
            // The page bars sit between 10 and 60 thousandths of the panel height, which is 2 to
            // 13 pixels for a 228-high panel, and the third argument puts the right edge at one
            // eighth of the panel width, 50 for a 400-wide panel.
            return new pelvabex.statistic.helper.Position(mMainRectangle.mStart_XPosition, mMainRectangle.mStart_YPosition + (mMainRectangle.mHeight * 10 / SCALE), mMainRectangle.mWidth / (4 * 2), mMainRectangle.mStart_YPosition + (mMainRectangle.mHeight * PAGENUMBER_HEIGHT / SCALE));
        }

        public override void init()
        {
            mMainRectangle.setPosition(mFrame.mStart_XPosition + mOffset_X, mFrame.mStart_YPosition + mOffset_Y, mFrame.mEnd_XPosition + mOffset_X, mFrame.mEnd_YPosition + mOffset_Y);
            // The control tab is NUMBER_BUTTON * 1.5 button sizes wide and one button size high,
            // right-aligned and resting on the panel's top: frame (0, 472, 400, 700) with button
            // size 50 gives (250, 422, 400, 472).
            mControlRectangle.setPosition(((mFrame.mEnd_XPosition - (int)(NUMBER_BUTTON * mButtonSize * 1.5)) + mOffset_X), ((mFrame.mStart_YPosition - mButtonSize) + mOffset_Y), mFrame.mEnd_XPosition + mOffset_X, (mFrame.mStart_YPosition + mOffset_Y));
            mTriangle.setPosition((mFrame.mEnd_XPosition - (int)(NUMBER_BUTTON * mButtonSize * 1.5) - mButtonSize), mFrame.mStart_YPosition + mOffset_Y, (mFrame.mEnd_XPosition - (int)(NUMBER_BUTTON * mButtonSize * 1.5)), ((mFrame.mStart_YPosition - (mButtonSize + 10)) + mOffset_Y));
        }
    }
}
