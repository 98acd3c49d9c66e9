/*
 * Holds an image with the column and row it shows, plus a size, an anchor corner and a computed
 * position, and lays out up to four such views in a viewport. transform sorts the views by their
 * anchor field. It then computes each view's mXPosition and mYPosition from the viewport size, an
 * offset, a rotation code and the quat flag. The step between neighbours is taken from the
 * TOP_LEFT view's size, or, for codes 6 and 7, from the TOP_RIGHT or BOTTOM_LEFT view's size.
 * mWidth, mHeight and mAnchor must be set before transform reads them, and hasCR lets a caller
 * find the view for a given column and row.
 */
using javax.microedition.lcdui;
using shared;
using shared.valderen.util;

namespace pelvabex.map
{
    public class TiledView : java.lang.ObjectJava
    {
        /// <summary>
        /// Values for mAnchor. transform matches only these four in its switch, so it skips a view
        /// with any other anchor value.
        /// </summary>
        public const int TOP_LEFT = 0;

        public const int TOP_RIGHT = 1;

        public const int BOTTOM_LEFT = 2;

        public const int BOTTOM_RIGHT = 3;

        public int mX;

        public int mY;

        /// <summary>
        /// Width and height are inputs to transform, not outputs. Neighbouring views are stepped by
        /// the anchor view's size rather than by their own, so these must be set before transform
        /// runs.
        /// </summary>
        public int mWidth;

        public int mHeight;

        /// <summary>
        /// Must hold one of the four anchor constants for transform to place this view.
        /// </summary>
        public int mAnchor;

        /// <summary>
        /// Output of transform, measured from the viewport's top-left corner. It is negative
        /// whenever a positive offset shifts a view past that edge.
        /// </summary>
        public int mXPosition;

        public int mYPosition;

        public Image mImage;

        /// <summary>
        /// The column and row this view shows, which hasCR compares.
        /// </summary>
        public int mCol;

        public int mRow;

        public TiledView()
        {
        }

        /// <summary>
        /// Size, anchor and positions stay at zero, so a view built here counts as TOP_LEFT until
        /// mAnchor is set.
        /// </summary>
        public TiledView(Image image, int col, int row)
        {
            mImage = image;
            mCol = col;
            mRow = row;
        }

        /// <summary>
        /// Both values must match exactly; no index base conversion is applied.
        /// </summary>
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
        /// earlier one. landscape is true when vw > vh. Codes 4 and 5 need a TOP_LEFT view,
        /// and codes 6 and 7 need a TOP_LEFT view in both branches; without it these throw.
        /// </summary>
        public static void transform(TiledView[] views, int vw, int vh, int offset, int rot, bool quat)
        {
            // shift moves views back along one axis, while gap, nonzero only in codes 6 and 7,
            // pushes them forward along the other.
            int shift = 0;
            int gap = 0;
            TiledView topLeft = null;
            TiledView topRight = null;
            TiledView bottomLeft = null;
            TiledView bottomRight = null;
            // The test is strictly greater, so a square viewport takes the portrait branches.
            bool landscape = vw > vh;
            for (int i = 0; i < views.Length; i++)
            {
                TiledView view = views[i];
                // Null entries are skipped, so the array may have holes or be longer than four.
                if (view != null)
                {
                    switch (view.mAnchor)
                    {
                    case TOP_LEFT:
                        topLeft = view;
                        break;
                    case TOP_RIGHT:
                        topRight = view;
                        break;
                    case BOTTOM_LEFT:
                        bottomLeft = view;
                        break;
                    case BOTTOM_RIGHT:
                        bottomRight = view;
                        break;
                    }
                }
            }
            // In every case, when landscape is set the offset moves views along Y, otherwise along X.
            switch (rot)
            {
            case 4:
                // With quat the shift equals offset, else 0. For example, offset 20 in portrait
                // places TOP_LEFT at x = -20 and TOP_RIGHT at mWidth - 20.
                shift = (quat ? offset : 0);
                if (landscape)
                {
                    topLeft.mXPosition = 0;
                    topLeft.mYPosition = -shift;
                }
                else
                {
                    topLeft.mXPosition = -shift;
                    topLeft.mYPosition = 0;
                }
                // Neighbours sit one TOP_LEFT cell away, using TOP_LEFT's size rather than their
                // own. In landscape with shift 20 and a 256 by 256 TOP_LEFT, BOTTOM_LEFT lands at
                // y = 236.
                if (topRight != null)
                {
                    if (landscape)
                    {
                        topRight.mXPosition = topLeft.mWidth;
                        topRight.mYPosition = -shift;
                    }
                    else
                    {
                        topRight.mXPosition = topLeft.mWidth - shift;
                        topRight.mYPosition = 0;
                    }
                }
                if (bottomLeft != null)
                {
                    if (landscape)
                    {
                        bottomLeft.mXPosition = 0;
                        bottomLeft.mYPosition = topLeft.mHeight - shift;
                    }
                    else
                    {
                        bottomLeft.mXPosition = -shift;
                        bottomLeft.mYPosition = topLeft.mHeight;
                    }
                }
                if (bottomRight != null)
                {
                    if (landscape)
                    {
                        bottomRight.mXPosition = topLeft.mWidth;
                        bottomRight.mYPosition = topLeft.mHeight - shift;
                        // Returning here or breaking below ends the method the same way, since
                        // nothing follows the switch.
                        return;
                    }
                    bottomRight.mXPosition = topLeft.mWidth - shift;
                    bottomRight.mYPosition = topLeft.mHeight;
                    return;
                }
                break;
            case 5:
            {
                // Mirrors case 4 from the far corner. TOP_LEFT goes to the bottom-right of the
                // viewport and the other views sit to its left or above it.
                shift = (quat ? offset : 0);
                if (landscape)
                {
                    // For example, vw 480, width 256 and offset 0 give an x of 224.
                    topLeft.mXPosition = vw - topLeft.mWidth;
                    // In landscape the shift is taken off the height, so vh 320, height 256 and
                    // shift 20 give a y of 84.
                    topLeft.mYPosition = vh - (topLeft.mHeight - shift);
                }
                else
                {
                    topLeft.mXPosition = vw - (topLeft.mWidth - shift);
                    topLeft.mYPosition = vh - topLeft.mHeight;
                }
                if (topRight != null)
                {
                    if (landscape)
                    {
                        // TOP_RIGHT goes to the left edge, on the same Y as TOP_LEFT, because the
                        // layout is mirrored.
                        topRight.mXPosition = 0;
                        topRight.mYPosition = vh - (topLeft.mHeight - shift);
                    }
                    else
                    {
                        topRight.mXPosition = -shift;
                        topRight.mYPosition = vh - topLeft.mHeight;
                    }
                }
                if (bottomLeft != null)
                {
                    if (landscape)
                    {
                        // BOTTOM_LEFT shares TOP_LEFT's X and sits at the top edge, pulled up by
                        // the shift in landscape.
                        bottomLeft.mXPosition = vw - topLeft.mWidth;
                        bottomLeft.mYPosition = -shift;
                    }
                    else
                    {
                        bottomLeft.mXPosition = vw - (topLeft.mWidth - shift);
                        bottomLeft.mYPosition = 0;
                    }
                }
                if (bottomRight != null)
                {
                    if (landscape)
                    {
                        bottomRight.mXPosition = 0;
                        bottomRight.mYPosition = -shift;
                        return;
                    }
                    bottomRight.mXPosition = -shift;
                    bottomRight.mYPosition = 0;
                    return;
                }
                else
                {
                    break;
                }
            }
            case 6:
                // The shift always applies here, while gap adds an extra gap on the other axis
                // only when quat is false.
                shift = offset;
                gap = (quat ? 0 : shift);
                // Layouts are built in the 90-degree rotated frame, so a view's height is used as
                // an X span and its width as a Y span.
                if (topRight != null)
                {
                    if (landscape)
                    {
                        topLeft.mXPosition = gap;
                        // TOP_LEFT is placed below TOP_RIGHT, one TOP_RIGHT width further down.
                        topLeft.mYPosition = topRight.mWidth - shift;
                        topRight.mXPosition = gap;
                        topRight.mYPosition = -shift;
                    }
                    else
                    {
                        // In portrait the roles of the axes swap: shift pulls views left and gap
                        // pushes them down. With offset 10, quat false and a TOP_RIGHT width of
                        // 256, TOP_LEFT lands at (-10, 266).
                        topLeft.mXPosition = -shift;
                        topLeft.mYPosition = topRight.mWidth + gap;
                        topRight.mXPosition = -shift;
                        topRight.mYPosition = gap;
                    }
                    if (bottomRight != null)
                    {
                        if (landscape)
                        {
                            // BOTTOM_RIGHT shares TOP_RIGHT's Y and is moved one TOP_RIGHT height
                            // along X.
                            bottomRight.mXPosition = topRight.mHeight + gap;
                            bottomRight.mYPosition = -shift;
                        }
                        else
                        {
                            bottomRight.mXPosition = topRight.mHeight - shift;
                            bottomRight.mYPosition = gap;
                        }
                    }
                    if (bottomLeft != null)
                    {
                        if (landscape)
                        {
                            // BOTTOM_LEFT shares TOP_LEFT's Y and is moved one TOP_LEFT height
                            // along X, which closes the grid.
                            bottomLeft.mXPosition = topLeft.mHeight + gap;
                            bottomLeft.mYPosition = topRight.mWidth - shift;
                            return;
                        }
                        bottomLeft.mXPosition = topLeft.mHeight - shift;
                        bottomLeft.mYPosition = topRight.mWidth + gap;
                        return;
                    }
                }
                else
                {
                    // Without TOP_RIGHT, only TOP_LEFT and BOTTOM_LEFT are laid out and
                    // BOTTOM_RIGHT is not placed.
                    if (landscape)
                    {
                        topLeft.mXPosition = gap;
                        topLeft.mYPosition = -shift;
                    }
                    else
                    {
                        topLeft.mXPosition = -shift;
                        topLeft.mYPosition = gap;
                    }
                    if (bottomLeft != null)
                    {
                        if (landscape)
                        {
                            bottomLeft.mXPosition = topLeft.mHeight + gap;
                            bottomLeft.mYPosition = -shift;
                            return;
                        }
                        // Without a return here the break follows, and the result is the same.
                        bottomLeft.mXPosition = topLeft.mHeight - shift;
                        bottomLeft.mYPosition = gap;
                    }
                }
                break;
            case 7:
                // The opposite rotation to case 6. Here BOTTOM_LEFT takes the origin corner and
                // TOP_LEFT is placed after it.
                shift = offset;
                gap = (quat ? 0 : shift);
                if (bottomLeft != null)
                {
                    if (landscape)
                    {
                        // BOTTOM_LEFT's height is the X step. With landscape, quat true and a
                        // height of 200, gap is 0, so TOP_LEFT lands at x = 200.
                        topLeft.mXPosition = bottomLeft.mHeight + gap;
                        topLeft.mYPosition = -shift;
                        bottomLeft.mXPosition = gap;
                        bottomLeft.mYPosition = -shift;
                    }
                    else
                    {
                        topLeft.mXPosition = bottomLeft.mHeight - shift;
                        topLeft.mYPosition = gap;
                        bottomLeft.mXPosition = -shift;
                        bottomLeft.mYPosition = gap;
                    }
                    if (topRight != null)
                    {
                        if (landscape)
                        {
                            // TOP_RIGHT shares TOP_LEFT's X, so TOP_LEFT must already be set just
                            // above.
                            topRight.mXPosition = topLeft.mXPosition;
                            topRight.mYPosition = bottomLeft.mWidth - shift;
                        }
                        else
                        {
                            topRight.mXPosition = topLeft.mXPosition;
                            topRight.mYPosition = bottomLeft.mWidth + gap;
                        }
                    }
                    if (bottomRight != null)
                    {
                        if (landscape)
                        {
                            // BOTTOM_RIGHT shares BOTTOM_LEFT's X and sits one BOTTOM_LEFT width
                            // further along Y.
                            bottomRight.mXPosition = gap;
                            bottomRight.mYPosition = bottomLeft.mWidth - shift;
                            return;
                        }
                        bottomRight.mXPosition = -shift;
                        bottomRight.mYPosition = bottomLeft.mWidth + gap;
                        return;
                    }
                }
                else
                {
                    // Without BOTTOM_LEFT, only TOP_LEFT and TOP_RIGHT are placed.
                    if (landscape)
                    {
                        topLeft.mXPosition = gap;
                        topLeft.mYPosition = -shift;
                    }
                    else
                    {
                        topLeft.mXPosition = -shift;
                        topLeft.mYPosition = gap;
                    }
                    if (topRight != null)
                    {
                        if (landscape)
                        {
                            topRight.mXPosition = gap;
                            // TOP_RIGHT shares TOP_LEFT's X and follows it along Y by TOP_LEFT's
                            // width.
                            topRight.mYPosition = topLeft.mWidth - shift;
                            return;
                        }
                        topRight.mXPosition = -shift;
                        topRight.mYPosition = topLeft.mWidth + gap;
                    }
                }
                break;
            }
        }
    }
}
