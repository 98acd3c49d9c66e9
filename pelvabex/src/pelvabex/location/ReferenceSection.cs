using System;
using shared.valderen.location;
using shared.valderen.util;

namespace pelvabex.location {
	
	/// <summary> This class defines a section on a map in the three known points.
	/// Used for a real ortogonal affine tranformation from (x,y) to (lat,lon).
	/// </summary>
	public class ReferenceSection:java.lang.ObjectJava {
		private void  initMembers()
		{
			mUtmZone = 0;
			// Always exactly three points, indexed by TOP_LEFT, TOP_RIGHT and BOTTOM_RIGHT.
			mRefPoints = new ReferencePoint[3];
		}
		
		/// <summary> Constructor for creating an ReferenceSection with given parameters.
		/// 
		/// </summary>
		public ReferenceSection(int[] x, int[] y, Coordinate[] coords)
		{
			initMembers();
			for (int i = 0; i < 3; ++i)
			{
				mRefPoints[i] = new ReferencePoint(x[i], y[i], coords[i]);
			}
			// As for a section read from text: the first point's zone holds for the section, and
			// the factors are set before calcAlpha divides by them.
			mUtmZone = mRefPoints[0].mWorldCoordinateUtm.zone_number;
			normalization();
			calcAlpha();
		}
		
		/// <summary> Constructor for creating an ReferenceSection with given parameters.
		/// The String needs the following syntax:
		/// imageX1,imageY1,latitude1,longitude1,...3rdpoint
		/// </summary>
		public ReferenceSection(string str)
		{
			initMembers();
			string[] pts = StringHelper.split(str, ',', 'c');
			// Three points of four values each: x, y, latitude, longitude.
			if (pts.Length != 12)
			{
                throw new System.Exception("Invalid ReferenceSection \"" + str + "\"");
            }
			for (int i = 0; i < 3; i++)
			{
				int offset = i * 4;
				int px = java.lang.IntegerJava.parseInt(System.StringEx.trim(pts[offset]));
				int py = java.lang.IntegerJava.parseInt(System.StringEx.trim(pts[offset + 1]));
				double lat = System.DoubleEx.doubleValue(java.lang.DoubleJava.valueOf(System.StringEx.trim(pts[offset + 2])));
				double lon = System.DoubleEx.doubleValue(java.lang.DoubleJava.valueOf(System.StringEx.trim(pts[offset + 3])));
				mRefPoints[i] = new ReferencePoint(px, py, new Coordinate(lat, lon, 0));
			}
			// The zone of the first point is taken for the whole section.
			mUtmZone = mRefPoints[0].mWorldCoordinateUtm.zone_number;
			// Must run before calcAlpha, which divides by the factors set there.
			normalization();
			calcAlpha();
		}
		
		public const int TOP_LEFT = 0;
		public const int TOP_RIGHT = 1;
		public const int BOTTOM_RIGHT = 2;
		
		public int mUtmZone;
		public ReferencePoint[] mRefPoints;
		
		/// <summary> variables used for calculation from image to world
		/// </summary>
		public double mPFactor;
		public double mCFactorX;
		public double mCFactorY;
		public double mEdge;
		
		/// <summary> sinus of alpha
		/// </summary>
		public double mSinAlpha;
		
		/// <summary> cosinus of alpha
		/// </summary>
		public double mCosAlpha;
		
		/// <summary> calculates the rotation angle between the image space and the world space for the three
		/// reference points using parallel coordinate transformation
		/// </summary>
		public virtual void  calcAlpha()
		{
			int dx = mRefPoints[BOTTOM_RIGHT].mImageX - mRefPoints[TOP_RIGHT].mImageX;
			int dy = mRefPoints[BOTTOM_RIGHT].mImageY - mRefPoints[TOP_RIGHT].mImageY;
			double xp = dx / (mPFactor * mCFactorX);
			double yp = dy / (mPFactor * mCFactorY);
			double dE = mRefPoints[BOTTOM_RIGHT].mWorldCoordinateUtm.easting - mRefPoints[TOP_RIGHT].mWorldCoordinateUtm.easting;
			double dN = mRefPoints[BOTTOM_RIGHT].mWorldCoordinateUtm.northing - mRefPoints[TOP_RIGHT].mWorldCoordinateUtm.northing;
			// Solves for the rotation from the right-edge vector scaled into world units; the
			// cosine then assumes that sine lies in [-1, 1], otherwise it is NaN.
			mSinAlpha = (xp * dN - dE * yp) / (xp * xp + yp * yp);
			mCosAlpha = System.MathJava.sqrt(1 - mSinAlpha * mSinAlpha); // ortogonal relationship
		}
		
		/// <summary> Tests if the rectangle of this reference section contains the passed point
		/// </summary>
		public virtual bool containsPoint(int x, int y)
		{
			// Bounds are inclusive and assume point 0 is top left and point 2 bottom right in
			// pixels.
			if (x >= mRefPoints[TOP_LEFT].mImageX && x <= mRefPoints[BOTTOM_RIGHT].mImageX && y >= mRefPoints[TOP_LEFT].mImageY && y <= mRefPoints[BOTTOM_RIGHT].mImageY)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>Calculates the world coordinate given a point in image
		/// coordinates.
		/// </summary>
		public virtual Coordinate toCoordinate(int x, int y)
		{
			if (!containsPoint(x, y))
				return null;
			// Beschleunigung: die cos und sin Werte sind per Definition konstant
			// nur beim Kartenladen neu zu berechnen werden
			int dispX = x - mRefPoints[0].mImageX;
			// Offsets are taken from the top left point, so that point maps to its own world
			// coordinate.
			int dispY = y - mRefPoints[0].mImageY; // top left corner value -> 0
			double xi, eta;
			xi = dispX / (mPFactor * mCFactorX);
			eta = dispY / (mPFactor * mCFactorY);
			double vectorEastern = xi * mCosAlpha - eta * mSinAlpha;
			double vectorNorthing = xi * mSinAlpha + eta * mCosAlpha;
			// Image y grows downward, so the northing offset is subtracted.
			UTMPoint tmp = new UTMPoint((float) (mRefPoints[0].mWorldCoordinateUtm.northing - vectorNorthing), 
				// southing is inverted northing
				(float) (mRefPoints[0].mWorldCoordinateUtm.easting + vectorEastern), 
				mRefPoints[0].mWorldCoordinateUtm.zone_number, 
				mRefPoints[0].mWorldCoordinateUtm.zone_letter);
			// calculate the result
			return UTMUtils.UTMtoLL(0, tmp);
		}
		
		/// <summary> Calculates the image coordinate from a given world coordinate
		/// The two integers in the returned Point represents the calculated x and y value
		/// </summary>
		public virtual int[] toXyPoint(Coordinate point)
		{
			return toXyPoint(point, null);
		}
		
		public virtual int[] toXyPoint(Coordinate point, int[] p)
		{
			p = (p == null) ? new int[2] : p;
			// calculating height in triangle formed by two reference points and current location
			double base_length = mEdge;
			// Uses the triangle of points 0, 1 and the target with the law of cosines to get the
			// projection along the top edge and the height above it.
			double dist_from_one = mRefPoints[0].mWorldCoordinate.distance(point);
			double dist_from_two = mRefPoints[1].mWorldCoordinate.distance(point);
			double cosin_value = (dist_from_one * dist_from_one + base_length * base_length - dist_from_two * dist_from_two) / (2 * dist_from_one * base_length);
			p[0] = (int) (System.Math.Abs(cosin_value * dist_from_one) * mPFactor * mCFactorX) + mRefPoints[0].mImageX;
			// As for p[0], the image offset of point 0 is added; Abs loses the side of the edge the
			// point lies on.
			p[1] = (int) (System.Math.Abs(System.MathJava.sin(shared.valderen.util.MathUtil.acos(cosin_value)) * dist_from_one) * mPFactor * mCFactorY) + mRefPoints[0].mImageY;
			return p;
		}
		
		public virtual void  normalization()
		{
			// Helper variables for calculating image and world distanc of corner points, due to shortage of use
			// there is no method to access this distance, properties of projection will be calculated when
			// required
			double worldXB = mRefPoints[0].mWorldCoordinate.distance(mRefPoints[2].mWorldCoordinate);
			// The factors come from the triangle of the three points: mPFactor is pixels per world
			// unit along the 0-to-2 diagonal, and the C factors correct x and y separately.
			double imageXB = mRefPoints[0].distanceImage(mRefPoints[2]);
			double imageXA = mRefPoints[0].distanceImage(mRefPoints[1]);
			double imageDiagonal = mRefPoints[1].distanceImage(mRefPoints[2]);
			double edge = mRefPoints[0].mWorldCoordinate.distance(mRefPoints[1].mWorldCoordinate);
			double diagonal = mRefPoints[1].mWorldCoordinate.distance(mRefPoints[2].mWorldCoordinate);
			
			double base_length = worldXB; // base of triangle
			// Equal or coincident points make base_length or edge 0 and give NaN factors.
			double cosin_value = (base_length * base_length + edge * edge - diagonal * diagonal) / (2 * base_length * edge); // calculating the angle between base and first edge
			mEdge = edge;
			mPFactor = imageXB / worldXB;
			mCFactorY = imageDiagonal / (System.Math.Abs(System.MathJava.sin(shared.valderen.util.MathUtil.acos(cosin_value)) * base_length) * mPFactor);
			mCFactorX = imageXA / (System.Math.Abs(cosin_value * base_length) * mPFactor);
		}
		
		public override System.String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(mRefPoints[0].ToString());
			sb.Append(", ");
			sb.Append(mRefPoints[1].ToString());
			sb.Append(", ");
			sb.Append(mRefPoints[2].ToString());
			return sb.ToString();
		}
	} // end of class ReferenceSection
}
