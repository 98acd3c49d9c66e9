/*
 * Adapts a javax.microedition.location Coordinates object to the shared Coordinate type, and every
 * read, write, distance and azimuth call is forwarded to the wrapped locCoor. Setters check
 * latitude and longitude ranges before storing them and throw IllegalArgumentException with the
 * rejected value in the message. The distance methods cast the other coordinate to
 * CoordinateInternal, so only instances of this class can be compared.
 */
using shared.valderen.location;
namespace pelvabex.location
{
    public class CoordinateInternal : Coordinate
    {
        public javax.microedition.location.Coordinates locCoor;

        private void initMembers()
        {
            locCoor = null;
        }

        /// <summary>
        /// Starts at latitude 0, longitude 0, altitude -1, so isValid reports false until a
        /// latitude is set.
        /// </summary>
        public CoordinateInternal()
        {
            initMembers();
            locCoor = new javax.microedition.location.Coordinates(0, 0, -1);
            this.This = this;
        }

        public CoordinateInternal(javax.microedition.location.Coordinates coor)
        {
            initMembers();
            locCoor = coor;
            this.This = this;
        }

        /// <summary>
        /// Takes the qualified coordinates of the fix; the location's other data is not kept.
        /// </summary>
        public CoordinateInternal(javax.microedition.location.Location loc)
            : this((javax.microedition.location.Coordinates)loc.getQualifiedCoordinates())
        {
        }

        /// <summary>
        /// A missing altitude (NaN) is reported as 0.
        /// </summary>
        public override float getAltitude()
        {
            float altitude = locCoor.getAltitude();
            if (java.lang.FloatJava.isNaN(altitude))
            {
                return 0;
            }
            return altitude;
        }

        public override double getLatitude()
        {
            return locCoor.getLatitude();
        }

        public override double getLongitude()
        {
            return locCoor.getLongitude();
        }

        public override void setAltitude(float altitude)
        {
            locCoor.setAltitude(altitude);
        }

        /// <summary>
        /// NaN fails the range test as well, so it is rejected like 91 or -91.
        /// </summary>
        public override void setLatitude(double latitude)
        {
            if (!java.lang.DoubleJava.isNaN(latitude) && latitude >= -90 && latitude <= 90)
            {
                locCoor.setLatitude((float)latitude);
            }
            else
            {
                throw new java.lang.IllegalArgumentException(shared.valderen.util.StringHelper.replaceVariables(shared.valderen.lang.StringTable.mError_0052, new string[] { "" + latitude }));
            }
        }

        public override void setLongitude(double longitude)
        {
            if (!java.lang.DoubleJava.isNaN(longitude) && longitude >= -180 && longitude <= 180)
            {
                locCoor.setLongitude((float)longitude);
            }
            else
            {
                throw new java.lang.IllegalArgumentException(shared.valderen.util.StringHelper.replaceVariables(shared.valderen.lang.StringTable.mError_0053, new string[] { "" + longitude }));
            }
        }

        /// <summary>
        /// Only latitude counts: anything within 0.1 of the equator, such as 0.05, is treated as
        /// not yet set, whatever the longitude.
        /// </summary>
        public override bool isValid()
        {
            return locCoor.getLatitude() > 0.1 || locCoor.getLatitude() < -0.1;
        }

        public override double distanceWithoutAltitude(Coordinate to)
        {
            CoordinateInternal to2 = (CoordinateInternal)to;
            return locCoor.distance(to2.locCoor);
        }

        /// <summary>
        /// Passes the horizontal distance to the inherited calDistanceWithAltitude together with
        /// the target coordinate.
        /// </summary>
        public override double distance(Coordinate to)
        {
            CoordinateInternal to2 = (CoordinateInternal)to;
            double dis = locCoor.distance(to2.locCoor);
            return calDistanceWithAltitude(dis, to);
        }

        public override float azimuthTo(Coordinate to)
        {
            CoordinateInternal to2 = (CoordinateInternal)to;
            return locCoor.azimuthTo(to2.locCoor);
        }

        /// <summary>
        /// Copies through the setters, so range checks apply and a NaN altitude is copied as 0.
        /// </summary>
        public override Coordinate cloneCoordinate()
        {
            CoordinateInternal coor = new CoordinateInternal();
            coor.setLatitude(this.getLatitude());
            coor.setLongitude(this.getLongitude());
            coor.setAltitude(this.getAltitude());
            return coor;
        }
    }
}
