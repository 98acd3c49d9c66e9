namespace pelvabex.location {
	
	/// <summary> A reference ellipsoid: its equatorial radius in metres and the square of its
	/// eccentricity, as the UTM conversions need them.
	/// </summary>
	public class Ellipsoid:java.lang.ObjectJava {
		
		public string mName;
		public double mEquatorialRadius;
		public double mEccentricitySquared;
		
		public Ellipsoid(string name, double equatorial_radius, double eccentricity_squared)
		{
			mName = name;
			mEquatorialRadius = equatorial_radius;
			mEccentricitySquared = eccentricity_squared;
		}
		
		public override System.String ToString()
		{
			return mName;
		}
	}
}
