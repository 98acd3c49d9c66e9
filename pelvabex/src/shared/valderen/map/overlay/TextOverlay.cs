/*
 * A text overlay holding colour, size, string and angle; the vector-based fillClusters indexes it
 * only at cluster level 0.
 */
using shared.valderen.util;
using shared.valderen.location;
using shared.valderen.map.overlay.style;

namespace shared.valderen.map.overlay
{
    public class TextOverlay : AOverlay
    {
        public int mColor;
        public double mTextSize;
        public string mText;
        public double mAngle;

    }
}
