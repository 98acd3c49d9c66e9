/*
 * Lays out one statistic value inside a slot. init computes the icon, name and value positions
 * relative to the slot's top-left corner from the frame size and the icon size, and draw adds the
 * caller's origin, so one layout can be painted at different places. A separate image rectangle,
 * set by the caller, is used for hit-testing.
 */
using lcdui = javax.microedition.lcdui;

namespace pelvabex.statistic.gui.renderitems
{
    public class StatisticValueSlot : java.lang.ObjectJava
    {
        public const int SCALE = 1000;
        public const int ICON_OFFSET_X = 50;
        public const int NAME_OFFSET_Y = 100;

        public AStatisticValue mValue;
        public pelvabex.statistic.helper.Position mFrame;

        public int IconX;
        public int IconY;
        public int NameX;
        public int NameY;
        public int ValueX;
        public int ValueY;

        /// <summary>
        /// How many slots follow this one in its array, as set by the factory.
        /// </summary>
        public int mNextSlots;

        public pelvabex.statistic.helper.Position mImagePosition;

        private void initMembers()
        {
            mValue = null;
            mFrame = null;

            IconX = 0;
            IconY = 0;
            NameX = 0;
            NameY = 0;
            ValueX = 0;
            ValueY = 0;

            mNextSlots = 0;

            mImagePosition = null;

        }

        public StatisticValueSlot(AStatisticValue _value, pelvabex.statistic.helper.Position _frame)
            : base()
        {
            initMembers();
            mImagePosition = new pelvabex.statistic.helper.Position();
            init(_value, _frame);
        }

        public virtual void init(AStatisticValue _value, pelvabex.statistic.helper.Position _frame)
        {
            mValue = _value;
            mFrame = _frame;
            // For a 400 by 200 frame and a 32 by 32 icon: IconX is 400 * 50 / 1000 = 20, IconY is
            // 100 - 16 = 84, NameX is 20 * 2 + 32 = 72, NameY is 200 - 20 = 180, and the value
            // goes at (72, 84), level with the icon's top.
            IconX = mFrame.mWidth * ICON_OFFSET_X / SCALE;
            IconY = (mFrame.mHeight / 2) - (mValue.getImage().getHeight() / 2);
            // An icon taller than the frame is pinned to the top rather than given a negative y.
            IconY = IconY < 0 ? 0 : IconY;
            NameX = IconX * 2 + mValue.getImage().getWidth();
            NameY = mFrame.mHeight - (mFrame.mHeight * NAME_OFFSET_Y / SCALE);
            ValueX = NameX;
            ValueY = IconY;
        }

        public virtual void draw(bool shortname, int fontsize, int x, int y, lcdui.Graphics g)
        {
            g.drawImage(mValue.getImage(), x + IconX, y + IconY, 5);

            g.setColor(pelvabex.gui.GuiMaster.MENU_COLOR);

            valderen.gui.GraphicsEx.drawString(g, (shortname ? mValue.getShortName() : mValue.getName()), fontsize,
                               x + NameX, y + NameY, 0);

            // The value keeps the menu colour set above but switches to the large bold font.
            g.setFont(pelvabex.gui.GuiMaster.FONT_LARGE_BOLD);

            g.drawString(mValue.getFromatedValue(), x + ValueX, y + ValueY, 5);
        }

        public virtual void setImagePosition(int _x, int _y, int _width, int _height)
        {
            // Width and height are turned into end coordinates, which contains then checks
            // inclusively.
            mImagePosition.setPosition(_x, _y, (_x + _width), (_y + _height));
        }

        public virtual void setNumberOfNextSlots(int _slots)
        {
            mNextSlots = _slots;
        }

        public virtual AStatisticValue getStatisticValue()
        {
            return mValue;
        }

        public virtual pelvabex.statistic.helper.Position getImagePosition()
        {
            return mImagePosition;
        }

        public virtual int getNumberOfNextSlots()
        {
            return mNextSlots;
        }


        public virtual bool contains(int _x, int _y)
        {
            if (mImagePosition.mStart_XPosition <= _x && _x <= mImagePosition.mEnd_XPosition)
            {
                if (mImagePosition.mStart_YPosition <= _y && _y <= mImagePosition.mEnd_YPosition)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
