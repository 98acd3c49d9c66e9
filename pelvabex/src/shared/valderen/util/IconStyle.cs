/*
 * Describes how an icon is rendered: its pixel size, a background style, an optional border,
 * caption text, an overlay icon name and a draw offset. Each with* method and the static
 * forOverlay and forBackground return a modified copy made by cloneStyle and leave the original
 * unchanged. The constructor rounds odd sizes up to even, and because cloneStyle goes through the
 * constructor, a copy can round a size that withSize had left odd. BorderInfo holds a border
 * either in pixels or as a percentage of the width, and it marks whether the border belongs to the
 * overlay pass or the background pass.
 */
using System;
using java.lang;
using shared.valderen.lang;
using shared.valderen.log;

namespace shared.valderen.util
{
    public class IconStyle : ObjectJava
    {
        public enum BackgroundStyle
        {
            Box,
            NoBox,
            NoBoxCenter,
            NoBoxScaleFill,
        }

        /// <summary>
        /// Pixel offset at which to draw. In this class it is set only by
        /// getOverlayStyleBottomLeft.
        /// </summary>
        public class OffsetInfo : ObjectJava
        {
            public int mOffsetX;
            public int mOffsetY;

            public OffsetInfo(int offsetX, int offsetY)
            {
                mOffsetX = offsetX;
                mOffsetY = offsetY;
            }

            public virtual int getOffsetX()
            {
                return mOffsetX;
            }

            public virtual int getOffsetY()
            {
                return mOffsetY;
            }

            public override String ToString()
            {
                return StringHelper.ToString(mOffsetX, mOffsetY);
            }
        }


        public class BorderInfo : ObjectJava
        {
            public bool mRelative;
            public int mValue;
            /// <summary>
            /// When true, forOverlay keeps this border and forBackground removes it. When false,
            /// the reverse happens.
            /// </summary>
            public bool mForOverlayOnly;

            public BorderInfo(bool forOverlay, bool relative, int value)
            {
                mRelative = relative;
                mValue = value;
                mForOverlayOnly = forOverlay;
            }

            /// <summary>
            /// Two-argument form that creates a border for the background pass, not the overlay.
            /// </summary>
            public BorderInfo(bool relative, int value)
                : this(false, relative, value)
            {
                
            }

            /// <summary>
            /// A relative value is a percentage of the width, truncated by integer division. Width
            /// 34 with value 10 gives 340 / 100 = 3 pixels. An absolute value is returned as it is.
            /// </summary>
            public virtual int getBorderAbsolute(int iconWidth)
            {
                if (mRelative)
                {
                    return iconWidth * mValue / 100;
                }
                return mValue;
            }

            public override String ToString()
            {
                return StringHelper.ToString(mRelative,mValue,mForOverlayOnly);
            }
        }

        //==========================================================================
        public int mImageWidth;
        public int mImageHeight;
        public BackgroundStyle mBackground;
        public BorderInfo mBorderInfo;
        public String mText;
        public String mOverlayIcon;
        public OffsetInfo mOffset;

        //--------------------------------------------------------------------------

        public IconStyle(int imageWidth, int imageHeight, BackgroundStyle backgroundStyle)
            : this(imageWidth, imageHeight, backgroundStyle, null)
        {

        }

        //--------------------------------------------------------------------------

        public IconStyle(int imageWidth, int imageHeight, BackgroundStyle backgroundStyle, BorderInfo border)
        {
            // Adds the remainder to round an odd size up to the next even one: 33 becomes 34, and
            // 32 stays 32.
            mImageWidth = imageWidth + imageWidth %2;
            mImageHeight = imageHeight + imageHeight % 2;
            mBackground = backgroundStyle;
            mBorderInfo = border;
        }

        //--------------------------------------------------------------------------

        public virtual int getBorder()
        {
            // Returns 0 when there is no border. A relative border is computed from the width
            // only, even for icons that are not square.
            if (mBorderInfo != null)
            {
                return mBorderInfo.getBorderAbsolute(mImageWidth);
            }
            return 0;
        }

        //--------------------------------------------------------------------------

        public virtual IconStyle withBorder(BorderInfo borderInfo)
        {
            // Replaces the copy's border with the given one; passing null gives a copy without a
            // border.
            IconStyle st = cloneStyle();
            st.mBorderInfo = borderInfo;
            return st;
        }


        /// <summary>
        /// Keeps the border on the copy only when it is marked for the overlay. A background border
        /// is removed, and null input is returned as null.
        /// </summary>
        public static IconStyle forOverlay(IconStyle style)
        {
            if (style == null)
            {
                return style;
            }
            
            IconStyle st = style.cloneStyle();
            if (style.mBorderInfo != null && style.mBorderInfo.mForOverlayOnly == false)
            {
                st.mBorderInfo = null;
            }
            return st;
        }

        /// <summary>
        /// Mirrors forOverlay: it keeps the border only when it is not overlay-only, so together
        /// the two calls split one style into an overlay pass and a background pass.
        /// </summary>
        public static IconStyle forBackground(IconStyle style)
        {
            if (style == null)
            {
                return style;
            }

            IconStyle st = style.cloneStyle();
            if (style.mBorderInfo != null && style.mBorderInfo.mForOverlayOnly == true)
            {
                st.mBorderInfo = null;
            }
            return st;
        }

        //--------------------------------------------------------------------------

        public virtual IconStyle withSize(int width, int height)
        {
            // Sets the size directly, without the even rounding the constructor applies. A later
            // cloneStyle on the result would round it, so 33 would become 34.
            IconStyle st = cloneStyle();
            st.mImageWidth = width;
            st.mImageHeight = height;
            return st;
        }

        //--------------------------------------------------------------------------
        
        public virtual IconStyle withText(String text)
        {
            IconStyle st = cloneStyle();
            st.mText = text;
            return st;
        }

        //--------------------------------------------------------------------------

        public virtual IconStyle withOverlay(String overlayIcon)
        {
            IconStyle st = cloneStyle();
            st.mOverlayIcon = overlayIcon;
            return st;
        }

        //--------------------------------------------------------------------------

        public virtual IconStyle cloneStyle()
        {
            // The constructor rebuilds the size (with rounding), the background and the border,
            // and the initializer copies the text and the overlay icon. The copy refers to the
            // same BorderInfo instance, and mOffset is left null.
            return new IconStyle(mImageWidth, mImageHeight, mBackground, mBorderInfo)
            {
                mOverlayIcon = mOverlayIcon,
                mText = mText
            };

        }
        //--------------------------------------------------------------------------

        public virtual IconStyle getOverlayStyleBottomLeft()
        {
            // Half-size copy without a box or border, shifted down by half the height so that it
            // sits in the lower-left quarter. From 64x64 it gives a 32x32 style at offset (0, 32).
            // Text and overlay icon are not carried over.
            return new IconStyle(mImageWidth / 2, mImageHeight / 2, BackgroundStyle.NoBox, null)
            {
                mOffset = new OffsetInfo(0, mImageHeight / 2)
            };
        }

        //--------------------------------------------------------------------------

        public virtual String getText()
        {
            return mText;
        }

        //--------------------------------------------------------------------------

        public virtual String getOverlayIcon()
        {
            return mOverlayIcon;
        }
        //--------------------------------------------------------------------------

        public virtual OffsetInfo getOffsetInfo()
        {
            return mOffset;
        }
        //--------------------------------------------------------------------------

        public override String ToString()
        {
            return StringHelper.ToString(
                mImageWidth,
                mImageHeight,
                mBackground,
                mText,
                mBorderInfo,
                mText,
                mOverlayIcon
                );
        }
    }
}
