using System;
using shared.valderen.location;
using shared.valderen.util;

namespace pelvabex.location {
	
	
	/// <summary> This class is the base class for map projection classes. All defined
	/// geographic reference systems are implemented as the derived class of
	/// this base class. 
	/// </summary>
	public abstract class MapProjectionBase:java.lang.ObjectJava {
		
		/// <summary>
		/// Projects a latitude/longitude pair into the plane of this projection; index 0 is the
		/// east-like value and index 1 the north-like value used by init and toXyPoint.
		/// </summary>
		public abstract double[] ll2xy(double lat, double lon);
		
		/// <summary>
		/// Inverse of ll2xy; returns latitude at index 0 and longitude at index 1, as toCoordinate
		/// reads them.
		/// </summary>
		public abstract double[] xy2ll(double E, double N);
		
		/// <summary> Constructor for creating the map projection from preselected parameters.
		/// 
		/// </summary>
		/// <param name="reference_sections">reference_sections which calculate the projection from image to world
		/// </param>
		public MapProjectionBase(ReferenceSection[] reference_sections)
		{
			mRefsections = reference_sections;
			// A null or empty array leaves mRefsection null, so init and the conversions would
			// throw until a section is set.
			if (mRefsections != null && mRefsections.Length != 0)
			{
				mRefsection = mRefsections[0];
			}
		}
		
		protected MapProjectionBase()
		{
		}
		
		public ReferenceSection[] mRefsections;
		public ReferenceSection mRefsection;
		public double mRefTopLeftX;
		public double mRefTopLeftY;
		public double mRefBottomRightX;
		public double mRefBottomRightY;
		
		/// <summary> Initialized the internal values used to map the image coorinates
		/// to the projection coordinates. This method must be called directly
		/// after the construction, to initialize the mapping.
		/// 
		/// </summary>
		public virtual void  init()
		{
			ReferencePoint refPointTopLeft;
			ReferencePoint refPointBottomRight;
			double[] xy;
			// Only points 0 and 2 span the mapping; point 1 of the section is not used by this
			// linear scaling.
			refPointTopLeft = mRefsection.mRefPoints[0];
			refPointBottomRight = mRefsection.mRefPoints[2];
			// The corner positions are cached in projected units so every later conversion is a
			// plain linear interpolation between them.
			xy = ll2xy(refPointTopLeft.mWorldCoordinate.getLatitude(), refPointTopLeft.mWorldCoordinate.getLongitude());
			mRefTopLeftX = xy[0];
			mRefTopLeftY = xy[1];
			xy = ll2xy(refPointBottomRight.mWorldCoordinate.getLatitude(), refPointBottomRight.mWorldCoordinate.getLongitude());
			mRefBottomRightX = xy[0];
			mRefBottomRightY = xy[1];
		}

        /** do C++ style rounding, add 0.5 and cast to an int
   * @param val
   * @return the rounded int
   */
        public static int round(double val)
        {
            // The cast truncates toward zero, so for negative values this rounds up at .5 only on
            // the positive side: -2.5 gives -2, while -2.6 also gives -2 because the difference is
            // -0.6.
            int rval;
            rval = (int)val;
            if ((val - rval) >= 0.5)
                return rval + 1;
            else
                return rval;
        }
		
		/// <summary> Converts a point in world coordinates to image coordinates. The returned
		/// float array contains 2 fields, index 0 contains the x-coordinate, index 1 the
		/// y-coordinate.
		/// 
		/// </summary>
		/// <param name="point">a refrence to a point in world coordinates
		/// </param>
		/// <returns> image coordinates
		/// </returns>
		public virtual float[] toXyPointFloat(Coordinate point)
		{
			int[] ret;
			// The float result carries the already rounded pixel values, not sub-pixel positions.
			ret = toXyPoint(point, new int[2]);
			return new float[]{ret[0], ret[1]};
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
		public virtual int[] toXyPoint(Coordinate point)
		{
			return toXyPoint(point, null);
		}
		
		/// <summary> Converts a point in world coordinates to image coordinates. The returned
		/// integer point is the rounded pixel position. The values 0 and 1 are internally
		/// used to store the x and y-coordinate. The method uses the passed array
		/// to store the results if possible. If a new is array created by the
		/// method, it is returned as result.
		/// 
		/// </summary>
		/// <param name="point">a refrence to a point in world coordinates
		/// </param>
		/// <param name="xy">a possible empty result array
		/// </param>
		/// <returns> the x and y coordinate in the image
		/// </returns>
		public virtual int[] toXyPoint(Coordinate point, int[] xy)
		{
			double[] res;
			double x, y;
			ReferencePoint refPointTopLeft;
			ReferencePoint refPointBottomRight;
			double refPointXL, refPointYL;
			double refPointXB, refPointYB;
			res = ll2xy(point.getLatitude(), point.getLongitude());
			x = res[0];
			y = res[1];
			refPointTopLeft = mRefsection.mRefPoints[0];
			refPointBottomRight = mRefsection.mRefPoints[2];
			
			refPointXL = refPointTopLeft.mImageX;
			refPointYL = refPointTopLeft.mImageY;
			refPointXB = refPointBottomRight.mImageX;
			refPointYB = refPointBottomRight.mImageY;
			
			// Linear interpolation between the two corners; e.g. corners at projected x 1000 and
			// 2000 mapped to pixels 0 and 500 put x 1400 at pixel 200. Equal corner x or y values
			// divide by zero.
			double imgX = refPointXL + (x - mRefTopLeftX) / (mRefBottomRightX - mRefTopLeftX) * (refPointXB - refPointXL);
			double imgY = refPointYL + (y - mRefTopLeftY) / (mRefBottomRightY - mRefTopLeftY) * (refPointYB - refPointYL);
			
			// The caller's array is reused when given, so it must hold at least two elements.
			if (xy == null)
			{
				xy = new int[]{round(imgX), round(imgY)};
			}
			else
			{
				xy[0] = round(imgX);
				xy[1] = round(imgY);
			}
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
		public virtual Coordinate toCoordinate(int x, int y)
		{
			ReferencePoint refPointTopLeft;
			ReferencePoint refPointBottomRight;
			refPointTopLeft = mRefsection.mRefPoints[0];
			refPointBottomRight = mRefsection.mRefPoints[2];
			
			double refPointXL, refPointYL;
			double refPointXB, refPointYB;
			
			refPointXL = refPointTopLeft.mImageX;
			refPointYL = refPointTopLeft.mImageY;
			refPointXB = refPointBottomRight.mImageX;
			refPointYB = refPointBottomRight.mImageY;
			
			// Same interpolation run backwards from pixels to projected units; the names imgX and
			// imgY here hold projected values, not pixels.
			double imgX = mRefTopLeftX + (x - refPointXL) / (refPointXB - refPointXL) * (mRefBottomRightX - mRefTopLeftX);
			double imgY = mRefTopLeftY + (y - refPointYL) / (refPointYB - refPointYL) * (mRefBottomRightY - mRefTopLeftY);
			
			double[] res;
			res = xy2ll(imgX, imgY);
			return new Coordinate(res[0], res[1], 0);
		}

        /** creates a projection form a given string description and a list of reference sections
   * @param parameters_str
   * @param reference_sections
   * @return an instance of the looked for Projection
   */
        public static MapProjectionBase create(string parameters_str, ReferenceSection[] reference_sections)
        {

            // A null or empty description falls back to the UTM projection with no parameters.
            if (parameters_str == null || System.StringEx.Length(parameters_str) == 0)
                return new TransversalMercatorProjection((string[])null, reference_sections);

            string[] parts;
            // Only the first part selects the projection; the whole array, name included, is
            // passed on so each projection indexes its own values from 1.
            parts = StringHelper.split(parameters_str, ',', 'c');

            if (parts.Length < 1)
                throw new Exception("Invalid Parameterstring detected: " + parameters_str);

            if (System.StringEx.equalsIgnoreCase(parts[0], "UTM"))
            {
                return new TransversalMercatorProjection(parts, reference_sections);
            }
            else
                if (System.StringEx.equalsIgnoreCase(parts[0], "CH1903") || System.StringEx.equalsIgnoreCase(parts[0], "CH1904"))
                {
                    return new Ch1903Projection(parts, reference_sections);
                }
                else
                    if (System.StringEx.equalsIgnoreCase(parts[0], "LEGACY"))
                    {

                        return new LegacyProjection(parts, reference_sections);
                    }
                    else
                        if (System.StringEx.equalsIgnoreCase(parts[0], "POLY"))
                        {

                            return new PolynomProjection(parts, reference_sections);
                        }
                        else
                            if (System.StringEx.equalsIgnoreCase(parts[0], "GEO"))
                            {

                                return new GeoProjection(parts, reference_sections);
                            }
                            else
                                if (System.StringEx.equalsIgnoreCase(parts[0], "OSM"))
                                {


                                    return new OsmProjection(parts, reference_sections);
                                }

            // Matching is case-insensitive, and any unlisted name ends here.
            throw new Exception("Projection not found: " + parameters_str);
        }
	}
}
