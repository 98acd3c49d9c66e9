/*
 * Draws the overlays in four passes by state, so each hovered or selected overlay is painted over
 * the plain ones.
 */
using System.Drawing;

namespace dradevex.gui
{
	public class SelectableRectangleOverlayCollection : OverlayCollection
	{
		private void drawOverlays(Graphics gr, bool selected, bool mouseOver)
		{
			// Each overlay is cast to SelectableRectangleOverlay, so any other type in Overlays
			// throws.
			foreach (SelectableRectangleOverlay overlay in Overlays)
			{			
				if (overlay.Selected==selected && overlay.MouseOver==mouseOver)
				{
					overlay.draw(gr);
				}				
			}
		}

		public override void draw(Graphics gr)
		{
			drawOverlays(gr, false, false);
			drawOverlays(gr, true, false);
			drawOverlays(gr, false, true);
			drawOverlays(gr, true, true);
		}
	}
}
