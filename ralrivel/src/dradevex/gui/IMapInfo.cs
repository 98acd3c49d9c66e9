/*
 * Minimal map information contract that exposes only a double scale.
 */
namespace dradevex.gui
{
    public interface IMapInfo
    {
        double getScale();
    }
}
