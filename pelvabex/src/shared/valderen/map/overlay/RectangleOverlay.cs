/*
 * An area overlay adding integer width and height fields to what AArea carries.
 */
using shared.valderen.util;
using shared.valderen.location;
using shared.valderen.map.overlay.style;



namespace shared.valderen.map.overlay
{
    public class RectangleOverlay: AArea
    {
        public int mWidth;
        public int mHeight;
        
        public RectangleOverlay()
        {
        }
    }
}
