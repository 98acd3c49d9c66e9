/*
 * Converts between geographic coordinates and positions on a regular latitude/longitude grid. The
 * reference point at index 0 of the base's reference section is the grid origin, and mCelSize is
 * the size of one cell. The forward methods divide absolute degree offsets by the cell size, and
 * toCoordinate multiplies them back.
 */
using System;
using shared.valderen.location;
namespace pelvabex.location
{
	
	public class GeoProjection : MapProjectionBase
	{
		
		/// <summary>
		/// Degrees per grid cell, parsed from the third constructor parameter; the first two
		/// parameters are not read here.
		/// </summary>
		public double mCelSize;
		
		public GeoProjection(System.String[] parameters, ReferenceSection[] reference_sections):base(reference_sections)
		{
			if (parameters == null || parameters.Length != 3)
			{
				throw new System.Exception("GeoProjection requires 3 parameters!");
			}
			mCelSize = java.lang.DoubleJava.parseDouble(parameters[2]);
		}
		
		public override int[] toXyPoint(Coordinate point)
		{
			return toXyPoint(point, null, 1);
		}
		
		public override int[] toXyPoint(Coordinate point, int[] xy)
		{
			return toXyPoint(point, xy, 1);
		}
		
		public override float[] toXyPointFloat(Coordinate point)
		{
			ReferencePoint LT = mRefsection.mRefPoints[0];
			ReferencePoint RB = mRefsection.mRefPoints[2];
			double x = System.Math.Abs(point.getLongitude() - LT.mWorldCoordinate.getLongitude()) / mCelSize;
			double y = System.Math.Abs(point.getLatitude() - LT.mWorldCoordinate.getLatitude()) / mCelSize;
			return new float[]{(float) x, (float) y};
		}
		
		/// <summary>
		/// div splits each cell into smaller steps. With cell 0.5 and div 2 the step is 0.25, so a
		/// point 1.0 degree east of the origin gives x = 4 instead of 2. A passed array is filled
		/// and returned; otherwise a new one is made.
		/// </summary>
		public virtual int[] toXyPoint(Coordinate point, int[] xy, int div)
		{
			ReferencePoint LT = mRefsection.mRefPoints[0];
			ReferencePoint RB = mRefsection.mRefPoints[2];
			double x = System.Math.Abs(point.getLongitude() - LT.mWorldCoordinate.getLongitude()) / (mCelSize / div);
			double y = System.Math.Abs(point.getLatitude() - LT.mWorldCoordinate.getLatitude()) / (mCelSize / div);
			if (xy == null)
			{
				xy = new int[]{round(x), round(y)};
			}
			else
			{
				xy[0] = round(x);
				xy[1] = round(y);
			}
			return xy;
		}
		
		public override Coordinate toCoordinate(int x, int y)
		{
			ReferencePoint LT = mRefsection.mRefPoints[0];
			ReferencePoint RB = mRefsection.mRefPoints[2];
			// Latitude decreases and longitude increases with the grid index, so this inverts the
			// forward methods for points south and east of the origin.
			return new Coordinate(LT.mWorldCoordinate.getLatitude() - y * mCelSize, LT.mWorldCoordinate.getLongitude() + x * mCelSize, 0f);
		}
		
		public override double[] ll2xy(double lat, double lon)
		{
			return null;
		}
		
		public override double[] xy2ll(double E, double N)
		{
			return null;
		}
	}
}
