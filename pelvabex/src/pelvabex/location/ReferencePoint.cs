using System;
using shared.valderen.location;

namespace pelvabex.location {
	
	/// <summary>This class represents a point in image and a point
	/// in world coordinates at the same time. It is used by the
	/// <see cref="pelvabex.location.ReferenceSection"/> to calculate
	/// the map projection to winmobile.
	/// </summary>
	public class ReferencePoint:java.lang.ObjectJava {
		/// <summary> x and y represents the point in image coordinates
		/// </summary>
		public int mImageX, mImageY;
		/// <summary> world represents the world coordinates of the point
		/// </summary>
		public Coordinate mWorldCoordinate;
		/// <summary>
		/// Stays null when built with calc_utm false; distanceWorld and ReferenceSection.calcAlpha
		/// then throw.
		/// </summary>
		public UTMPoint mWorldCoordinateUtm;
		
		/// <summary> Constructor for creating an ReferecePoint with given image and world
		/// coordinates
		/// 
		/// </summary>
		/// <param name="px">the x image coordinate of the point
		/// </param>
		/// <param name="py">the y image coordinate of the point
		/// </param>
		/// <param name="world_coord">the world, geographic location of the point (WGS84)
		/// </param>
		public ReferencePoint(int px, int py, Coordinate world_coord):this(px, py, world_coord, true)
		{
		}
		
		/// <summary> Constructor for creating an ReferecePoint with given image and world
		/// coordinates
		/// </summary>
		/// <param name="px">the x image coordinate of the point
		/// </param>
		/// <param name="py">the y image coordinate of the point
		/// </param>
		/// <param name="world_coord">the world, geographic location of the point (WGS84)
		/// </param>
		/// <param name="calc_utm">whether to calcule the world coordinate as UTM also
		/// </param>
		public ReferencePoint(int px, int py, Coordinate world_coord, bool calc_utm)
		{
			mImageX = px;
			mImageY = py;
			mWorldCoordinate = world_coord;
			if (calc_utm)
			{
				// Floats cut precision to about seven digits, which for UTM meters can mean
				// sub-meter error.
				mWorldCoordinateUtm = UTMUtils.LLtoUTM(0, (float) world_coord.getLatitude(), (float) world_coord.getLongitude());
			}
		}
		
		/// <summary> This method returns the distance between this point and the
		/// passed one in the projected world space.
		/// 
		/// </summary>
		/// <param name="other">the other point, to calculate it's distance to this one
		/// </param>
		/// <returns> a distance between this point and the passed one
		/// </returns>
		public virtual double distanceWorld(ReferencePoint other)
		{
			return mWorldCoordinateUtm.distance(other.mWorldCoordinateUtm);
		}
		
		/// <summary> This method returns the distance between this point and the
		/// passed one in the image space.
		/// 
		/// </summary>
		/// <param name="other">the other point, to calculate it's distance to this one
		/// </param>
		/// <returns> a distance between this point and the passed one
		/// </returns>
		public virtual double distanceImage(ReferencePoint other)
		{
			int dx = other.mImageX - mImageX;
			int dy = other.mImageY - mImageY;
			// dx * dx + dy * dy is done in int, so differences above about 46340 pixels overflow.
			return System.MathJava.sqrt(dx * dx + dy * dy);
		}
		
		public override System.String ToString()
		{
			if (mWorldCoordinate == null)
			{
				return "mWorldCoordinate==null";
			}
			return mImageX + "," + mImageY + "," + CoordinateUtil.ToString(3, mWorldCoordinate);
		}
	} // end of class ReferencePoint
}
