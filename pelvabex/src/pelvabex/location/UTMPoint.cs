namespace pelvabex.location {
	
	/// <summary> A position in the UTM grid: northing and easting in metres within the zone
	/// zone_number, and the latitude band letter. Southern latitudes carry the false northing of
	/// 10000 km, as UTM defines it.
	/// </summary>
	public class UTMPoint:java.lang.ObjectJava {
		
		public float northing;
		public float easting;
		public int zone_number;
		public char zone_letter;
		
		public UTMPoint(float northing, float easting, int zone_number, char zone_letter)
		{
			this.northing = northing;
			this.easting = easting;
			this.zone_number = zone_number;
			this.zone_letter = zone_letter;
		}
		
		/// <summary> Distance in metres within the grid; both points are taken as lying in one
		/// zone.
		/// </summary>
		public virtual double distance(UTMPoint other)
		{
			double dn = (double) other.northing - northing;
			double de = (double) other.easting - easting;
			return System.MathJava.sqrt(dn * dn + de * de);
		}
		
		public override System.String ToString()
		{
			return "" + zone_number + zone_letter + " E" + (int) easting + " N" + (int) northing;
		}
	}
}
