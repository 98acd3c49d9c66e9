/*
 * Adds a line style and a fill style to overlays that enclose an area.
 */
using shared.valderen.map.overlay.style;

namespace shared.valderen.map.overlay
{
    public abstract class AArea : AOverlay
    {
        public LineStyle mLineStyle;
        public FillStyle mFillStyle;
    }
}
