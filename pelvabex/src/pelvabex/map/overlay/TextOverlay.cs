/*
 * Extends AOverlay with text, a color, a text size and an angle.
 */
using pelvabex.map;
using pelvabex.location;

namespace pelvabex.map.overlay
{
	public class TextOverlay : AOverlay
	{
		public int mColor;

		public double mTextSize;

		public string mText;

		public double mAngle;
	}
}
