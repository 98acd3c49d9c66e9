/*
 * Shows a statistics panel over a canvas layer by combining four render items: a translucent
 * background, start/stop and property buttons, a swipeable statistic value image and a page
 * indicator. The constructor registers the overlay as a listener with the shared statistic
 * provider, builds the items and lays them out through initSize, where the background's frame is
 * set first and the other items take frames derived from it. Drawing, contains and automatic
 * swapping work only while enabled. A press goes to the value image first and then to the buttons,
 * and a completed button tap reaches the subclass through onMenuItemSelected.
 */
using lcdui = javax.microedition.lcdui;

namespace pelvabex.statistic.gui
{
    public abstract class StatisticOverlay2 : java.lang.ObjectJava, pelvabex.gui.Component, IStatisticOverlay, IStatisticListener
    {
        public const int BUTTON_IDX_PROPERTY = 1;
        public const int BUTTON_IDX_CONTROL = 2;

        

        public const int SCALE = 1000;

        public const int COCKPIT_SIZE_TINY = 725;
        public const int COCKPIT_SIZE_SMALLER = 700;
        public const int COCKPIT_SIZE_SMALL = 675;
        public const int COCKPIT_SIZE_NORMAL = 650;
        public const int FONT_SIZE_TINER = 7;
        public const int FONT_SIZE_TINY = 8;
        public const int FONT_SIZE_SMALLER = 11;
        public const int FONT_SIZE_SMALL = 12;
        public const int FONT_SIZE_NORMAL = 16;
        public const int FONT_SIZE_HUGE = 18;
        public const int FONT_SIZE_HUGER = 25;
        public const int FONT_SIZE_HUGEST = 30;

        public const int DEFAULT_OFFSET = 50;




        public static int INTERRUPT = 1000;

        public pelvabex.statistic.gui.renderitems.Background mBackground;
        public pelvabex.statistic.gui.renderitems.StatisticValueImg mStatisticItem;
        public pelvabex.statistic.gui.renderitems.ControlButtons mControlButtons;
        public pelvabex.statistic.gui.renderitems.PageNumberDisplay mPageNumberDisp;


        public pelvabex.gui.CanvasLayer mCanvasLayer;
        public IStatisticProvider mStatisticProvider;
        public java.util.Timer mTimer;
        /// <summary>
        /// Time in milliseconds of the last automatic swap; it starts at 0, so the first
        /// notification with a positive slide time passes the check.
        /// </summary>
        public long mHoldTime;

        public int mOverlayOffset;

        public bool mEnabled;
        public int mWidth;
        public int mHeight;

        private void initMembers()
        {
            mBackground = null;
            mStatisticItem = null;
            mControlButtons = null;
            mPageNumberDisp = null;

            mCanvasLayer = null;
            mStatisticProvider = null;
            mTimer = null;
            mHoldTime = 0;

            mOverlayOffset = 0;

            mEnabled = false;
        }

        public StatisticOverlay2(pelvabex.gui.CanvasLayer _layer)
            : base()
        {
            initMembers();

            mStatisticProvider = StatisticProvider.getInstance();
            mStatisticProvider.addListener(this);
            mCanvasLayer = _layer;

            mBackground = new pelvabex.statistic.gui.renderitems.Background();
            mControlButtons = new pelvabex.statistic.gui.renderitems.ControlButtons();
            mStatisticItem = new pelvabex.statistic.gui.renderitems.StatisticValueImg(mCanvasLayer);
            mPageNumberDisp = new pelvabex.statistic.gui.renderitems.PageNumberDisplay(mCanvasLayer);

            mOverlayOffset = DEFAULT_OFFSET;
            // mWidth and mHeight are still 0 here, so initSize lays everything out now unless the
            // layer reports a 0 by 0 size; later calls with an unchanged size return early.
            initSize(_layer.getWidth(), _layer.getHeight());
        }

        public virtual void update()
        {

        }

        public virtual bool draw(lcdui.Graphics g)
        {
            // The return value tells the caller whether anything was painted. The background is
            // painted first so the buttons, value image and page bars appear on top of it.
            if (mEnabled)
            {
                mBackground.draw(g);

                mControlButtons.draw(g);
                mStatisticItem.draw(g);
                mPageNumberDisp.draw(g);
            }

            return mEnabled;
        }

        public virtual void process()
        {
            if (mEnabled == false)
            {
                return;
            }

            // A swap is skipped while the user holds the value image or while an earlier swap
            // animation is still running, and it happens only when swapping is switched on in the
            // general settings.
            if (mStatisticItem.isHolding() == false)
            {
                if (StatisticGeneralSettings.getInstance().mSwapping && !mStatisticItem.isAnimated())
                {
                    mStatisticItem.swap();
                }
            }
        }

        public virtual bool contains(int _x, int _y)
        {
            if (mEnabled)
            {
                return mBackground.contains(_x, _y);
            }
            else
            {
                return false;
            }
        }

        public virtual void initSize(int width, int height)
        {
            if ((mWidth == width) && (mHeight == height))
            {
                return;
            }

            this.mWidth = width;
            this.mHeight = height;

            int SLOT_VIEW_MODE = 0;
            bool slotShortName = false;
            int statisticFontSize = 0;

            mStatisticItem.mChanged = true;

            // A portrait size, with width below height, uses slot view mode 1; landscape and
            // square sizes use mode 2.
            if (width < height)
            {
                SLOT_VIEW_MODE = 1;
            }
            else
            {
                SLOT_VIEW_MODE = 2;
            }

            int COCKPIT_SIZE = 0;


            // Font size, cockpit size and short names are picked by width bands. COCKPIT_SIZE sets
            // the background's top edge in thousandths of the height: a portrait 400 by 700 layer
            // falls in the over-350 band, giving font 16 and cockpit 675, so the panel starts at
            // 700 * 675 / 1000 = 472. In landscape, 800 by 480 gives cockpit 700 and a top of 336.
            if (SLOT_VIEW_MODE == 1)
            {
                if (width > 450)
                {
                    statisticFontSize = FONT_SIZE_NORMAL;
                    COCKPIT_SIZE = COCKPIT_SIZE_TINY;
                    slotShortName = false;
                }
                else if (width > 350)
                {
                    statisticFontSize = FONT_SIZE_NORMAL;
                    COCKPIT_SIZE = COCKPIT_SIZE_SMALL;
                    slotShortName = false;
                }
                else if (width > 250)
                {
                    statisticFontSize = FONT_SIZE_SMALLER;
                    COCKPIT_SIZE = COCKPIT_SIZE_SMALL;
                    slotShortName = false;
                }
                else
                {
                    statisticFontSize = FONT_SIZE_TINY;
                    COCKPIT_SIZE = COCKPIT_SIZE_NORMAL;
                    slotShortName = true;
                }

            }
            else
            {
                if (width >= 800)
                {
                    statisticFontSize = FONT_SIZE_NORMAL;
                    COCKPIT_SIZE = COCKPIT_SIZE_SMALLER;
                    slotShortName = false;
                }
                else if (width >= 600)
                {
                    statisticFontSize = FONT_SIZE_SMALL;
                    COCKPIT_SIZE = COCKPIT_SIZE_SMALL;
                    slotShortName = false;
                }
                else if (width >= 400)
                {
                    statisticFontSize = FONT_SIZE_SMALLER;
                    COCKPIT_SIZE = COCKPIT_SIZE_NORMAL;
                    slotShortName = false;
                }
                else
                {
                    statisticFontSize = FONT_SIZE_TINY;
                    COCKPIT_SIZE = COCKPIT_SIZE_NORMAL;
                    slotShortName = true;
                }

            }

            // The frame must be set before setButtonSize, because Background.init reads mFrame,
            // which is null until the first setFrame; setButtonSize then reruns init only if the
            // icon width differs from the current button size.
            mBackground.setFrame(0, (height * COCKPIT_SIZE / SCALE), width, height);
            mBackground.setButtonSize(pelvabex.util.Icons.getIcon("statistic_start.png").getWidth());
            mBackground.setMoveable(false);
            mBackground.setBGColour(unchecked((int)0xc0e0e0e0));

            // The buttons receive the background's own control rectangle object, not a copy, so
            // later changes made to it by Background.init are seen through their frame, while
            // their button positions are recomputed only when their own init runs.
            mControlButtons.setFrame(mBackground.getControlFramePosition());
            // Each image setter widens the shared button width when the new image is wider, then
            // lays out the buttons again.
            mControlButtons.setStartButton(pelvabex.util.Icons.getIcon("statistic_start.png"));
            mControlButtons.setStopButton(pelvabex.util.Icons.getIcon("statistic_stop.png"));
            mControlButtons.setPropertyButton(pelvabex.util.Icons.getIcon("statistic_prop.png"));
            mControlButtons.setMoveable(false);

            mStatisticItem.setFrame(mBackground.getStatisticImageFramePosition());
            mStatisticItem.setViewMode(SLOT_VIEW_MODE);
            mStatisticItem.setBGColour(0xffffff);
            mStatisticItem.setMoveable(true);
            mStatisticItem.setShortName(slotShortName);
            mStatisticItem.setFontSize(statisticFontSize);
            mStatisticItem.registerObserver(mPageNumberDisp);

            mPageNumberDisp.setFrame(mBackground.getPageNumberFramePosition());
            mPageNumberDisp.setMoveable(false);
            mPageNumberDisp.setActivePageColor(0x454545);
            mPageNumberDisp.setInactivePageColor(0xffffff);
        }

        public virtual string getTxt()
        {
            return "StatisticOverlay";
        }

        public virtual void pointerPressed(int x1, int y1, int x2, int y2)
        {

        }

        public virtual void pointerDragged(int x1, int y1, int x2, int y2)
        {

        }

        public virtual void pointerReleased(int x1, int y1, int x2, int y2)
        {

        }

        public virtual int keyAction(int key, int key_code)
        {
            return 0;
        }

        public virtual bool pointerPressed(int x, int y)
        {

            // The value image gets the first chance at a press; the buttons see it only when the
            // image declines.
            if (mStatisticItem.pointerPressed(x, y))
            {
                return true;
            }
            else
            {
                if (mControlButtons.pointerPressed(x, y))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public virtual bool pointerDragged(int x, int y)
        {

            if (mStatisticItem.pointerDragged(x, y))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public virtual bool pointerReleased(int x, int y)
        {

            // The value image is marked changed and told about every release, even one that lands
            // on a button.
            mStatisticItem.mChanged = true;
            mStatisticItem.pointerReleased(x, y);

            // A tap counts only when the buttons confirm that press and release hit the same
            // button. The subclass then receives its index, BUTTON_IDX_CONTROL or
            // BUTTON_IDX_PROPERTY, and the layer repaints; the return value of onMenuItemSelected
            // is not used here.
            if (mControlButtons.pointerReleased(x, y))
            {
                onMenuItemSelected(mControlButtons.getButtonIdx());
            }
            else
            {
                return false;
            }

            mCanvasLayer.repaint();
            return true;
        }

        public abstract int onMenuItemSelected(int _idx);

        public virtual bool isEnabled()
        {
            return mEnabled;
        }

        public virtual void setEnabled(bool _en)
        {

            mEnabled = _en;
            mStatisticItem.mChanged = true;

            mBackground.setEnabled(_en);
            mControlButtons.setEnabled(_en);
            mStatisticItem.setEnabled(_en);

        }

        public virtual void setOffset(int _offset_y)
        {
            // The offset becomes a negative bottom adjustment: an offset of 50 gives -(50 + 15) =
            // -65. Background does not rerun init for this, so the child frames are fetched again
            // here; only the value image frame depends on the offset.
            mBackground.setMenuButtonSize((_offset_y + 15) * -1);
            mControlButtons.setFrame(mBackground.getControlFramePosition());
            mStatisticItem.setFrame(mBackground.getStatisticImageFramePosition());
            mPageNumberDisp.setFrame(mBackground.getPageNumberFramePosition());
        }

        public virtual void valueChange()
        {
            // A value change rebuilds the value table, while valuePaint below only repaints it.
            mStatisticItem.mChanged = true;
            mStatisticItem.createTable();
        }

        public virtual void valuePaint()
        {
            mStatisticItem.mChanged = true;
            mStatisticItem.repaint();
        }

        public virtual void notifyStatisticValueChange(int reason)
        {
            // Only reason 0 is handled; other reasons are ignored, and so is every notification
            // while the overlay is disabled.
            if (reason == 0)
            {
                if (isEnabled() == false)
                {
                    return;
                }

                mStatisticItem.mChanged = true;
                mStatisticItem.repaint();
                long curTime = System.SystemJava.currentTimeMillis();
                long holdTime = pelvabex.statistic.gui.StatisticGeneralSettings.getInstance().mSlideTime;

                // A slide time of 0 or less turns automatic swapping off. Otherwise a swap is
                // tried once more than the slide time has passed since the last one: with a slide
                // time of 5000 and mHoldTime 10000, a notification at 15001 runs process and sets
                // mHoldTime to 15001.
                if (holdTime > 0 && (mHoldTime + holdTime) < curTime)
                {
                    mHoldTime = curTime;
                    process();
                }

            }
        }

        public virtual IStatisticProvider getProvider()
        {
            return mStatisticProvider;
        }
    }

}
