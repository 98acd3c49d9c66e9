/*
 * Draws one label/value row of the track statistics screen and tracks whether a pointer press is
 * on it. setupItem splits an optional two-line label, measures it and sizes the row; setValue then
 * fits the value text to the row by stepping the value font down. The owning dialog later
 * overwrites mLabelWidth with the widest label so that values line up in one column, and draw
 * places the value after that width. TrackInfoItemButton reuses the same sizing and press handling
 * but draws a button background with the value text and forwards clicks to buttonClicked.
 */
using System;
using pelvabex.gui;
using javax.microedition.lcdui;
using pelvabex.mainmenu;

namespace pelvabex.plugins.TrackStatistic
{

    public class TrackInfoItem : WmRenderObject
    {
        public const int BORDER = 3;
        public const int LABEL_VALUE_DISTANCE = 5;

        /// <summary>
        /// Shared by all items; only the value font varies per item.
        /// </summary>
        public static Font mLabelFont = GuiMaster.FONT_SMALL;
        public Font mValueFont;
        public String mLabel;
        public String mLabelLine2;
        public String mValue;
        /// <summary>
        /// Widest label line in pixels, later widened by the dialog to align the value column.
        /// </summary>
        public int mLabelWidth;
        public bool mStatePressed;

        private void initMembers()
        {
            mValueFont = GuiMaster.FONT_LARGE_BOLD;
            mStatePressed = false;
        }

        /// <summary>
        /// Hook run by pointerReleased when the release lands inside the item; subclasses override
        /// it.
        /// </summary>
        public virtual void ItemClicked(int x, int y)
        {
            // Do nothing here!
        }

        /// <summary>
        /// Steps LARGE_BOLD, then LARGE, MEDIUM_BOLD, MEDIUM, SMALL_BOLD and SMALL; any other font,
        /// including SMALL_BOLD, maps to SMALL.
        /// </summary>
        public virtual Font getNextSmallerFont(Font curFont)
        {
            if (curFont == GuiMaster.FONT_LARGE_BOLD)
            {
                return GuiMaster.FONT_LARGE;
            }
            if (curFont == GuiMaster.FONT_LARGE)
            {
                return GuiMaster.FONT_MEDIUM_BOLD;
            }
            if (curFont == GuiMaster.FONT_MEDIUM_BOLD)
            {
                return GuiMaster.FONT_MEDIUM;
            }
            if (curFont == GuiMaster.FONT_MEDIUM)
            {
                return GuiMaster.FONT_SMALL_BOLD;
            }
            return GuiMaster.FONT_SMALL;
        }

        /// <summary>
        /// The pressed state is set only for a press inside the bounds and cleared otherwise, so
        /// draw highlights the row only while it is actually held.
        /// </summary>
        public override bool pointerPressed(int x, int y)
        {
            if (contains(x, y))
            {
                mStatePressed = true;
                return true;
            }
            mStatePressed = false;
            return false;
        }

        /// <summary>
        /// Any release clears the pressed look; only a release inside the bounds counts as a click.
        /// </summary>
        public virtual bool pointerReleased(int x, int y)
        {
            mStatePressed = false;
            if (contains(x, y))
            {
                ItemClicked(x, y);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The value column starts after the label width, border and gap. If the text plus 2 pixels
        /// would pass the right edge, the font shrinks one step and is measured again. Example: mX
        /// = 5, mLabelWidth = 60 and width 200 give a value start of 73 and a limit of 205, so a
        /// 140-pixel value (215) forces a smaller font. Reaching FONT_SMALL stops without a final
        /// check, and the smaller font is kept for later calls, so the font never grows back.
        /// </summary>
        public virtual void setValue(String val)
        {
            mValue = val;
            int  xOffset, valPreferedWidth;   // Check if value fits width of parent
            for (int tries = 0; tries <= 6; tries++)
            {
                xOffset = mX + mLabelWidth + BORDER + LABEL_VALUE_DISTANCE;
                valPreferedWidth = xOffset + mValueFont.stringWidth(mValue) + 2;
                if (valPreferedWidth <= (mX + mWidth))
                {
                    return;
                }
                mValueFont = getNextSmallerFont(mValueFont);
                if (mValueFont == GuiMaster.FONT_SMALL)
                {
                    return;     // Minimum font reached
                }
            }
        }


        public TrackInfoItem()
        {
            initMembers();
        }

        /// <summary>
        /// Row height is the value font's baseline plus 11, raised to the label height when that is
        /// taller, plus 5 more. A newline in the label splits it into two lines and adds one label
        /// font height; the label width is the wider of the two lines. setValue runs last because
        /// it needs mLabelWidth and mWidth.
        /// </summary>
        public virtual void setupItem(int width, String label, String value)
        {
            mLabel = label;
            mHeight = 5 + mValueFont.getBaselinePosition() + 6;
            mWidth = width;
            mLabelWidth = 0;
            int labelHeight = 6 + mLabelFont.getHeight();
            if (mLabel != null)
            {
                int nlPos = mLabel.indexOf('\n');
                if (nlPos >= 0) // 2 Lines Label Support
                {
                    mLabel = mLabel.substring(0, nlPos);
                    // Taken from the label argument, since mLabel has just been cut at the
                    // newline.
                    mLabelLine2 = label.substring(nlPos + 1);
                    labelHeight += mLabelFont.getHeight();
                }
                mLabelWidth = mLabelFont.stringWidth(mLabel);
                if (mLabelLine2 != null)
                {
                    int line2Width = mLabelFont.stringWidth(mLabelLine2);
                    if (line2Width > mLabelWidth)
                    {
                        mLabelWidth = line2Width;
                    }
                }
                if (labelHeight > mHeight)
                {
                    mHeight = labelHeight;
                }
            }
            mHeight += 5;
            setValue(value);
        }

        public override void draw(int x, int y, Graphics g)
        {
            x = mX + x; y = mY + y;
            if (mStatePressed)
            {
                g.setColor(GuiMaster.MENU_COLOR_BRIGHT);
            }
            else
            {
                g.setColor(unchecked((int)0xE0FFFFFF));
            }
            g.fillRect(x, y, mWidth, mHeight);
            g.setColor(0x505050);
            // draw labels
            if (mLabel != null)
            {
                g.setFont(mLabelFont);
                g.drawString(mLabel, x + BORDER, y + BORDER, 5);
                if (mLabelLine2 != null)
                {
                    // The second label line is placed one baseline below the first.
                    g.drawString(mLabelLine2, x + BORDER, y + mLabelFont.getBaselinePosition() + BORDER, 5);
                }
            }
            g.setColor(0);
            g.setFont(mValueFont);
            if (mLabel != null)
            {
                g.drawString(mValue, x + mLabelWidth + BORDER + LABEL_VALUE_DISTANCE, y + BORDER, 5);
            }
            else
            {
                g.drawString(mValue, x + BORDER, y + BORDER, 5);
            }
        }

        public override int keyAction(int key)
        {
            return -1;
        }
    }

    public abstract class TrackInfoItemButton : TrackInfoItem
    {
        public abstract void buttonClicked();

        public override void ItemClicked(int x, int y)
        {
            buttonClicked();
        }


        /// <summary>
        /// A pressed button is drawn inset 6 pixels horizontally and 3 vertically instead of 3 and
        /// 0, so it looks smaller while held; the label is not drawn.
        /// </summary>
        public override void draw(int x, int y, Graphics g)
        {
            int BORDER = 3;
            int BUTTON_INSET_X = BORDER;
            int BUTTON_INSET_Y = 0;
            if (mStatePressed)
            {
                BUTTON_INSET_X = 6;
                BUTTON_INSET_Y = 3;
            }
            x = mX + x; y = mY + y;
            g.setFont(mValueFont);
            BlueButton.drawBlueButtonBackground(g, x + BUTTON_INSET_X, y + BUTTON_INSET_Y, mWidth - 2 * BUTTON_INSET_X, mHeight - BUTTON_INSET_Y * 2);
            int fgColor = 0xFFFFFF;
            g.setColor(fgColor);
            g.drawString(mValue, x + mWidth / 2, y + BORDER, 20);
        }
    }
}
