using System;

namespace shared.valderen.location
{
    using shared.valderen.license;
    using shared.valderen.util;
    using shared.valderen.crypt;
    using shared.valderen;
    using shared.valderen.io;

    using System;

    using IllegalArgumentException = java.lang.IllegalArgumentException;
    using NullPointerException = java.lang.NullPointerException;
    using StringBuffer = java.lang.StringBuffer;
    using StringBuilder = java.lang.StringBuilder;
    using IntegerJava = java.lang.IntegerJava;
    using DoubleJava = java.lang.DoubleJava;
    using FloatJava = java.lang.FloatJava;

	/// <summary> A geographic coordinate consisting of latitude, longitude and altitude.
	/// Offers parsing and formatting in several notations as well as distance,
	/// bearing and containment calculations.
	/// </summary>
	public class Coordinate : java.lang.ObjectJava
	{
        public static String[] COORDINATE_FORMATS = new String[] { "DD:MM:SS", "DD:MM.MMMMM", "DD.DDDD", "DD:MM:SS.SSS", "UTM", "CH1903", "UTMREF/MGRS", "DD.DDDDDD" };
        public static String[] COORDINATE_FORMATS_COMPRESSED = new String[] { "DDMMSS", "DDMM.MMMMM", "DD.DDDD", "DDMMSS.SSS", "UTM", "CH1903", "UTMREF/MGRS", "DD.DDDDDD" };
        public static int STD_COORDINATE_FORMAT = DD_MM_SS;
        public const int DD_MM_SS = 1;
        public const int DD_MM = 2;
        public const int DD = 3;
        public const int DD_MM_SS_F = 4;
        public const int UTM = 5;
        public const int CH1903 = 6;
        public const int UTMREF_MGRS = 7;
        public const int DD6 = 8; //For truncated DD

        /// <summary>Flag indicating that an altitude for this coordinate has not yet been set. Note
		/// that a altitude value < 0 means, that the coordinate has not been set.
		/// </summary>
		public const float NOT_SET_F = - 1;

        public const String NOT_DEF = "Undefined";

        public static bool useLocApi = false;

        public static IFunction1<Coordinate,String> Formatter = new DmsFormatter();
        public class DmsFormatter : IFunction1<Coordinate,String>
        {
            public DmsFormatter()
            {
            }
            public virtual String getValue(Coordinate input)
            {
                StringBuilder sb = new StringBuilder();
                sb.append(Coordinate.convert(input.getLatitude(), Coordinate.DD_MM_SS));
                sb.append(",");
                sb.append(Coordinate.convert(input.getLongitude(), Coordinate.DD_MM_SS));
                return sb.ToString();
            }
        }
		
		/// <summary> The latitude value of a Geo coordinate (North-South North..90 - South
		/// -90)
		/// 
		/// </summary>
		/// <since> 2.0.1
		/// </since>
		/// <supplierCardinality> 1 </supplierCardinality>
		
		public double mLatitude;
		
		/// <summary> The longitude value of a Geo coordinate (East-West East..180 - West
		/// -180)
		/// </summary>
		/// <since> 2.0.1
		/// </since>
		/// <supplierCardinality> 1 </supplierCardinality>
		
		public double mLongitude;
		
		/// <summary> Stores the altitude item of a coordinate distinct from latitude
		/// and longitude
		/// 
		/// </summary>
		/// <since> 2.0.1
		/// </since>
		/// <supplierCardinality> 1 </supplierCardinality>
		
		public float mAltitude;

        public Coordinate This;

        public static int str2format(String format)
        {
            if (format.Equals("DD:MM:SS")) return DD_MM_SS;
            if (format.Equals("DD:MM.MMMMM")) return DD_MM;
            if (format.Equals("DD.DDDD")) return DD;
            if (format.Equals("DD.DDDDDD")) return DD6;
            if (format.Equals("DD:MM:SS.SSS")) return DD_MM_SS_F;
            if (format.Equals("UTM")) return UTM;
            if (format.Equals("CH1903") || format.Equals("CH1904")) return CH1903;
            if (format.Equals("UTMREF/MGRS")) return UTMREF_MGRS;
            return DD_MM_SS;
        }
		private void initMembers()
		{
			mLatitude = 0;
			mLongitude = 0;
			mAltitude = NOT_SET_F;
		}

        public static java.lang.Class mCoordinateInternal;
		/// <summary> An instance of Coordinate takes arguments latitude longitude and an
		/// altitude which is by default <0 (not set)
		/// 
		/// </summary>
		public Coordinate(bool init)
		{
			initMembers();
            This = this;
		}
		
		public Coordinate(double latitude, double longitude, float altitude):this(true)
		{
			setLatitude(latitude);
			setLongitude(longitude);
			setAltitude(altitude);
		}
		
		public Coordinate(double latitude, double longitude):this(latitude, longitude, NOT_SET_F)
		{
		}

		public Coordinate(String latitude, String longitude):this(convert(latitude), convert(longitude), NOT_SET_F)
		{
		}
		
		public Coordinate(String latitude_longitude):this(0, 0, NOT_SET_F)
		{
			int firstComma = StringEx.indexOf(latitude_longitude, ",");
			if (firstComma > 0)
			{
				String latString = StringEx.substring(latitude_longitude, 0, firstComma);
				String longString = StringEx.substring(latitude_longitude, firstComma + 1);
				setLatitude(convert2(latString));
				setLongitude(convert2(longString));
			}
		}
		
		/// <summary> Default constructor. Initialises the coordinate with all values to 0
		/// 
		/// </summary>
		protected Coordinate()
		{
			initMembers();
		}
		
		/// <summary> Copy constructor
		/// 
		/// </summary>
		public Coordinate(Coordinate c)
		{
			initMembers();
			transferValues(c);
		}


        public virtual void transferValues(Coordinate src)
        {
            if (src != null)
            {
                this.setLatitude(src.getLatitude());
                this.setLongitude(src.getLongitude());
                this.setAltitude(src.getAltitude());
            }
        }

        public virtual bool topleft(Coordinate other)
		{
			bool changed = false;
			if (other != null && other.isValid())
			{
				if (other.getLatitude() > getLatitude())
				{
					setLatitude(other.getLatitude());
					changed = true;
				}
				if (other.getLongitude() < getLongitude())
				{
					setLongitude(other.getLongitude());
					changed = true;
				}
			}
			
			return changed;
		}
		
		public virtual bool bottomright(Coordinate other)
		{
			bool changed = false;
			
			if (other.isValid())
			{
				if (other.getLatitude() < getLatitude())
				{
					setLatitude(other.getLatitude());
					changed = true;
				}
				if (other.getLongitude() > getLongitude())
				{
					setLongitude(other.getLongitude());
					changed = true;
				}
			}
			
			return changed;
		}


        /// <summary> Gets the altitude of a Geo Point
        /// 
        /// </summary>
        /// <returns> float altitude
        /// </returns>
        public virtual float getAltitude()
        {
            if (!useLocApi)
            {
                return (float.IsNaN(mAltitude)) ? 0 : mAltitude;
            }
            else
            {
                return This.getAltitude();
            }
        }
		
		public virtual double getLatitude()
		{
			if (!useLocApi)
				return mLatitude;
			else			
				return This.getLatitude();
		}
		
		public virtual double getLongitude()
		{
			if (!useLocApi)
				return mLongitude;
			else			
				return This.getLongitude();
		}
		
		/// <summary> Sets the altitude of a Geo Point
		/// 
		/// </summary>
		/// <param name="altitude">
		/// A float value for the altitude
		/// </param>
		
		public virtual void  setAltitude(float altitude)
		{
            if (!useLocApi)
                mAltitude = altitude;
            else
                This.setAltitude(altitude);
		}
		
		/// <summary> Sets the Latitude value of a GEO Point
		/// 
		/// </summary>
		/// <param name="latitude">
		/// A double value for the latitude
		/// Usually a value
		/// </param>
		/// <throws>  IllegalArgumentException if latitude is out of bounds </throws>
		public virtual void  setLatitude(double latitude)
		{
            if (!double.IsNaN(latitude) && latitude >= -90 && latitude <= 90)
            {
                if (!useLocApi)
                    mLatitude = latitude;
                else
                    This.setLatitude(latitude);
            }
            else
                throw new IllegalArgumentException(StringHelper.replaceVariables("0052 Invalid latitude: @", new String[] { latitude + "" }));
		}
		
		/// <summary> Sets the longitude value of a GEO Point
		/// 
		/// </summary>
		/// <param name="longitude">
		/// A double value for the longitude
		/// </param>
		/// <throws>  IllegalArgumentException If longitude is out of bounds </throws>
		public virtual void  setLongitude(double longitude)
		{
            if (!double.IsNaN(longitude) && longitude >= -180 && longitude <= 180)
            {
                if (!useLocApi)
                    mLongitude = longitude;
                else
                    This.setLongitude(longitude);
            }
            else
                throw new IllegalArgumentException(StringHelper.replaceVariables("0053 Invalid longitude: @", new String[] { longitude + "" }));
		}
		
		/// <summary> Checks if a coordinate is set to appropriate values.
		/// 
		/// </summary>
		/// <returns> <CODE>true</CODE> if coordinate has latitude and longitude set and the values are not 0.
		/// </returns>
		public virtual bool isValid()
		{
			double lat = useLocApi ? This.getLatitude() : mLatitude;
			double lng = useLocApi ? This.getLongitude() : mLongitude;

			if (double.IsNaN(lat) || double.IsNaN(lng))
				return false;

			return lng != 0 && lat != 0 && lng > - 179.99999 && lng < 179.99999 && lat > - 89.99999 && lat < 89.99999 && lng != - 179 && lng != 179;
		}
		
		public  override bool Equals(System.Object o)
		{
			Coordinate p = (Coordinate) o;
			return (this.getLatitude() == p.getLatitude()) && (this.getLongitude() == p.getLongitude());
		}

        public override int hashCode()
        {
            return (int)getLatitude() ^ (int)getLongitude();
        }

        public override int GetHashCode()
        {
            return hashCode();
        }
		
		/// <summary> Tests if two points have diverging coordinates. Used for optimisation of
		/// coordinate lists.
		/// 
		/// </summary>
		/// <param name="to">
		/// a coordinate to test for divergens, maybe NULL resulting in true
		/// 
		/// </param>
		/// <returns> true if at least one dimension differs by more than 0.00003
		/// </returns>
		public virtual bool hasDiv(Coordinate to)
		{
			if (to == null)
				return true;
			
			return (System.Math.Abs(this.getLatitude() - to.getLatitude()) > 0.00003 || System.Math.Abs(this.getLongitude() - to.getLongitude()) > 0.00003);
		}
		
		/// <summary> Calculates the Magic Div of a Coordinate
		/// 
		/// </summary>
		/// <param name="to">
		/// </param>
		/// <returns> int a magic hashCode based on latitude & longitude subtraction with
		/// factor 10E6
		/// </returns>
		public virtual int calMagicDiv(Coordinate to)
		{
			if (to == null)
				return 0;
			
			int latdiff = (int) ((this.getLatitude() - to.getLatitude()) * 1000000);
			int londiff = (int) ((this.getLongitude() - to.getLongitude()) * 1000000);
			long latsq = (long) latdiff * latdiff;
			long lonsq = (long) londiff * londiff;
			long retv = latsq + lonsq;
			return (retv <= 0)?0:((retv > int.MaxValue)?int.MaxValue:(int) retv);
		}
		
		/// <summary> Calculates the twodimensional div between two coordinates
		/// 
		/// </summary>
		/// <param name="to">
		/// </param>
		/// <returns> double a magic hashCode with sq(latdiff)+ sq(londitff)
		/// </returns>
		public virtual double calDoubleDiv(Coordinate to)
		{
			if (to == null)
				return 0;
			
			double latdiff = this.getLatitude() - to.getLatitude();
			double londiff = this.getLongitude() - to.getLongitude();
			double latsq = latdiff * latdiff;
			double lonsq = londiff * londiff;
			return latsq + lonsq;
		}

        public const double M_APROX = 1.33e-005; // m

        public virtual double calMeterDiv(Coordinate to)
        {
            if (null == to) return 0;
            double latdiff = (this.getLatitude() - to.getLatitude()) / M_APROX;
            double londiff = (this.getLongitude() - to.getLongitude()) / M_APROX;
            double latsq = latdiff * latdiff;
            double lonsq = londiff * londiff;
            return System.Math.Sqrt(latsq + lonsq);
        }

        /// <summary> Calculates the distance in meters between two points. Altitude is also
        /// taken into account if present
        /// </summary>
		/// 
		/// <param name="to">
		/// a coordinate to which the distance has to be calcuated
		/// </param>
		public virtual double distance(Coordinate to)
		{
            double meters = 0;
            if(!useLocApi) {
                meters=distanceWithoutAltitude(to);
                meters = calDistanceWithAltitude(meters, to);
            }else{
                return this.This.distance(to.This);
            }
			return meters;
		}
		
		public virtual double distanceWithoutAltitude(Coordinate to)
		{
			double meters = 0;
            if (!useLocApi)
            {
                double degrees = System.Math.Sin(System.MathJava.toRadians(getLatitude())) * System.Math.Sin(System.MathJava.toRadians(to.getLatitude())) + System.Math.Cos(System.MathJava.toRadians(getLatitude())) * System.Math.Cos(System.MathJava.toRadians(to.getLatitude())) * System.Math.Cos(System.MathJava.toRadians(getLongitude() - to.getLongitude()));
                if (degrees > 1 || degrees < - 1)
                {
                    return 0;
                }
                meters = MathUtil.acos(degrees);

                meters = System.MathJava.toDegrees(meters);
                meters = meters * 60 * 1.1515;
                meters *= 1609.344;
            }
            else
            {
                return this.This.distance(to.This);
            }
			return meters;
		}
		
		public virtual double calDistanceWithAltitude(double d, Coordinate to)
		{
			float altThis = getAltitude();
			float altThat = to.getAltitude();
			if (altThis > 0 && altThat > 0)
			{
				float diffAlt = altThis - altThat;
				return System.Math.Sqrt(d * d + diffAlt * diffAlt);
			}
			return d;
		}
		
        /// <summary>
        /// Calculate heading as an initial bearing towards "to".
        /// http://www.movable-type.co.uk/scripts/latlong.html
        /// </summary>
        /// <param name="to"></param>
        /// <returns></returns>
		public virtual float azimuthTo(Coordinate to)
		{
            if (!useLocApi)
            {
                double computedAzymuth = computeDistanceAndDirection(to);
                return (float)computedAzymuth;
            }
            // else
            return this.This.azimuthTo(to.This);
		}

        /// <summary>
        /// Computes the initial bearing (forward azimuth) in degrees from this
        /// coordinate towards "to" on the WGS84 ellipsoid.
        /// </summary>
        public virtual float computeDistanceAndDirection(Coordinate to)
        {
            double lat1 = getLatitude();
            double lon1 = getLongitude();
            double lat2 = to.getLatitude();
            double lon2 = to.getLongitude();

            double f = 0, sina = 0, sinx = 0, cosx = 0, siny = 0, cosy = 0, c2a = 0, cz = 0, e = 0, cd = 0, d_old = 0;
            double F = 0.0033528106647474805; // WGS84 flattening
            double eps = -12.5; // convergence limit
            double p1 = lon1 * 0.01745329252; //Convert to radians
            double q1 = lat1 * 0.01745329252;
            double p2 = lon2 * 0.01745329252;
            double q2 = lat2 * 0.01745329252;

            double r = 1 - F;
            double tanu1 = r * System.Math.Sin(q1) / System.Math.Cos(q1);
            double tanu2 = r * System.Math.Sin(q2) / System.Math.Cos(q2);
            double cosu1 = 1 / System.Math.Sqrt(1 + tanu1 * tanu1);
            double sinu1 = cosu1 * tanu1; //precompute
            double cosu2 = 1 / System.Math.Sqrt(1 + tanu2 * tanu2);
            double s = cosu1 * cosu2; //precompute
            double baz = s * tanu2; //precompute
            double faz = baz * tanu1; //precompute
            double L = p2 - p1;

            double TrueCourse = 0;

            do
            {
                sinx = System.Math.Sin(L);
                cosx = System.Math.Cos(L);
                tanu1 = cosu2 * sinx;
                tanu2 = baz - sinu1 * cosu2 * cosx;
                siny = System.Math.Sqrt(tanu1 * tanu1 + tanu2 * tanu2);
                cosy = s * cosx + faz;
                f = MathUtil.atan2(siny, cosy);
                sina = s * sinx / siny;
                c2a = -sina * sina + 1;
                cz = faz + faz;
                if (c2a > 0)
                {
                    cz = -cz / c2a + cosy;
                }
                e = cz * cz * 2 - 1;
                cd = ((-3 * c2a + 4) * F + 4) * c2a * F / 16;
                d_old = L;
                L = ((e * cosy * cd + cz) * siny * cd + f) * sina;
                L = (1 - cd) * L * F + p2 - p1;
            } while (System.Math.Abs(d_old - L) <= eps);
            faz = MathUtil.atan2(tanu1, tanu2);
            TrueCourse = faz / 0.01745329252;

            if (TrueCourse < 0)
                TrueCourse += 360;

            if (lat1 == 90)//North pole
                TrueCourse = 180.0;
            else if (lat1 == -90)//South Pole
                TrueCourse = 0.0;
            return (float)TrueCourse;
        }

		/// <summary> Ceck if a point is within a geo rectangle
		/// 
		/// </summary>
		/// <param name="topLeftPoint"> A geographic point on the top left of the rectangle
		/// </param>
		/// <param name="bottomRightPoint">A geo point at the bottom right of the rectangle
		/// 
		/// </param>
		/// <returns> true if this point is contained in the rectangle between topLeftPoint
		/// and bottomRightPoint else false
		/// </returns>
		public virtual bool contains(Coordinate topLeftPoint, Coordinate bottomRightPoint)
		{

            double thislat = getLatitude();
            double thislon = getLongitude();

			return (!(topLeftPoint == null || bottomRightPoint == null || topLeftPoint.getLatitude() <= thislat || bottomRightPoint.getLatitude() >= thislat || topLeftPoint.getLongitude() >= thislon || bottomRightPoint.getLongitude() <= thislon));
		}

        public virtual bool contains2(Coordinate topRightPoint, Coordinate bottomLeftPoint)
        {
            double thislat = getLatitude();
            double thislon = getLongitude();

            return (!(topRightPoint == null || bottomLeftPoint == null || topRightPoint.getLatitude() <= thislat || bottomLeftPoint.getLatitude() >= thislat || topRightPoint.getLongitude() <= thislon || bottomLeftPoint.getLongitude() >= thislon));
        }
		
		/// <summary> Ceck if a point is within a (possibly rotated) rectangle
		/// 
		/// </summary>
		/// <param name="topLeftPoint"> A geographic point on the top left of the rectangle
		/// </param>
		/// <param name="topRightPoint"> A geographic point on the top right of the rectangle
		/// </param>
		/// <param name="bottomRightPoint">A geo point at the bottom right of the rectangle
		/// 
		/// </param>
		/// <returns> true if this point is contained in the rectangle between topLeftPoint
		/// and bottomRightPoint else false
		/// </returns>
		public virtual bool contains(Coordinate topLeftPoint, Coordinate topRightPoint, Coordinate bottomRightPoint)
		{

            double thislat = getLatitude();
            double thislon = getLongitude();
            double topLeftPointLat = topLeftPoint.getLatitude();
            double topLeftPointLon = topLeftPoint.getLongitude();
            double topRightPointLat = topRightPoint.getLatitude();
            double topRightPointLon = topRightPoint.getLongitude();
            double bottomRightPointLat = bottomRightPoint.getLatitude();
            double bottomRightPointLon = bottomRightPoint.getLongitude();

            if (topLeftPointLat < topRightPointLat)
            {
                double diff = System.Math.Abs(topLeftPointLat - topRightPointLat) / System.Math.Abs(topLeftPointLon - topRightPointLon) * System.Math.Abs(topRightPointLon - thislon);

                topLeftPointLat += diff;
            }

            if (bottomRightPointLon < topRightPointLon)
            {
                double diff = System.Math.Abs(bottomRightPointLon - topRightPointLon) / System.Math.Abs(topRightPointLat - bottomRightPointLat) * System.Math.Abs(topRightPointLat - thislat);

                bottomRightPointLon += diff;
            }

			return (  topLeftPointLat > thislat && bottomRightPointLat < thislat && topLeftPointLon < thislon && bottomRightPointLon > thislon);
		}

        public virtual  bool compareTo(Coordinate geo_loc)
        {
            return geo_loc.getLatitude() == getLatitude() && geo_loc.getLongitude() == getLongitude() ? true : false;
        }

        public virtual Coordinate cloneCoordinate()
        {
            Coordinate c = new Coordinate(0, 0, 0);
            c.setLatitude(getLatitude());
            c.setLongitude(getLongitude());
            c.setAltitude(getAltitude());

            return c;
        }

        public static double convert2(String coordinate_str)
        {
            float sign = 1f;
            String[] parts = StringHelper.split(coordinate_str, ':', 3);
            float f1 = FloatEx.floatValue(FloatJava.valueOf(parts[0]));
            if (f1 < 0 || StringEx.startsWith(StringEx.trim(parts[0]), "-"))
            {
                f1 *= -1;
                sign = -1;
            }
            float f2 = 0f, f3 = 0f;
            if (parts.Length >= 2)
            {
                f2 = FloatEx.floatValue(FloatJava.valueOf(parts[1]));
            }
            if (parts.Length >= 3)
            {
                f3 = FloatEx.floatValue(FloatJava.valueOf(parts[2]));
            }
            return sign * (f1 + f2/60f + f3/3600f);
        }

		/// <summary> Parses a String into a double value according to the
		/// given format (converts from DD MM SS to DD.dddd)
		/// 
		/// </summary>
		/// <param name="coordinate">
		/// A string which has to represent a valid
		/// coordinate according to the format DD:MM:SS
		/// </param>
		/// <throws>  IllegalArgumentException If a coordinate does not match with the given
		/// pattern. </throws>
		public static double convert(String coordinate)
		{
			
			if (coordinate == null)
			{
				throw new NullPointerException();
			}
			
			coordinate = StringEx.trim(coordinate);
			
			if (StringEx.Length(coordinate) < 4)
			{
				throw new IllegalArgumentException("Coordinate should have 3 parts, actual: " + StringEx.Length(coordinate) + " : " + coordinate);
			}
			
			char last = StringEx.charAt(coordinate, StringEx.Length(coordinate) - 1);
			if (last < '0' || last > '9')
			{
				throw new IllegalArgumentException("Last character is not between 0-9! " + last);
			}
			
			
			int firstColon = StringEx.indexOf(coordinate, ':');
			if (firstColon < 1)
			{
				throw new IllegalArgumentException("S1");
			}
			
			if ((firstColon > 1 && StringEx.charAt(coordinate, 0) == '0') || ((firstColon > 2 && StringEx.charAt(coordinate, 0) == '-' && StringEx.charAt(coordinate, 1) == '0')))
			{
				throw new IllegalArgumentException("S2");
			}
			
			try
			{
				int degrees = IntegerJava.parseInt(StringEx.substring(coordinate, 0, firstColon));

                if (degrees > 180 || degrees < -180)
                    throw new IllegalArgumentException("Value should be between -180 and 180! : " + degrees);
				
				int sign = 1;
				
				if (StringEx.startsWith(coordinate, "-"))
				{
					sign = - 1;
					degrees = - degrees;
				}
				
				int len = 1;
				String minutes = null;
				
				
				int secondColon = StringEx.indexOf(coordinate, ':', (firstColon + 1));
				if (secondColon < 1)
				{
					len = 2;
					secondColon = StringEx.Length(coordinate);
				}
				
				if (len == 2)
				{
					minutes = StringEx.substring(coordinate, (firstColon + 1), StringEx.Length(coordinate));
					if (StringEx.Length(minutes) < 2)
					{
						throw new IllegalArgumentException("Length < 2 \"" + minutes + "\"");
					}
					if (StringEx.Length(minutes) > 2 && StringEx.charAt(minutes, 2) != '.')
					{
						throw new IllegalArgumentException("Missing . at 2 " + minutes);
					}
					
					char minIntChar1 = StringEx.charAt(minutes, 0);
					if (minIntChar1 < '0' || minIntChar1 > '9')
					{
						throw new IllegalArgumentException("minIntChar1 character is not between 0-9! " + last);
					}
					
					char minIntChar2 = StringEx.charAt(minutes, 1);
					if (minIntChar2 < '0' || minIntChar2 > '9')
					{
						throw new IllegalArgumentException("minIntChar2 character is not between 0-9! " + last);
					}

                    if (StringEx.Length(minutes) > 8)
                    {
                        throw new IllegalArgumentException("Length>8 " + StringEx.Length(minutes));
					}
					
					double dminutes = DoubleJava.parseDouble(minutes);
					if (dminutes >= 60 || dminutes < 0)
					{
						throw new IllegalArgumentException("Minutes and seconds must be 0-59!");
					}
					
					double decimalDegree = sign * (degrees + (dminutes / 60));

                    if (decimalDegree > 180 || decimalDegree < -180)
                        throw new IllegalArgumentException("S3");

					return decimalDegree;
				}
				else if (len == 1)
				{
					if ((secondColon - (firstColon + 1)) < 2)
					{
						throw new IllegalArgumentException("S4");
					}
					
					minutes = StringEx.substring(coordinate, (firstColon + 1), secondColon);
					if (StringEx.Length(minutes) > 2 && StringEx.charAt(minutes, 2) != '.')
					{
						throw new IllegalArgumentException("S5");
					}
					char minIntChar1 = StringEx.charAt(minutes, 0);
					if (minIntChar1 < '0' || minIntChar1 > '9')
					{
						throw new IllegalArgumentException("S6");
					}
					
					char minIntChar2 = StringEx.charAt(minutes, 1);
					if (minIntChar2 < '0' || minIntChar2 > '9')
					{
						throw new IllegalArgumentException("S7");
					}
					
					int iminutes = IntegerJava.parseInt(minutes);
					if (iminutes > 59 || iminutes < 0)
					{
						throw new IllegalArgumentException("S8");
					}
					
					String seconds = null;
					double dseconds = 0;

                    if (secondColon != StringEx.Length(coordinate))
                    {
                        seconds = StringEx.substring(coordinate, secondColon + 1, StringEx.Length(coordinate));
						if (StringEx.Length(seconds) < 2)
						{
							throw new IllegalArgumentException("S9");
						}
						if (StringEx.Length(seconds) > 2 && StringEx.charAt(seconds, 2) != '.')
						{
							throw new IllegalArgumentException();
						}
						char secIntChar1 = StringEx.charAt(seconds, 0);
						if (secIntChar1 < '0' || secIntChar1 > '9')
						{
							throw new IllegalArgumentException("S10");
						}
						
						char secIntChar2 = StringEx.charAt(seconds, 1);
						if (secIntChar2 < '0' || secIntChar2 > '9')
						{
							throw new IllegalArgumentException("S11");
						}
						
						dseconds = DoubleJava.parseDouble(seconds);
						if (dseconds >= 60 || dseconds < 0)
						{
							throw new IllegalArgumentException("S13");
						}
					}
					
					double decimalDegree = sign * (degrees + (iminutes / 60.0) + (dseconds / 3600.0));
					
					if (decimalDegree >= 180 || decimalDegree < - 180)
					{
						throw new IllegalArgumentException("S14");
					}
					
					return decimalDegree;
				}
				else
				{
					throw new IllegalArgumentException("S15");
				}
			}
			catch (java.lang.NumberFormatException)
			{
				throw new IllegalArgumentException("S16");
			}
            catch (Exception e)
            {
                throw new IllegalArgumentException("S17" + e);
            }
		}
		
		public static String convert(double coordinateE, int outputType)
		{
			
			double coordinate = coordinateE;
			
			if (coordinate >= 180 || coordinate < - 180)
			{
				throw new IllegalArgumentException();
			}
			
			if (double.IsNaN(coordinate))
			{
				throw new IllegalArgumentException();
			}
			
			StringBuffer toReturn = new StringBuffer(16);
			bool negative = coordinate < 0;
			coordinate = System.Math.Abs(coordinate);
			
			if (outputType == DD_MM)
			{
				int intrep = (int) System.Math.Floor(6000000 * coordinate + 0.5);
				
				int d = intrep / 6000000;
				int m = intrep / 100000 - 60 * d;
				int imin = intrep - 100000 * (60 * d + m);
				
				toReturn.append(negative ? "-" : "");
				toReturn.append(d);
				toReturn.append(":");
				toReturn.append((m >= 10) ? "" : "0");
				toReturn.append(m);
				toReturn.append(".");
				
				if (imin != 0)
				{
					if (imin < 10)
					{
						toReturn.append("0000");
					}
					else if (imin < 100)
					{
						toReturn.append("000");
					}
					else if (imin < 1000)
					{
						toReturn.append("00");
					}
					else if (imin < 10000)
					{
						toReturn.append("0");
					}
					while (imin % 10 == 0)
					{
						imin = imin / 10;
					}
				}
				toReturn.append(imin);
				return toReturn.ToString();
			}
			else if ((outputType == DD_MM_SS) || (outputType == DD_MM_SS_F))
			{
				int intrep = (int) System.Math.Floor(3600000 * coordinate + 0.5);
				int d = intrep / 3600000;
				int m = intrep / 60000 - 60 * d;
				int s = intrep / 1000 - 3600 * d - 60 * m;
				int imin = intrep - 1000 * (3600 * d + 60 * m + s);
				
				toReturn.append(negative ? "-" : "");
				toReturn.append(d);
				toReturn.append(":");
				toReturn.append((m >= 10) ? "" : "0");
				toReturn.append(m);
				toReturn.append(":");
				toReturn.append((s >= 10) ? "" : "0");
				toReturn.append(s);
				toReturn.append((outputType == DD_MM_SS_F) ? "." : "");
				if (imin != 0 && outputType == DD_MM_SS_F)
				{
					if (imin < 10)
					{
						toReturn.append("00");
					}
					else if (imin < 100)
					{
						toReturn.append("0");
					}
					while (imin % 10 == 0)
					{
						imin = imin / 10;
					}
					toReturn.append(imin);
				}
				
				return toReturn.ToString();
			}
			else if (outputType == DD)
			{
				coordinateE = (int)( coordinateE * 1E4) / 1E4;
				return DoubleJava.ToString(coordinateE);
			}
            else if (outputType == DD6)
            {
                coordinateE = (int)(coordinateE * 1E6)/1E6;
                return DoubleJava.ToString(coordinateE);
            }
			else
			{
				throw new IllegalArgumentException("OutputType " + outputType);
			}
		}
		
		
		/// <summary> Converts a coordinate to a readable string of form 48:50:55,2:48:55</summary>
		public  override System.String ToString()
		{
				StringBuffer sb = new StringBuffer();
				sb.append(convert(getLatitude(), DD_MM_SS));
				sb.append(",");
				sb.append(convert(getLongitude(), DD_MM_SS));
				return sb.ToString();
		}

	}


}
