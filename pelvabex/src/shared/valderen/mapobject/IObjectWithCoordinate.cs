using Point2d = valderen.clustering.Point2d;

namespace shared.valderen.mapobject
{
    /// <summary>
    /// An object placed by one or more points, x as longitude and y as latitude.
    /// </summary>
    public interface IObjectWithCoordinate
    {
        Point2d[] getPoints();
    }
}
