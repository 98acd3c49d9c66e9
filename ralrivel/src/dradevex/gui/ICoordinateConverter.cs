/*
 * Converts image Points to world Coordinates and back.
 */
using System.Drawing;

namespace dradevex.gui
{
    public interface ICoordinateConverter
    {
        Coordinate convertImageToWorld(Point imageCoordinate);
        Point convertWorldToImage(Coordinate worldCoordinate);
    }
}
