namespace dradevex {
	using System;
	using System.Globalization;

	//----------------------------------------------------------------------
	/// <summary>
	/// A point on the earth in degrees (WGS84), with an altitude in meters. The managed form of
	/// the native CCoordinate that the wrappers of this library hand out.
	/// </summary>
	public class Coordinate
	{
		private const double EARTH_RADIUS_METERS = 6371000.0;

		private double mLatitude;
		private double mLongitude;
		private double mAltitude;

		public Coordinate( double latitude, double longitude, double altitude ){
			mLatitude = latitude;
			mLongitude = longitude;
			mAltitude = altitude;
		}

		/// <summary>
		/// Degrees written with a dot, as convert writes them.
		/// </summary>
		public Coordinate( string latitude, string longitude )
			: this(double.Parse(latitude, CultureInfo.InvariantCulture), double.Parse(longitude, CultureInfo.InvariantCulture), 0.0){
		}

		public Coordinate( Coordinate other ) : this(other.mLatitude, other.mLongitude, other.mAltitude){
		}

		public double getLatitude(){ return mLatitude; }

		public double getLongitude(){ return mLongitude; }

		public double getAltitude(){ return mAltitude; }

		/// <summary>
		/// Great-circle distance in meters; the altitudes are not taken into account.
		/// </summary>
		public double distance( Coordinate to ){
			double lat1 = mLatitude * Math.PI / 180.0;
			double lat2 = to.mLatitude * Math.PI / 180.0;
			double dLat = lat2 - lat1;
			double dLon = (to.mLongitude - mLongitude) * Math.PI / 180.0;
			double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
			return 2 * EARTH_RADIUS_METERS * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
		}

		/// <summary>
		/// True when this point lies in the box of the two corners, borders included.
		/// </summary>
		public bool contains( Coordinate top_left, Coordinate bottom_right ){
			return mLatitude <= top_left.mLatitude && mLatitude >= bottom_right.mLatitude
				&& mLongitude >= top_left.mLongitude && mLongitude <= bottom_right.mLongitude;
		}

		/// <summary>
		/// A value as file formats such as GPX and KML want it: invariant, with a dot.
		/// </summary>
		public static string convert( double value ){
			return value.ToString(CultureInfo.InvariantCulture);
		}

		public override string ToString(){
			return convert(mLatitude) + "," + convert(mLongitude);
		}
	}
}
