namespace shared.valderen.location
{
	/// <summary> This is a class for simple location utils.
	/// </summary>
	public class LocationUtils : java.lang.ObjectJava
	{
		/// <summary> Normalize a latitude.
		/// 
		/// </summary>
		/// <param name="lat">the value to normalize.
		/// </param>
		/// <returns> the normalized latitude assumeing that the units are
		/// degrees..
		/// </returns>
		public static double normalizeLatitude(double lat)
		{
			// Latitude is clamped, not wrapped: 95 becomes 90, and -100 becomes -90.
			if (lat < - 90.0)
			{
				lat = - 90.0;
			}
			else if (lat > 90.0)
			{
				lat = 90.0;
			}
			return lat;
		}
		
		/// <summary> Normalize a longitude.
		/// 
		/// </summary>
		/// <param name="lon">the value to normalize.
		/// </param>
		/// <returns> the normalized longitude assumeing that the units are
		/// degrees..
		/// </returns>
		public static double normalizeLongitude(double lon)
		{
			// Only one 360 shift is applied, so inputs from -540 to 540 land in -180 to 180; -190
			// becomes 170.
			if (lon < - 180.0)
			{
				lon += 360.0;
			}
			else if (lon > 180.0)
			{
				lon -= 360.0;
			}
			return lon;
		}
	}
}
