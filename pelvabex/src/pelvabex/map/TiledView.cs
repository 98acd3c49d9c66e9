using javax.microedition.lcdui;
using shared;
using shared.valderen.util;

namespace pelvabex.map
{
    public class TiledView : java.lang.ObjectJava
    {
        public const int TOP_LEFT = 0;

        public const int TOP_RIGHT = 1;

        public const int BOTTOM_LEFT = 2;

        public const int BOTTOM_RIGHT = 3;

        public int mX;

        public int mY;

        public int mWidth;

        public int mHeight;

        public int mAnchor;

        public int mXPosition;

        public int mYPosition;

        public Image mImage;

        public int mCol;

        public int mRow;

        public TiledView()
        {
        }

        public TiledView(Image image, int col, int row)
        {
            mImage = image;
            mCol = col;
            mRow = row;
        }

        public virtual bool hasCR(int col, int row)
        {
            return mCol == col && mRow == row;
        }

        public override string ToString()
        {
            return string.Concat(new object[]
            {
                "Image:",
                mImage,
                " X:",
                mX,
                " Y:",
                mY,
                " Width:",
                mWidth,
                " Height:",
                mHeight,
                " XPosition:",
                mXPosition,
                " YPosition:",
                mYPosition,
                " Col:",
                mCol,
                " Row:",
                mRow
            });
        }

        /// <summary>
        /// Sets mXPosition and mYPosition of up to four views, picked by anchor, for the rotation
        /// codes 4 to 7; other codes change nothing. A later view with the same anchor replaces an
        /// earlier one. flag is true for a landscape viewport. Codes 4 and 5 need a TOP_LEFT view,
        /// and codes 6 and 7 need a TOP_LEFT view in both branches; without it these throw.
        /// </summary>
        public static void transform(TiledView[] views, int vw, int vh, int offset, int rot, bool quat)
        {
            int num = 0;
            int num2 = 0;
            TiledView tiledView = null;
            TiledView tiledView2 = null;
            TiledView tiledView3 = null;
            TiledView tiledView4 = null;
            bool flag = vw > vh;
            for (int i = 0; i < views.Length; i++)
            {
                TiledView tiledView5 = views[i];
                if (tiledView5 != null)
                {
                    switch (tiledView5.mAnchor)
                    {
                    case 0:
                        tiledView = tiledView5;
                        break;
                    case 1:
                        tiledView2 = tiledView5;
                        break;
                    case 2:
                        tiledView3 = tiledView5;
                        break;
                    case 3:
                        tiledView4 = tiledView5;
                        break;
                    }
                }
            }
            // In every case, when flag is set the offset moves views along Y, otherwise along X.
            switch (rot)
            {
            case 4:
                // With quat the shift equals offset, else 0. For example, offset 20 in portrait
                // places TOP_LEFT at x = -20 and TOP_RIGHT at mWidth - 20.
                num = (quat ? offset : 0);
                if (flag)
                {
                    tiledView.mXPosition = 0;
                    tiledView.mYPosition = -num;
                }
                else
                {
                    tiledView.mXPosition = -num;
                    tiledView.mYPosition = 0;
                }
                if (tiledView2 != null)
                {
                    if (flag)
                    {
                        tiledView2.mXPosition = tiledView.mWidth;
                        tiledView2.mYPosition = -num;
                    }
                    else
                    {
                        tiledView2.mXPosition = tiledView.mWidth - num;
                        tiledView2.mYPosition = 0;
                    }
                }
                if (tiledView3 != null)
                {
                    if (flag)
                    {
                        tiledView3.mXPosition = 0;
                        tiledView3.mYPosition = tiledView.mHeight - num;
                    }
                    else
                    {
                        tiledView3.mXPosition = -num;
                        tiledView3.mYPosition = tiledView.mHeight;
                    }
                }
                if (tiledView4 != null)
                {
                    if (flag)
                    {
                        tiledView4.mXPosition = tiledView.mWidth;
                        tiledView4.mYPosition = tiledView.mHeight - num;
                        return;
                    }
                    tiledView4.mXPosition = tiledView.mWidth - num;
                    tiledView4.mYPosition = tiledView.mHeight;
                    return;
                }
                break;
            case 5:
            {
                // Mirrors case 4 from the far corner. TOP_LEFT goes to the bottom-right of the
                // viewport and the other views sit to its left or above it.
                num = (quat ? offset : 0);
                if (flag)
                {
                    // For example, vw 480, width 256 and offset 0 give an x of 224.
                    tiledView.mXPosition = vw - tiledView.mWidth;
                    tiledView.mYPosition = vh - (tiledView.mHeight - num);
                }
                else
                {
                    tiledView.mXPosition = vw - (tiledView.mWidth - num);
                    tiledView.mYPosition = vh - tiledView.mHeight;
                }
                if (tiledView2 != null)
                {
                    if (flag)
                    {
                        tiledView2.mXPosition = 0;
                        tiledView2.mYPosition = vh - (tiledView.mHeight - num);
                    }
                    else
                    {
                        tiledView2.mXPosition = -num;
                        tiledView2.mYPosition = vh - tiledView.mHeight;
                    }
                }
                if (tiledView3 != null)
                {
                    if (flag)
                    {
                        tiledView3.mXPosition = vw - tiledView.mWidth;
                        tiledView3.mYPosition = -num;
                    }
                    else
                    {
                        tiledView3.mXPosition = vw - (tiledView.mWidth - num);
                        tiledView3.mYPosition = 0;
                    }
                }
                if (tiledView4 != null)
                {
                    if (flag)
                    {
                        tiledView4.mXPosition = 0;
                        tiledView4.mYPosition = -num;
                        return;
                    }
                    tiledView4.mXPosition = -num;
                    tiledView4.mYPosition = 0;
                    return;
                }
                else
                {
                    break;
                }
            }
            case 6:
                // The shift always applies here, while num2 adds an extra gap on the other axis
                // only when quat is false.
                num = offset;
                num2 = (quat ? 0 : num);
                // Layouts are built in the 90-degree rotated frame, so a view's height is used as
                // an X span and its width as a Y span.
                if (tiledView2 != null)
                {
                    if (flag)
                    {
                        tiledView.mXPosition = num2;
                        // TOP_LEFT is placed below TOP_RIGHT, one TOP_RIGHT width further down.
                        tiledView.mYPosition = tiledView2.mWidth - num;
                        tiledView2.mXPosition = num2;
                        tiledView2.mYPosition = -num;
                    }
                    else
                    {
                        tiledView.mXPosition = -num;
                        tiledView.mYPosition = tiledView2.mWidth + num2;
                        tiledView2.mXPosition = -num;
                        tiledView2.mYPosition = num2;
                    }
                    if (tiledView4 != null)
                    {
                        if (flag)
                        {
                            tiledView4.mXPosition = tiledView2.mHeight + num2;
                            tiledView4.mYPosition = -num;
                        }
                        else
                        {
                            tiledView4.mXPosition = tiledView2.mHeight - num;
                            tiledView4.mYPosition = num2;
                        }
                    }
                    if (tiledView3 != null)
                    {
                        if (flag)
                        {
                            tiledView3.mXPosition = tiledView.mHeight + num2;
                            tiledView3.mYPosition = tiledView2.mWidth - num;
                            return;
                        }
                        tiledView3.mXPosition = tiledView.mHeight - num;
                        tiledView3.mYPosition = tiledView2.mWidth + num2;
                        return;
                    }
                }
                else
                {
                    // Without TOP_RIGHT, only TOP_LEFT and BOTTOM_LEFT are laid out and
                    // BOTTOM_RIGHT is not placed.
                    if (flag)
                    {
                        tiledView.mXPosition = num2;
                        tiledView.mYPosition = -num;
                    }
                    else
                    {
                        tiledView.mXPosition = -num;
                        tiledView.mYPosition = num2;
                    }
                    if (tiledView3 != null)
                    {
                        if (flag)
                        {
                            tiledView3.mXPosition = tiledView.mHeight + num2;
                            tiledView3.mYPosition = -num;
                            return;
                        }
                        tiledView3.mXPosition = tiledView.mHeight - num;
                        tiledView3.mYPosition = num2;
                    }
                }
                break;
            case 7:
                // The opposite rotation to case 6. Here BOTTOM_LEFT takes the origin corner and
                // TOP_LEFT is placed after it.
                num = offset;
                num2 = (quat ? 0 : num);
                if (tiledView3 != null)
                {
                    if (flag)
                    {
                        tiledView.mXPosition = tiledView3.mHeight + num2;
                        tiledView.mYPosition = -num;
                        tiledView3.mXPosition = num2;
                        tiledView3.mYPosition = -num;
                    }
                    else
                    {
                        tiledView.mXPosition = tiledView3.mHeight - num;
                        tiledView.mYPosition = num2;
                        tiledView3.mXPosition = -num;
                        tiledView3.mYPosition = num2;
                    }
                    if (tiledView2 != null)
                    {
                        if (flag)
                        {
                            // TOP_RIGHT shares TOP_LEFT's X, so TOP_LEFT must already be set just
                            // above.
                            tiledView2.mXPosition = tiledView.mXPosition;
                            tiledView2.mYPosition = tiledView3.mWidth - num;
                        }
                        else
                        {
                            tiledView2.mXPosition = tiledView.mXPosition;
                            tiledView2.mYPosition = tiledView3.mWidth + num2;
                        }
                    }
                    if (tiledView4 != null)
                    {
                        if (flag)
                        {
                            tiledView4.mXPosition = num2;
                            tiledView4.mYPosition = tiledView3.mWidth - num;
                            return;
                        }
                        tiledView4.mXPosition = -num;
                        tiledView4.mYPosition = tiledView3.mWidth + num2;
                        return;
                    }
                }
                else
                {
                    // Without BOTTOM_LEFT, only TOP_LEFT and TOP_RIGHT are placed.
                    if (flag)
                    {
                        tiledView.mXPosition = num2;
                        tiledView.mYPosition = -num;
                    }
                    else
                    {
                        tiledView.mXPosition = -num;
                        tiledView.mYPosition = num2;
                    }
                    if (tiledView2 != null)
                    {
                        if (flag)
                        {
                            tiledView2.mXPosition = num2;
                            tiledView2.mYPosition = tiledView.mWidth - num;
                            return;
                        }
                        tiledView2.mXPosition = -num;
                        tiledView2.mYPosition = tiledView.mWidth + num2;
                    }
                }
                break;
            }
        }
    }
}
