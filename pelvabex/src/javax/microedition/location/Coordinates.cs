/*
 * Keeps a geographic position in plain fields that setters may change after construction, so each
 * distance or azimuth call works from the current values. Both queries run the same iterative
 * ellipsoid routine and take one element of its two-element result, so each query runs it once in
 * full. QualifiedCoordinates adds two accuracy figures to the inherited position, and Orientation
 * keeps a compass reading with its magnetic flag.
 */
using java.lang;

namespace javax.microedition.location
{
    /// <summary>
    /// A point on the WGS84 ellipsoid: latitude and longitude in degrees, altitude in meters.
    /// Distances and azimuths are worked out on the ellipsoid (Vincenty's inverse formula).
    /// </summary>
    public class Coordinates : java.lang.ObjectJava
    {
        private const double WGS84_A = 6378137.0;
        /// <summary>
        /// Flattening: dividing by the double literal makes the whole expression double, so it is
        /// not cut to 0 by integer division.
        /// </summary>
        private const double WGS84_F = 1 / 298.257223563;

        private double mLatitude;
        private double mLongitude;
        private float mAltitude;

        public Coordinates(double latitude, double longitude, float altitude)
            :base()
        {
            mLatitude = latitude;
            mLongitude = longitude;
            mAltitude = altitude;
        }

        public double getLatitude()
        {
            return mLatitude;
        }

        public double getLongitude()
        {
            return mLongitude;
        }

        public float getAltitude()
        {
            return mAltitude;
        }

        public void setLatitude(double latitude)
        {
            mLatitude = latitude;
        }

        public void setLongitude(double longitude)
        {
            mLongitude = longitude;
        }

        public void setAltitude(float altitude)
        {
            mAltitude = altitude;
        }

        /// <summary>
        /// Meters along the ellipsoid to the other point.
        /// </summary>
        public float distance(Coordinates to)
        {
            return (float)inverse(to)[0];
        }

        /// <summary>
        /// Degrees clockwise from north (0 to 360) of the way to the other point; 0 for the same
        /// point.
        /// </summary>
        public float azimuthTo(Coordinates to)
        {
            return (float)inverse(to)[1];
        }

        /// <summary>
        /// Vincenty's inverse formula: { distance in meters, initial azimuth in degrees }.
        /// </summary>
        private double[] inverse(Coordinates to)
        {
            // Semi-minor axis in meters: 6378137 × (1 − 1/298.257223563) ≈ 6356752.3.
            double b = WGS84_A * (1 - WGS84_F);
            // Longitude difference in radians, east positive; it is not wrapped into ±π first.
            double l = toRad(to.mLongitude - mLongitude);
            // Reduced latitudes, from tan U = (1 − f) tan φ, move the points onto the auxiliary
            // sphere the iteration works on.
            double u1 = System.Math.Atan((1 - WGS84_F) * System.Math.Tan(toRad(mLatitude)));
            double u2 = System.Math.Atan((1 - WGS84_F) * System.Math.Tan(toRad(to.mLatitude)));
            double sinU1 = System.Math.Sin(u1), cosU1 = System.Math.Cos(u1);
            double sinU2 = System.Math.Sin(u2), cosU2 = System.Math.Cos(u2);
            // Lambda starts at the plain longitude difference and is refined until it changes by
            // at most 1e-12 radians or 100 passes are used. If the limit is reached, the last
            // values are used as they stand.
            double lambda = l, lambdaP;
            double sinSigma, cosSigma, sigma, cosSqAlpha, cos2SigmaM, sinLambda, cosLambda;
            int iterations = 100;
            do
            {
                sinLambda = System.Math.Sin(lambda);
                cosLambda = System.Math.Cos(lambda);
                sinSigma = System.Math.Sqrt((cosU2 * sinLambda) * (cosU2 * sinLambda)
                    + (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda) * (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda));
                // A zero sinSigma would divide by zero in sinAlpha below, so the routine stops
                // with zero distance and azimuth. Coincident points take this path, which is why
                // azimuthTo gives 0 for them.
                if (sinSigma == 0)
                {
                    return new double[] { 0, 0 };
                }
                cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
                sigma = System.Math.Atan2(sinSigma, cosSigma);
                double sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
                cosSqAlpha = 1 - sinAlpha * sinAlpha;
                // On the equator cosSqAlpha is 0 and the term drops out.
                cos2SigmaM = cosSqAlpha == 0 ? 0 : cosSigma - 2 * sinU1 * sinU2 / cosSqAlpha;
                double c = WGS84_F / 16 * cosSqAlpha * (4 + WGS84_F * (4 - 3 * cosSqAlpha));
                lambdaP = lambda;
                lambda = l + (1 - c) * WGS84_F * sinAlpha
                    * (sigma + c * sinSigma * (cos2SigmaM + c * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
            } while (System.Math.Abs(lambda - lambdaP) > 1e-12 && --iterations > 0);
            // uSq scales cos²α by (a² − b²) / b², the second eccentricity squared, for the series
            // terms A and B below.
            double uSq = cosSqAlpha * (WGS84_A * WGS84_A - b * b) / (b * b);
            double bigA = 1 + uSq / 16384 * (4096 + uSq * (-768 + uSq * (320 - 175 * uSq)));
            double bigB = uSq / 1024 * (256 + uSq * (-128 + uSq * (74 - 47 * uSq)));
            double deltaSigma = bigB * sinSigma * (cos2SigmaM + bigB / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)
                - bigB / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));
            // Distance is in meters because b is. The angular arc sigma is shortened by deltaSigma
            // and scaled by A.
            double distance = b * bigA * (sigma - deltaSigma);
            // Atan2 gives −180 to 180 degrees. Adding 360 and taking the remainder maps this to 0
            // up to 360, so −90 becomes 270 and 45 stays 45.
            double azimuth = System.Math.Atan2(cosU2 * sinLambda, cosU1 * sinU2 - sinU1 * cosU2 * cosLambda) * 180 / System.Math.PI;
            return new double[] { distance, (azimuth + 360) % 360 };
        }

        private static double toRad(double degrees)
        {
            // Example: 180 degrees gives π and 90 degrees gives π/2.
            return degrees * System.Math.PI / 180;
        }
    }

    /// <summary>
    /// The direction a device points: azimuth in degrees from north, and whether it is measured
    /// against magnetic north.
    /// </summary>
    public partial class Orientation : java.lang.ObjectJava
    {
        private float mAzimuth;
        private bool mMagnetic;

        public Orientation(float azimuth, bool isMagnetic, float pitch, float roll)
            :base()
        {
            mAzimuth = azimuth;
            mMagnetic = isMagnetic;
        }

        public float getCompassAzimuth()
        {
            return mAzimuth;
        }

        public bool isOrientationMagnetic()
        {
            return mMagnetic;
        }
    }

    /// <summary>
    /// Coordinates with their accuracy in meters (horizontal and vertical).
    /// </summary>
    public class QualifiedCoordinates : Coordinates
    {
        private float mHorizontalAccuracy;
        private float mVerticalAccuracy;

        /// <summary>
        /// The accuracy values are stored as given, with no check on sign or range.
        /// </summary>
        public QualifiedCoordinates(double latitude, double longitude, float altitude, float horizontalAccuracy, float verticalAccuracy)
            : base(latitude, longitude, altitude)
        {
            mHorizontalAccuracy = horizontalAccuracy;
            mVerticalAccuracy = verticalAccuracy;
        }

        public float getHorizontalAccuracy()
        {
            return mHorizontalAccuracy;
        }

        public float getVerticalAccuracy()
        {
            return mVerticalAccuracy;
        }
    }
}
