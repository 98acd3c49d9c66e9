using System;

namespace pelvabex.util
{
    public class IconStyle : java.lang.ObjectJava
    {
        /// <summary>
        /// the image must be transparent if using the image bg&lt;0x0F
        /// </summary>
        public enum BackgroundStyle
        {
            /// <summary>draw a icon box</summary>
            Box,
            /// <summary>image must be transparent and will be drawn as is on the screen</summary>
            NoBox,
            /// <summary>non-transparent images will be centered and drawn on the screen</summary>
            NoBoxCenter,
            /// <summary>non-transparent images will be scaled to the size of the icon and be drawn on the screen</summary>
            NoBoxScaleFill,
        }
        public int mImageWidth;
        public int mImageHeight;
        public BackgroundStyle mBackground;

        #region BorderInfo
        public class BorderInfo : java.lang.ObjectJava
        {
            public bool mRelative;
            /// <summary>
            /// EITHER in pixels
            /// OR as percentage if bool mRelative == true (0%=no border, 100%=border size = icon width)
            /// Normal VTM implementation: border in pixel == 20% of the icon width
            /// </summary>
            public int mValue;
            public BorderInfo(bool relative, int value)
            {
                mRelative = relative;
                mValue = value;
            }

            /// <summary>
            /// get the absolute border in pixels
            /// </summary>
            public virtual int getBorderAbsolute(int iconWidth)
            {
                if (mRelative)
                {
                    // Integer percentage of the width, truncated: width 45 and 20% give 9 pixels,
                    // width 44 gives 8.
                    return iconWidth * mValue / 100;
                }
                else
                {
                    // An absolute value is returned unchanged, independent of the icon width.
                    return mValue;
                }
            }
        }
        #endregion BorderInfo
        public BorderInfo mBorderInfo;
        public IconStyle(int imageWidth, int imageHeight, BackgroundStyle backgroundStyle)
            : this(imageWidth, imageHeight, backgroundStyle, null)
        {
        }
        public IconStyle(int imageWidth, int imageHeight, BackgroundStyle backgroundStyle, BorderInfo border)
        {
            // Odd sizes are rounded up to the next even number, e.g. 15 becomes 16, so an icon can
            // be centred on whole pixels; even sizes stay as they are.
            mImageWidth = imageWidth + imageWidth % 2; // enforce even size
            mImageHeight = imageHeight + imageHeight % 2; // enforce even size
            mBackground = backgroundStyle;
            mBorderInfo = border;
        }

        public virtual int getBorder()
        {
            if (mBorderInfo != null)
            {
                // Relative borders are computed from the already evened width.
                return mBorderInfo.getBorderAbsolute(mImageWidth);
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns a copy so the original style keeps its border; the BorderInfo object itself is
        /// shared, not copied.
        /// </summary>
        public virtual IconStyle withBorder(BorderInfo borderInfo)
        {
            IconStyle ret = cloneStyle();
            ret.mBorderInfo = borderInfo;
            return ret;
        }
        public virtual IconStyle cloneStyle()
        {
            // Passing the evened sizes back through the constructor keeps them unchanged, since
            // they are already even.
            return new IconStyle(mImageWidth, mImageHeight, mBackground, mBorderInfo);
        }
        public override String ToString()
        {
            return "IconStyle@" + hashCode();
        }
    }
}
