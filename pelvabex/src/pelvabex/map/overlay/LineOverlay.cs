/*
 * Extends AOverlay with one field holding a LineStyle, a width and color.
 */
using pelvabex.map;
using pelvabex.map.overlay.style;

namespace pelvabex.map.overlay
{
	public class LineOverlay : AOverlay
	{
		public LineStyle mLineStyle;
	}
}
