using shared.valderen.map;
using shared.valderen.map.overlay;
using javax.microedition.lcdui;

namespace pelvabex.map.overlay.draw
{
    /// <summary>
    /// Ellipse of the overlay's pixel width and height centred on its first point, filled and/or
    /// outlined as the rectangle is.
    /// </summary>
    public class EllipseOverlayDrawable : RectangleOverlayDrawable
    {
        public EllipseOverlayDrawable(EllipseOverlay ovl, IMapDescriptor pixelSpaceConverter)
            : base(ovl, ovl.mWidth, ovl.mHeight, pixelSpaceConverter)
        {
        }

        protected override void fillShape(Graphics gr, int x, int y)
        {
            gr.fillArc(x, y, mWidth, mHeight, 0, 360);
        }

        protected override void drawShape(Graphics gr, int x, int y)
        {
            gr.drawArc(x, y, mWidth, mHeight, 0, 360);
        }
    }
}
