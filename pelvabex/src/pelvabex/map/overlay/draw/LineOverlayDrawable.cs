/*
 * Converts a line overlay's world points into a pixel-space path once, at construction, and
 * strokes it with the overlay's line style.
 */
using valderen.gui;
using shared.valderen.location;
using shared.valderen.map;
using shared.valderen.map.overlay;
using shared.valderen.map.overlay.style;
using javax.microedition.lcdui;
using shared.valderen.draw;


namespace pelvabex.map.overlay.draw
{
    public class LineOverlayDrawable : AOverlayDrawable
    {
        public Path mPath;
        public LineStyle mLineStyle;

        public LineOverlayDrawable(LineOverlay ovl, IMapDescriptor pixelSpaceConverter)
            : base(pixelSpaceConverter)
        {
            this.mLineStyle = ovl.mLineStyle;
            this.mPath = new Path();
            this.mPath.CHECK_BORDER = 1000000000;
            // One two-element buffer is handed to every conversion; each result is consumed before
            // the next point is converted.
            int[] pos = new int[2];
            // With no points the path stays empty and the bounding box stays null, which isVisible
            // reads as visible everywhere.
            OverlayCoordinate[] points = ovl.getPoints();
            /* get path coordinates */
            if (points.Length == 0)
                return;
            
            int[] tmpPos = pixelSpaceConverter.toXyPoint(points[0].mWorldPos, pos);
            this.mPath.moveTo(tmpPos[0], tmpPos[1]);
            // Every point, the first included, is added to the bounding box.
            this.mBoundingBox = BoundingBox.createMinimalBox();
            this.mBoundingBox.update(tmpPos[0], tmpPos[1]);
            for (int i = 1; i < points.Length; i++)
            {
                tmpPos = pixelSpaceConverter.toXyPoint(points[i].mWorldPos, pos);
                this.mBoundingBox.update(tmpPos[0], tmpPos[1]);
                this.mPath.lineTo(tmpPos[0], tmpPos[1]);
            }
        }

        /// <summary>
        /// Pen size and colour are set on every call because the renderer draws many drawables on
        /// the same graphics; x and y shift the stored pixel path onto the target.
        /// </summary>
        public override void drawToGraphics(IGraphics grE, int x, int y)
        {
            Graphics gr = (Graphics)grE;
            GraphicsEx.setPenSize(gr, this.mLineStyle.mLineWidth);
            gr.setColor(this.mLineStyle.mLineColor);
            mPath.draw(gr, x, y);
        }
    }
}
