/*
 * An area overlay whose behavior all comes from AArea.
 */
namespace pelvabex.map.overlay
{
    public class PolygonOverlay : AArea
    {
    }
}
