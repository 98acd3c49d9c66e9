/*
 * Draws and hit-tests the two buttons in the panel's control tab: the start or stop image on the
 * left, chosen by whether the statistic provider is running, and the property image on the right.
 * A press records which button was hit in mCurButtonIdx, and the release confirms it only if it
 * lands on that same button; the overlay then reads the index through getButtonIdx. While pressed,
 * the chosen button is drawn 2 pixels above the top of its area instead of 2 below it.
 */
using lcdui = javax.microedition.lcdui;

namespace pelvabex.statistic.gui.renderitems
{
    public class ControlButtons : RenderItem
    {
        public pelvabex.statistic.helper.Position mControlPosition;
        public pelvabex.statistic.helper.Position mPropertyPosition;
        public lcdui.Image mStartImage;
        public lcdui.Image mStopImage;
        public lcdui.Image mPropertyImage;
        public IStatisticProvider mStatisticProvider;

        /// <summary>
        /// The width of the widest image set so far; both button areas use it.
        /// </summary>
        public int mImgWidth;


        public int mCurButtonIdx;
        /// <summary>
        /// True from a press until the next release; together with mCurButtonIdx it selects the
        /// raised image.
        /// </summary>
        public bool mSelected;

        private void initMembers()
        {
            mControlPosition = null;
            mPropertyPosition = null;
            mStartImage = null;
            mStopImage = null;
            mPropertyImage = null;
            mStatisticProvider = null;

            mImgWidth = 0;
            mCurButtonIdx = -1;
        }

        public ControlButtons()
            : base()
        {
            initMembers();

            mControlPosition = new pelvabex.statistic.helper.Position();
            mPropertyPosition = new pelvabex.statistic.helper.Position();

            mStatisticProvider = StatisticProvider.getInstance();
        }

        public override void draw(lcdui.Graphics _g)
        {

            // The start image shows while the provider is stopped and the stop image while it
            // runs; both use the BUTTON_IDX_CONTROL slot.
            if (mStatisticProvider.isStarted() == false)
            {
                if (mStartImage != null)
                {
                    int imgPosY;
                    imgPosY = (mSelected && mCurButtonIdx == 2) ? mControlPosition.mStart_YPosition - 2 : mControlPosition.mStart_YPosition + 2;
                    _g.drawImage(mStartImage, mControlPosition.mStart_XPosition, imgPosY, 5);
                }
                else
                {
                    //Not Supported
                }
            }
            else
            {
                if (mStopImage != null)
                {
                    int imgPosY;
                    imgPosY = (mSelected && mCurButtonIdx == 2) ? mControlPosition.mStart_YPosition - 2 : mControlPosition.mStart_YPosition + 2;
                    _g.drawImage(mStopImage, mControlPosition.mStart_XPosition, imgPosY, 5);
                }
                else
                {
                    //Not Supported
                }
            }

            if (mPropertyImage != null)
            {
                int imgPosY;
                imgPosY = (mSelected && mCurButtonIdx == 1) ? mControlPosition.mStart_YPosition - 2 : mControlPosition.mStart_YPosition + 2;
                _g.drawImage(mPropertyImage, mPropertyPosition.mStart_XPosition, imgPosY, 5);
            }
        }

        public override bool pointerPressed(int x, int y)
        {

            if (contains(x, y))
            {
                mSelected = true;

                // Once the point is inside the frame, only its x coordinate picks the button. The
                // control area is measured with the start image's width even while the stop image
                // is shown, and both images must be set before the first press.
                if (mControlPosition.mStart_XPosition <= x && x <= mControlPosition.mStart_XPosition + mStartImage.getWidth())
                {
                    mCurButtonIdx = StatisticOverlay2.BUTTON_IDX_CONTROL;
                    return true;
                }
                else if (mPropertyPosition.mStart_XPosition <= x && x <= mPropertyPosition.mStart_XPosition + mPropertyImage.getWidth())
                {
                    mCurButtonIdx = StatisticOverlay2.BUTTON_IDX_PROPERTY;
                    return true;
                }
                else
                {
                    mCurButtonIdx = -1;
                    return false;
                }
            }
            else
            {
                mCurButtonIdx = -1;
                return false;
            }
        }

        public override bool pointerReleased(int x, int y)
        {
            mSelected = false;

            if (contains(x, y))
            {
                // A release confirms a button only if it falls inside that button's span and the
                // press chose the same one; the index is then kept for getButtonIdx, and any other
                // release clears it to -1.
                if (x >= mControlPosition.mStart_XPosition && x <= mControlPosition.mStart_XPosition + mStartImage.getWidth() && mCurButtonIdx == StatisticOverlay2.BUTTON_IDX_CONTROL)
                {
                    return true;
                }
                else if (x >= mPropertyPosition.mStart_XPosition && x <= mPropertyPosition.mStart_XPosition + mPropertyImage.getWidth() && mCurButtonIdx == StatisticOverlay2.BUTTON_IDX_PROPERTY)
                {
                    return true;
                }
                else
                {
                    mCurButtonIdx = -1;
                    return false;
                }
            }
            else
            {
                mCurButtonIdx = -1;
                return false;
            }

        }

        public virtual void setStartButton(lcdui.Image _image)
        {
            mStartImage = _image;
            // Each setter lays out again only when its image is wider than the earlier ones, so
            // mImgWidth ends as the largest of the three widths.
            if (mStartImage.getWidth() > mImgWidth)
            {
                mImgWidth = mStartImage.getWidth();
                init();
            }
        }

        public virtual void setStopButton(lcdui.Image _image)
        {
            mStopImage = _image;
            if (mStopImage.getWidth() > mImgWidth)
            {
                mImgWidth = mStopImage.getWidth();
                init();
            }
        }

        public virtual void setPropertyButton(lcdui.Image _image)
        {
            mPropertyImage = _image;
            if (mPropertyImage.getWidth() > mImgWidth)
            {
                mImgWidth = mPropertyImage.getWidth();
                init();
            }
        }

        public virtual void setButtonIdx(int _idx)
        {
            mCurButtonIdx = _idx;
        }

        public virtual int getButtonIdx()
        {
            return mCurButtonIdx;
        }

        public override void init()
        {
            // Both buttons span the frame's height less 5 pixels and are set 10 pixels in from its
            // sides: frame (250, 422, 400, 472) with 40-wide images puts the control button at x
            // 260 to 300 and the property button at x 350 to 390, each from y 422 to 467.
            mPropertyPosition.setPosition(mFrame.mEnd_XPosition - 10 - mImgWidth, mFrame.mStart_YPosition, mFrame.mEnd_XPosition - 10, mFrame.mEnd_YPosition - 5);
            mControlPosition.setPosition(mFrame.mStart_XPosition + 10, mFrame.mStart_YPosition, (mFrame.mStart_XPosition + 10) + mImgWidth, mFrame.mEnd_YPosition - 5);
        }

    }
}
