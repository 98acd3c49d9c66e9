/*
 * Area overlay that also carries an integer width and height.
 */
namespace shared.valderen.map.overlay
{
    public class EllipseOverlay : AArea
    {
        public int mWidth;
        public int mHeight;
    }
}
