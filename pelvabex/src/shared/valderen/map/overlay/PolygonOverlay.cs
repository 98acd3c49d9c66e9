/*
 * An area overlay that InMemoryOverlaySource also registers under the interior cluster addresses
 * closeHoles reports.
 */
namespace shared.valderen.map.overlay
{
    public class PolygonOverlay: AArea
    {
        public PolygonOverlay()
        {
        }
    }
}
