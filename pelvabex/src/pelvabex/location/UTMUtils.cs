using shared.valderen.location;

namespace pelvabex.location {
	
	/// <summary> Conversion between latitude/longitude and the UTM grid on an ellipsoid of
	/// <see cref="ReferenceEllipsoids"/> (transverse Mercator, scale 0.9996 on the central
	/// meridian, false easting 500 km, false northing 10000 km south of the equator).
	/// </summary>
	public class UTMUtils:java.lang.ObjectJava {
		
		public const double K0 = 0.9996;
		public const double FALSE_EASTING = 500000.0;
		public const double FALSE_NORTHING_SOUTH = 10000000.0;
		
		/// <summary> Latitude bands of 8 degrees from 80 S; X covers 72 N to 84 N.
		/// </summary>
		public const string BAND_LETTERS = "CDEFGHJKLMNPQRSTUVWXX";
		
		internal UTMUtils()
		{
		}
		
		/// <summary> The zone of a position, including the wider zones of Norway and Svalbard.
		/// </summary>
		public static int getZoneNumber(double lat, double lon)
		{
			// Longitude 180 counts as -180.
			double l = lon - 360 * System.Math.Floor((lon + 180) / 360);
			int zone = (int) ((l + 180) / 6) + 1;
			if (lat >= 56.0 && lat < 64.0 && l >= 3.0 && l < 12.0)
			{
				zone = 32;
			}
			if (lat >= 72.0 && lat < 84.0)
			{
				if (l >= 0.0 && l < 9.0)
					zone = 31;
				else if (l >= 9.0 && l < 21.0)
					zone = 33;
				else if (l >= 21.0 && l < 33.0)
					zone = 35;
				else if (l >= 33.0 && l < 42.0)
					zone = 37;
			}
			return zone;
		}
		
		/// <summary> The band letter of a latitude; 'Z' outside 80 S to 84 N, where UTM is not
		/// defined.
		/// </summary>
		public static char getZoneLetter(double lat)
		{
			if (lat < -80 || lat > 84)
			{
				return 'Z';
			}
			return BAND_LETTERS[(int) ((lat + 80) / 8)];
		}
		
		/// <summary> Longitude of the central meridian of a zone.
		/// </summary>
		public static double getCentralMeridian(int zone)
		{
			return (zone - 1) * 6 - 180 + 3;
		}
		
		public static UTMPoint LLtoUTM(int reference_ellipsoid, float lat, float lon)
		{
			int zone = getZoneNumber(lat, lon);
			double[] en = toUtm(reference_ellipsoid, lat, lon, zone);
			return new UTMPoint((float) en[1], (float) en[0], zone, getZoneLetter(lat));
		}
		
		/// <summary> Easting (index 0) and northing (index 1) of a position in the given zone,
		/// which may be a neighbour of its own.
		/// </summary>
		public static double[] toUtm(int reference_ellipsoid, double lat, double lon, int zone)
		{
			Ellipsoid ell = ReferenceEllipsoids.getEllipsoid(reference_ellipsoid);
			double a = ell.mEquatorialRadius;
			double e2 = ell.mEccentricitySquared;
			double ep2 = e2 / (1 - e2);
			
			double latRad = lat * System.Math.PI / 180;
			double dlon = lon - getCentralMeridian(zone);
			dlon = dlon - 360 * System.Math.Floor((dlon + 180) / 360);
			double dlonRad = dlon * System.Math.PI / 180;
			
			double sin = System.Math.Sin(latRad);
			double cos = System.Math.Cos(latRad);
			double tan = System.Math.Tan(latRad);
			double N = a / System.Math.Sqrt(1 - e2 * sin * sin);
			double T = tan * tan;
			double C = ep2 * cos * cos;
			double A = cos * dlonRad;
			double M = meridianArc(a, e2, latRad);
			
			double easting = K0 * N * (A + (1 - T + C) * A * A * A / 6
					+ (5 - 18 * T + T * T + 72 * C - 58 * ep2) * A * A * A * A * A / 120) + FALSE_EASTING;
			double northing = K0 * (M + N * tan * (A * A / 2
					+ (5 - T + 9 * C + 4 * C * C) * A * A * A * A / 24
					+ (61 - 58 * T + T * T + 600 * C - 330 * ep2) * A * A * A * A * A * A / 720));
			if (lat < 0)
			{
				northing += FALSE_NORTHING_SOUTH;
			}
			return new double[]{easting, northing};
		}
		
		/// <summary> Length of the meridian from the equator to the latitude (in radians).
		/// </summary>
		public static double meridianArc(double a, double e2, double lat_rad)
		{
			double e4 = e2 * e2;
			double e6 = e4 * e2;
			return a * ((1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256) * lat_rad
					- (3 * e2 / 8 + 3 * e4 / 32 + 45 * e6 / 1024) * System.Math.Sin(2 * lat_rad)
					+ (15 * e4 / 256 + 45 * e6 / 1024) * System.Math.Sin(4 * lat_rad)
					- (35 * e6 / 3072) * System.Math.Sin(6 * lat_rad));
		}
		
		public static Coordinate UTMtoLL(int reference_ellipsoid, UTMPoint utm)
		{
			double[] ll = toLatLon(reference_ellipsoid, utm.easting, utm.northing, utm.zone_number, utm.zone_letter < 'N');
			return new Coordinate(ll[0], ll[1], 0);
		}
		
		/// <summary> Latitude (index 0) and longitude (index 1) of a grid position; southern
		/// positions carry the false northing.
		/// </summary>
		public static double[] toLatLon(int reference_ellipsoid, double easting, double northing, int zone, bool southern)
		{
			Ellipsoid ell = ReferenceEllipsoids.getEllipsoid(reference_ellipsoid);
			double a = ell.mEquatorialRadius;
			double e2 = ell.mEccentricitySquared;
			double ep2 = e2 / (1 - e2);
			double e1 = (1 - System.Math.Sqrt(1 - e2)) / (1 + System.Math.Sqrt(1 - e2));
			
			double x = easting - FALSE_EASTING;
			double y = southern ? northing - FALSE_NORTHING_SOUTH : northing;
			
			double M = y / K0;
			double mu = M / (a * (1 - e2 / 4 - 3 * e2 * e2 / 64 - 5 * e2 * e2 * e2 / 256));
			double phi1 = mu + (3 * e1 / 2 - 27 * e1 * e1 * e1 / 32) * System.Math.Sin(2 * mu)
					+ (21 * e1 * e1 / 16 - 55 * e1 * e1 * e1 * e1 / 32) * System.Math.Sin(4 * mu)
					+ (151 * e1 * e1 * e1 / 96) * System.Math.Sin(6 * mu)
					+ (1097 * e1 * e1 * e1 * e1 / 512) * System.Math.Sin(8 * mu);
			
			double sin = System.Math.Sin(phi1);
			double cos = System.Math.Cos(phi1);
			double tan = System.Math.Tan(phi1);
			double N1 = a / System.Math.Sqrt(1 - e2 * sin * sin);
			double T1 = tan * tan;
			double C1 = ep2 * cos * cos;
			double R1 = a * (1 - e2) / System.Math.Pow(1 - e2 * sin * sin, 1.5);
			double D = x / (N1 * K0);
			
			double lat = phi1 - (N1 * tan / R1) * (D * D / 2
					- (5 + 3 * T1 + 10 * C1 - 4 * C1 * C1 - 9 * ep2) * D * D * D * D / 24
					+ (61 + 90 * T1 + 298 * C1 + 45 * T1 * T1 - 252 * ep2 - 3 * C1 * C1) * D * D * D * D * D * D / 720);
			double lon = (D - (1 + 2 * T1 + C1) * D * D * D / 6
					+ (5 - 2 * C1 + 28 * T1 - 3 * C1 * C1 + 8 * ep2 + 24 * T1 * T1) * D * D * D * D * D / 120) / cos;
			
			return new double[]{lat * 180 / System.Math.PI, getCentralMeridian(zone) + lon * 180 / System.Math.PI};
		}
	}
}
