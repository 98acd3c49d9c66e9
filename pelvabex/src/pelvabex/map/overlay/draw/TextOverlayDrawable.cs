/*
 * Places a text overlay's string at the pixel position of its first point, computed once at
 * construction, and draws it in the overlay's colour.
 */
using shared.valderen.map.overlay;
using shared.valderen.map;

namespace pelvabex.map.overlay.draw
{
    using javax.microedition.lcdui;
    using shared.valderen.draw;

    public class TextOverlayDrawable : AOverlayDrawable
    {
        public TextOverlay mOverlay;
        public int mX;
        public int mY;

        /// <summary>
        /// Only the first point is used; with no points mX and mY stay 0, so the text lands at the
        /// draw offset itself.
        /// </summary>
        public TextOverlayDrawable(TextOverlay ovl, IMapDescriptor pixelSpaceConverter)
            : base(pixelSpaceConverter)
        {
            this.mOverlay = ovl;
            int[] pos = new int[2];
            var points = ovl.getPoints();
            /* get path coordinates */
            if (points.Length == 0)
                return;
            
            var tmpPos = pixelSpaceConverter.toXyPoint(points[0].mWorldPos, pos);
            this.mX = tmpPos[0];
            this.mY = tmpPos[1];
        }

        public override void drawToGraphics(IGraphics grE, int x, int y)
        {
            Graphics gr = (Graphics)grE;
            int xx = mX + x;
            int yy = mY + y;
            gr.setColor(mOverlay.mColor);
            gr.drawString(mOverlay.mText, xx, yy, 48);
        }
    }
}
