/*
 * Wraps one coordinate, which the no-argument constructor leaves null and the three-number
 * constructor builds from latitude, longitude and altitude. The two public pixel fields are not
 * set here and stay zero until other code writes them.
 */
using shared.valderen.location;

namespace shared.valderen.mapobject
{
    public class GeoPoint : GeoObject
    {
        public GeoPoint()
        {
            mCoordinate = null;
        }

        public GeoPoint(Coordinate coordinate)
        {
            mCoordinate = coordinate;
        }

        public GeoPoint(double latitude, double longitude, float altitude)
        {
            mCoordinate = new Coordinate(latitude, longitude, altitude);
        }

        public virtual Coordinate getCoordinate()
        {
            return mCoordinate;
        }

        public virtual void setCoordinate(Coordinate coordinate)
        {
            mCoordinate = coordinate;
        }

        public Coordinate mCoordinate;
        public int mPixelPosX;
        public int mPixelPosY;
    }
}
