/*
 * Draws a row of small page bars and highlights the current one. As an observer of the value image
 * it receives the current page, the page count and a repaint flag, and it rebuilds the bars
 * whenever the count changes.
 */
using lcdui = javax.microedition.lcdui;

namespace pelvabex.statistic.gui.renderitems
{
    public class PageNumberDisplay : RenderItem, pelvabex.util.Observer
    {

        public const int DEFAULT_NUMBER = 5;

        public pelvabex.statistic.helper.Position[] mPageIcons;
        public pelvabex.gui.CanvasLayer mCanvasLayer;

        public int mNumberOfPages;
        public int mCurPage;
        public int mActiveColor;
        public int mInactiveColor;

        private void initMembers()
        {
            mPageIcons = null;
            mCanvasLayer = null;
            mNumberOfPages = 0;
            mCurPage = 1;
            mActiveColor = COLOUR_WHITE;
            mInactiveColor = COLOUR_WHITE;
        }

        public PageNumberDisplay(pelvabex.gui.CanvasLayer _canvas)
            : base()
        {
            initMembers();

            mCanvasLayer = _canvas;
            mNumberOfPages = DEFAULT_NUMBER;
            mPageIcons = new pelvabex.statistic.helper.Position[mNumberOfPages];
        }

        public virtual void update(pelvabex.util.Observable o, object arg)
        {
            // The argument must be an int array, or the cast throws; only three-element arrays of
            // current page, page count and repaint flag are used, and a flag of 1 repaints just
            // this item's frame.
            int[] value = (int[])arg;

            if (value.Length == 3)
            {
                mCurPage = value[0];
                setNumberOfPages(value[1]);

                if (value[2] == 1)
                {
                    mCanvasLayer.repaint(mFrame.mStart_XPosition, mFrame.mStart_YPosition, mFrame.mEnd_XPosition, mFrame.mEnd_YPosition);
                }

            }
        }

        public override void draw(lcdui.Graphics _g)
        {


            _g.setColor(mInactiveColor);

            for (int i = 0; i < mPageIcons.Length; i++)
            {
                _g.fillRect(mPageIcons[i].mStart_XPosition, mPageIcons[i].mStart_YPosition, mPageIcons[i].mWidth, mPageIcons[i].mHeight);
            }

            // Pages are numbered from 1, so bar mCurPage - 1 is redrawn in the active colour, and
            // a page beyond the bar count leaves every bar inactive. init must have run with a
            // frame first, or the bars are still null.
            if (mCurPage <= mPageIcons.Length)
            {
                _g.setColor(mActiveColor);
                _g.fillRect(mPageIcons[mCurPage - 1].mStart_XPosition, mPageIcons[mCurPage - 1].mStart_YPosition, mPageIcons[mCurPage - 1].mWidth, mPageIcons[mCurPage - 1].mHeight);
            }
        }

        public virtual void setNumberOfPages(int _number)
        {
            if (mNumberOfPages != _number)
            {
                mNumberOfPages = _number;
                mPageIcons = new pelvabex.statistic.helper.Position[mNumberOfPages];
                init();
            }
        }

        public virtual void setInactivePageColor(int _color)
        {
            mInactiveColor = _color;
        }

        public virtual void setActivePageColor(int _color)
        {
            mActiveColor = _color;
        }

        public override void init()
        {
            if (mFrame != null)
            {
                // Each page gets an equal share of the frame width and draws a bar half that wide,
                // starting 5 pixels in: a 50-wide frame with 5 pages gives 10-pixel steps and
                // 5-pixel bars at x offsets 5, 15, 25, 35 and 45. A page count of 0 makes this
                // division throw.
                int miniBarWidth = mFrame.mWidth / mNumberOfPages;

                //create Positions
                int miniBarX = mFrame.mStart_XPosition + 5;
                for (int i = 0; i < mPageIcons.Length; i++)
                {
                    mPageIcons[i] = new pelvabex.statistic.helper.Position(miniBarX + (miniBarWidth * i),
                                                                        mFrame.mStart_YPosition,
                                                                        (miniBarX + (miniBarWidth * i) + (miniBarWidth / 2)),
                                                                        mFrame.mEnd_YPosition);
                }
            }
        }
    }
}
