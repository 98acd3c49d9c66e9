/*
 * Extends AArea with two integer fields, a width and a height.
 */
using pelvabex.map;

namespace pelvabex.map.overlay
{
	public class EllipseOverlay : AArea
	{
		public int mWidth;

		public int mHeight;
	}
}
