/*
 * Turns a polygon overlay's world points into a closed pixel-space path at construction and draws
 * it with an optional fill and an optional outline from the overlay's styles.
 */
using valderen.gui;
using shared.valderen.location;
using shared.valderen.map;
using shared.valderen.map.overlay;
using javax.microedition.lcdui;
using shared.valderen.draw;

namespace pelvabex.map.overlay.draw
{
    public class PolygonOverlayDrawable : AOverlayDrawable
    {
        public Path mPath;
        public PolygonOverlay mOverlay;

        public PolygonOverlayDrawable(PolygonOverlay ovl, IMapDescriptor pixelSpaceConverter)
            : base(pixelSpaceConverter)
        {
            this.mOverlay = ovl;
            this.mPath = new Path();
            this.mPath.CHECK_BORDER = 1000000000;
            int[] pos = new int[2];
            // An empty point list leaves the path empty and the bounding box null.
            OverlayCoordinate[] points = ovl.getPoints();
            /* get path coordinates */
            if (points.Length == 0)
                return;
            
            int[] tmpPos = pixelSpaceConverter.toXyPoint(points[0].mWorldPos, pos);
            this.mPath.moveTo(tmpPos[0], tmpPos[1]);
            this.mBoundingBox = BoundingBox.createMinimalBox();
            this.mBoundingBox.update(tmpPos[0], tmpPos[1]);
            for (int i = 1; i < points.Length; i++)
            {
                tmpPos = pixelSpaceConverter.toXyPoint(points[i].mWorldPos, pos);
                this.mPath.lineTo(tmpPos[0], tmpPos[1]);
                this.mBoundingBox.update(tmpPos[0], tmpPos[1]);
            }
            // Closing joins the last point back to the first, so fill and outline cover the full
            // ring.
            this.mPath.closePath();
        }

        public override void drawToGraphics(IGraphics grE, int x, int y)
        {
            Graphics gr = (Graphics)grE;
            // Fill runs before the outline so the line lies over the fill; either step is skipped
            // when its style is null.
            if (mOverlay.mFillStyle != null)
            {
                // The low 24 bits are kept and the top byte forced to 0x80, so 0xFF00FF00 becomes
                // 0x8000FF00 whatever the original top byte.
                int fillColor = (mOverlay.mFillStyle.mFillColor & 0xFFFFFF) + unchecked((int)0x80000000);
                gr.setColor(fillColor);
                this.mPath.fill(gr, x, y);
            }
            if (mOverlay.mLineStyle != null)
            {
                GraphicsEx.setPenSize(gr, this.mOverlay.mLineStyle.mLineWidth);
                gr.setColor(this.mOverlay.mLineStyle.mLineColor);
                mPath.draw(gr, x, y);
            }
        }
    }
}
