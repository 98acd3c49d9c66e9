using valderen.gui;
using shared.valderen.location;
using shared.valderen.map;
using shared.valderen.map.overlay;
using javax.microedition.lcdui;
using shared.valderen.draw;

namespace pelvabex.map.overlay.draw
{
    /// <summary>
    /// Rectangle of the overlay's pixel width and height centred on its first point, filled and/or
    /// outlined depending on which styles are set; with no points nothing is drawn. The other
    /// shapes of a pixel size (EllipseOverlayDrawable) draw themselves in its place.
    /// </summary>
    public class RectangleOverlayDrawable : AOverlayDrawable
    {
        public AArea mOverlay;
        public int mWidth;
        public int mHeight;
        public int mX;
        public int mY;
        public bool mHasPoint;

        public RectangleOverlayDrawable(RectangleOverlay ovl, IMapDescriptor pixelSpaceConverter)
            : this(ovl, ovl.mWidth, ovl.mHeight, pixelSpaceConverter)
        {
        }

        protected RectangleOverlayDrawable(AArea ovl, int width, int height, IMapDescriptor pixelSpaceConverter)
            : base(pixelSpaceConverter)
        {
            this.mOverlay = ovl;
            this.mWidth = width;
            this.mHeight = height;
            OverlayCoordinate[] points = ovl.getPoints();
            if (points == null || points.Length == 0)
                return;

            int[] pos = pixelSpaceConverter.toXyPoint(points[0].mWorldPos, new int[2]);
            this.mX = pos[0] - width / 2;
            this.mY = pos[1] - height / 2;
            this.mHasPoint = true;
        }

        public override void drawToGraphics(IGraphics grE, int x, int y)
        {
            if (!mHasPoint)
                return;
            Graphics gr = (Graphics)grE;
            if (mOverlay.mFillStyle != null)
            {
                // Half-transparent fill in the style's colour, as for polygons.
                gr.setColor((mOverlay.mFillStyle.mFillColor & 0xFFFFFF) + unchecked((int)0x80000000));
                fillShape(gr, mX + x, mY + y);
            }
            if (mOverlay.mLineStyle != null)
            {
                GraphicsEx.setPenSize(gr, mOverlay.mLineStyle.mLineWidth);
                gr.setColor(mOverlay.mLineStyle.mLineColor);
                drawShape(gr, mX + x, mY + y);
            }
        }

        protected virtual void fillShape(Graphics gr, int x, int y)
        {
            gr.fillRect(x, y, mWidth, mHeight);
        }

        protected virtual void drawShape(Graphics gr, int x, int y)
        {
            gr.drawRect(x, y, mWidth, mHeight);
        }
    }
}
