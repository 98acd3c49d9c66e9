using System;
using shared.valderen.location;

namespace pelvabex.location {
	
	
	/// <summary> This class represents the polynomial map projection.
	/// Contains two interpolators form interpolating the horizontal and the vertical
	/// polynoms.
	/// </summary>
	public class PolynomProjection:MapProjectionBase {
		
		/// <summary> Constructor for creating the PolynomProjection from preselected parameters.
		/// Parameterstring format:
		/// POLY,[4x9 polynomial coefficients]
		/// coefficient order:
		/// c1+c2*x+c3*y+c4*x^2+c5*y^2+c6*x*y+c7*x^2*y+c8*x*y^2+c9*x^2*y^2
		/// </summary>
		public PolynomProjection(string[] parameters, ReferenceSection[] reference_sections):base(reference_sections)
		{
			
			// One name plus four sets of nine coefficients gives 37 parts.
			if (parameters == null || parameters.Length != 37)
			{
				throw new System.Exception("PolynomProjection requires 37 parameters, UTM and 4x9 polynomial coefficients!");
            }
			// Coefficient sets start at parts 1, 10, 19 and 28; the first two map pixels to
			// latitude and longitude, the last two map latitude and longitude to pixels.
			mXy2Lat = new QuadraticPolynomInterpolation2D(getCoefficients(parameters, 1));
			mXy2Lon = new QuadraticPolynomInterpolation2D(getCoefficients(parameters, 10));
			mLatLon2X = new QuadraticPolynomInterpolation2D(getCoefficients(parameters, 19));
			mLatLon2Y = new QuadraticPolynomInterpolation2D(getCoefficients(parameters, 28));
		}
		
		public QuadraticPolynomInterpolation2D mXy2Lat;
		public QuadraticPolynomInterpolation2D mXy2Lon;
		
		public QuadraticPolynomInterpolation2D mLatLon2X;
		public QuadraticPolynomInterpolation2D mLatLon2Y;
		
		public virtual double[] getCoefficients(string[] parts, int offset)
		{
			double[] ret = new double[9];
			// Needs nine parts starting at offset, so offset 28 requires at least 37 parts.
			if (parts.Length < (9 + offset))
			{
                throw new java.lang.IllegalArgumentException("Not enough parts!");
            }
			for (int i = offset; i < (offset + 9); i++)
			{
				ret[i - offset] = java.lang.DoubleJava.parseDouble(parts[i]);
			} 
			return ret;
		}
		
		public class QuadraticPolynomInterpolation2D:java.lang.ObjectJava {
			
			private void  initMembers()
			{
				mCoeff = null;
			}
			
			public double[] mCoeff;
			
			public QuadraticPolynomInterpolation2D(double[] coefficients)
			{
				initMembers();
				mCoeff = coefficients;
			}
			
			public virtual double getValue(double x, double y)
			{
				// Evaluates the nine-term polynomial in the order given in the constructor
				// summary; mCoeff must hold at least nine values.
				return mCoeff[0] + mCoeff[1] * x + mCoeff[2] * y + mCoeff[3] * x * x + mCoeff[4] * y * y + mCoeff[5] * x * y + mCoeff[6] * x * x * y + mCoeff[7] * x * y * y + mCoeff[8] * x * x * y * y;
			}
		}
		
		/// <summary> Converts a point in world coordinates to image coordinates. The returned
		/// integer point is the rounded pixel position. The values 0 and 1 are internally
		/// used to store the x and y-coordinate.
		/// 
		/// </summary>
		/// <param name="point">a refrence to a point in world coordinates
		/// </param>
		/// <returns> the x and y coordinate in the image
		/// </returns>
		public override int[] toXyPoint(Coordinate point)
		{
			// Image positions come straight from the polynomials, so this projection never uses
			// the reference sections or init values.
			return new int[]{round(mLatLon2X.getValue(point.getLatitude(), point.getLongitude())), round(mLatLon2Y.getValue(point.getLatitude(), point.getLongitude()))};
		}
		
		/// <summary> Converts a point in world coordinates to image coordinates. The returned
		/// integer point is the rounded pixel position. The values 0 and 1 are internally
		/// used to store the x and y-coordinate. The method uses the passed array
		/// to store the results.
		/// 
		/// </summary>
		/// <param name="point">a refrence to a point in world coordinates
		/// </param>
		/// <param name="xy">an array to store the results in
		/// </param>
		/// <returns> the x and y coordinate in the image
		/// </returns>
		public override int[] toXyPoint(Coordinate point, int[] xy)
		{
			// Unlike the base method, a null array is not replaced here and throws.
			xy[0] = round(mLatLon2X.getValue(point.getLatitude(), point.getLongitude()));
			xy[1] = round(mLatLon2Y.getValue(point.getLatitude(), point.getLongitude()));
			return xy;
		}
		
		/// <summary> Converts the coordinates of a point given as x and y values in the image to
		/// world coordinates.
		/// 
		/// </summary>
		/// <param name="x">the x coordinate of the image
		/// </param>
		/// <param name="y">the y coordinate of the image
		/// </param>
		/// <returns> the world, geographic coord in WGS84
		/// </returns>
		public override Coordinate toCoordinate(int x, int y)
		{
			return new Coordinate(mXy2Lat.getValue((double) x, (double) y), mXy2Lon.getValue((double) x, (double) y), 0);
		}
		
		//unused in this projection
		public override double[] ll2xy(double lat, double lon)
		{
			// Returns null, so the base class init and conversions would fail if called with this
			// projection.
			return null;
		}
		
		//unused in this projection   
		public override double[] xy2ll(double E, double N)
		{
			return null;
		}
	}
}
