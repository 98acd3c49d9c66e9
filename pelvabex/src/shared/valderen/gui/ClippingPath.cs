using Point2d = valderen.clustering.Point2d;

namespace shared.valderen.gui
{
    /// <summary>
    /// A path drawn on a screen of the given size. With clipping on, a line whose two ends lie
    /// beyond the same edge of the screen is not added (the pen only moves), so the parts of a
    /// long track far off screen cost the renderer nothing. getPosition gives the last point as
    /// it was given.
    /// </summary>
    public class ClippingPath : global::valderen.gui.Path
    {
        public int mWidth;
        public int mHeight;
        public bool mClip;
        private float mX;
        private float mY;

        public ClippingPath(int width, int height, bool clip)
        {
            mWidth = width;
            mHeight = height;
            mClip = clip;
        }

        public override void moveTo(float x, float y)
        {
            base.moveTo(x, y);
            mX = x;
            mY = y;
        }

        public override void lineTo(float x, float y)
        {
            if (mClip && (outcode(mX, mY) & outcode(x, y)) != 0)
            {
                base.moveTo(x, y);
            }
            else
            {
                base.lineTo(x, y);
            }
            mX = x;
            mY = y;
        }

        public virtual Point2d getPosition()
        {
            return new Point2d(mX, mY);
        }

        /// <summary>
        /// One bit for each screen edge the point lies beyond: left 1, right 2, top 4, bottom 8.
        /// </summary>
        private int outcode(float x, float y)
        {
            int code = 0;
            if (x < 0) code |= 1;
            else if (x > mWidth) code |= 2;
            if (y < 0) code |= 4;
            else if (y > mHeight) code |= 8;
            return code;
        }
    }
}
