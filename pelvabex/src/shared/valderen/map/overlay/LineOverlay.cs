/*
 * An AOverlay that also carries a LineStyle for its points.
 */
using shared.valderen.map.overlay.style;
using shared.valderen.util;

namespace shared.valderen.map.overlay
{
    public class LineOverlay: AOverlay
    {
        public LineStyle mLineStyle;
    }
}
