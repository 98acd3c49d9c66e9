/*
 * Static geometry helpers for the map: screen angles, the area of a coordinate box, a smoothed
 * heading from successive positions, and nearest-point and point-to-segment distances for track
 * points in pixel space. getDirection keeps state across calls in mPrevPoint, mT and
 * mLastUpdatePointTime, and initStatic resets the first two. getNearestPos picks the axis with the
 * larger span and hands off to getNearestPosX or getNearestPosY, which search that axis by
 * repeated halving. ptSegDistSq and segDist compute the same projection-based distance, the first
 * squared in integer pixels and the second in raw longitude/latitude degrees.
 */
namespace pelvabex.map
{
	using Screen = pelvabex.ui.Screen;
	using Coordinate = pelvabex.location.Coordinate;
	using TrackPoint = pelvabex.track.TrackPoint;
	using StringHelper = pelvabex.util.StringHelper;
    using SystemStopWatch = pelvabex.util.SystemStopWatch;
    using valderen.util;

	public class MapUtil:java.lang.ObjectJava
	{
		/// <summary>
		/// Time of the last accepted heading sample; getDirection returns -1 once 40 seconds pass
		/// without one.
		/// </summary>
		public static long mLastUpdatePointTime = 0;
		/// <summary>
		/// mT[0] is the last accepted heading and mT[1] a pending candidate, both in degrees; both
		/// start at 0.
		/// </summary>
		public static float[] mT = new float[2];
		
		public static int getAngle(int x, int y, int xx, int yy)
		{
			int asn = xx - x;
			int dsn = yy - y;

            // The y difference goes first; example: from (0,0) to (0,-10), atan2(-10, 0) is -90
            // degrees, which the next line turns into 270.
            int retVal = (int)System.MathJava.toDegrees(MathUtil.atan2(dsn, asn));
			// Folds negative angles into 0..359.
			return retVal >= 0 ? retVal : 360 + retVal;
		}

        /// <summary>
        /// Resets the heading state; mLastUpdatePointTime is left as it is.
        /// </summary>
        public static void initStatic()
        {
            mPrevPoint = null;
            mT = new float[2];
        }

        public static double getArea(Coordinate p1, Coordinate p2)
        {
            if (p1 != null && p2 != null)
            {
                // p3 shares p1's latitude and p4 shares p1's longitude, so the two distances are
                // the east-west and north-south sides of the box spanned by p1 and p2.
                Coordinate p3 = new Coordinate(p1.getLatitude(), p2.getLongitude(), 0);
                Coordinate p4 = new Coordinate(p2.getLatitude(), p1.getLongitude(), 0);
                double dx = p1.distance(p3);
                double dy = p1.distance(p4);
                // The product of the sides is divided by 1,000,000; if either coordinate is null
                // the area is 0.
                return dx * dy / 1000000;
            }
            return 0d;
        }

        /// <summary>
        /// Last position a heading was computed from; the first non-null point passed to
        /// getDirection seeds it.
        /// </summary>
        public static Coordinate mPrevPoint;

		
		public static double getDirection(Coordinate point)
		{
            double retVal = -1;
			
			if (point == null)
			{
				return retVal;
			}
			
			if (mPrevPoint == null)
			{
				mPrevPoint = point;
			}
			long now = System.SystemJava.currentTimeMillis();
			// Heading state changes only when hasDiv is true for the previous and new point;
			// otherwise only the timeout check below runs.
			if (mPrevPoint.hasDiv(point))
			{
				// Rotates the azimuth by 270 degrees, so 90 becomes 0 and 0 becomes 270.
				float dir = (mPrevPoint.azimuthTo(point) + 270)%360;
				// A heading counts when it is within 15 degrees (exclusive) of the last accepted
				// one or of the pending candidate, and the result is the mean of the two; example:
				// mT[0]=10 and dir=20 give 15 and store 20 in mT[0].
				if (mT[0] + 15 > dir && mT[0] - 15 < dir)
				{
					retVal = (dir + mT[0]) / 2;
					mT[0] = dir;
				}
				else if (mT[1] + 15 > dir && mT[1] - 15 < dir)
				{
					retVal = (dir + mT[1]) / 2;
					mT[0] = dir;
					mT[1] = dir;
				}
				else
				{
					// No match: dir becomes the candidate and retVal stays -1, so a lone outlier
					// is not reported; a second heading close to it is then accepted.
					mT[1] = dir;
				}
				mPrevPoint = point;
				mLastUpdatePointTime = now;
			}
			// Also applies when hasDiv was false: after 40000 ms without an accepted update the
			// heading drops to -1.
			if (now - mLastUpdatePointTime > 40000)
			{
				retVal = - 1;
			}
			return retVal;
		}
		
		public static int getNearestDis(TrackPoint tp_prev, TrackPoint tp_cur, TrackPoint tp_next, int[] posXY)
		{
            // squared distance from tp_cur to the segment between tp_next and tp_prev
            return ptSegDistSq(tp_next.mPixelPosX, tp_next.mPixelPosY, tp_prev.mPixelPosX, tp_prev.mPixelPosY
                , tp_cur.mPixelPosX, tp_cur.mPixelPosY);
		}
		
		/// <summary>
		/// Writes the point on segment a-b nearest to (x_pos, y_pos) into posXY, and writes (-1,
		/// -1) if the same TrackPoint object is passed for both ends. Stepping along the longer
		/// axis keeps the slope passed on between -1 and 1.
		/// </summary>
		public static void  getNearestPos(int x_pos, int y_pos, TrackPoint a, TrackPoint b, int[] posXY)
		{
            double dx = a.mPixelPosX - b.mPixelPosX;
            double dy = a.mPixelPosY - b.mPixelPosY;
            if (a == b)
            {
                posXY[0] = - 1;
                posXY[1] = - 1;
                return ;
            }
            if (System.MathJava.abs(dx) >= System.MathJava.abs(dy))
            {
                getNearestPosX(x_pos, y_pos, a, b, dy / dx, posXY);
            }
            else
            {
                getNearestPosY(x_pos, y_pos, a, b, dx / dy, posXY);
            }
		}
		/// <summary>
		/// Searches x between the two endpoints, takes y from the line through the start endpoint
		/// with slope k, and keeps the probe closest to (xk, yk) in posXY and in the return value.
		/// </summary>
		public static int getNearestPosX(int xk, int yk, TrackPoint a, TrackPoint b, double k, int[] posXY)
		{
            int min;
            int max;
            int factorMin;
            int factorMinY;
            int dis;
            int xo;
            int sdis;
            int yo;
            
            // The endpoint with the smaller x is the start (sdis, yo) and the first candidate; xo
            // begins at the other endpoint, so the first probe tests that endpoint.
            if (a.mPixelPosX > b.mPixelPosX)
            {
                min = b.mPixelPosX;
                max = a.mPixelPosX;
                dis = MathUtil.calcDis(xk, yk, b.mPixelPosX, b.mPixelPosY);
                xo = a.mPixelPosX;
                sdis = b.mPixelPosX;
                yo = b.mPixelPosY;
            }
            else
            {
                min = a.mPixelPosX;
                max = b.mPixelPosX;
                dis = MathUtil.calcDis(xk, yk, a.mPixelPosX, a.mPixelPosY);
                xo = b.mPixelPosX;
                sdis = a.mPixelPosX;
                yo = a.mPixelPosY;
            }
            
            posXY[0] = sdis;
            posXY[1] = yo;
            // flag chooses which half is kept: true shrinks max to the midpoint, false raises min
            // to it; each improving probe toggles it.
            bool flag = true;
            
            do 
            {
                // Stops once the interval is at most one pixel wide, after about log2 of the x
                // span passes; example: for x from 0 to 100, if the probe at 100 is no closer, the
                // next probe is x=50 with max=50.
                if (!(max - min > 1))
                    break;
                factorMinY = (int) ((xo - sdis) * k) + yo;
                if ((factorMin = MathUtil.calcDis(xo, factorMinY, xk, yk)) < dis)
                {
                    dis = factorMin;
                    posXY[0] = xo;
                    posXY[1] = factorMinY;
                    if (flag)
                        flag = false;
                    else
                        flag = true;
                }
                if (flag)
                {
                    // + binds tighter than >>, so this is (min + max) halved and rounded down.
                    xo = min + max >> 1;
                    max = xo;
                }
                else
                {
                    xo = min + max >> 1;
                    min = xo;
                }
            }
            while (true);
            return dis;
		}
		/// <summary>
		/// Mirror of getNearestPosX stepping along y: here sdis and xo hold the start endpoint's x
		/// and y, and x is computed from y with k = dx/dy.
		/// </summary>
		public static int getNearestPosY(int xk, int yk, TrackPoint a, TrackPoint b, double k, int[] posXY)
		{
            int min;
            int max;
            int factorMinX;
            int factorMin;
            int dis;
            int yo;
            int sdis;
            int xo;
            
            if (a.mPixelPosY > b.mPixelPosY)
            {
                min = b.mPixelPosY;
                max = a.mPixelPosY;
                dis = MathUtil.calcDis(xk, yk, b.mPixelPosX, b.mPixelPosY);
                yo = a.mPixelPosY;
                sdis = b.mPixelPosX;
                xo = b.mPixelPosY;
            }
            else
            {
                min = a.mPixelPosY;
                max = b.mPixelPosY;
                dis = MathUtil.calcDis(xk, yk, a.mPixelPosX, a.mPixelPosY);
                yo = b.mPixelPosY;
                sdis = a.mPixelPosX;
                xo = a.mPixelPosY;
            }
            
            posXY[0] = sdis;
            posXY[1] = xo;
            bool flag = true;
            do
            {
                if (!(max - min > 1))
                    break;
                factorMinX = (int) ((yo - xo) * k) + sdis;
                if ((factorMin = MathUtil.calcDis(factorMinX, yo, xk, yk)) < dis)
                {
                    dis = factorMin;
                    posXY[0] = factorMinX;
                    posXY[1] = yo;
                    if (flag)
                        flag = false;
                    else
                        flag = true;
                }
                if (flag)
                {
                    yo = min + max >> 1;
                    max = yo;
                }
                else
                {
                    yo = min + max >> 1;
                    min = yo;
                }
            }
            while (true);
            return dis;
		}
		
		// squared distance from (px, py) to the segment from (x1, y1) to (x2, y2)
		public static int ptSegDistSq(int x1, int y1, int x2, int y2, int px, int py)
		{
            // Shifts everything so the segment starts at the origin. Example: segment (0,0)-(10,0)
            // and point (5,3): both dot products are 50, proj is 2500/100 = 25, and the result is
            // 25 + 9 - 25 = 9, a distance of 3.
            x2 -= x1;
            y2 -= y1;
            px -= x1;
            py -= y1;
            int dotprod = px * x2 + py * y2;
            int k2;
            int proj;
            // A zero-length segment makes this dot product 0, so the division below never runs
            // with a zero divisor; a point before A, such as (-4,3), yields 25, its squared
            // distance to A.
            if (dotprod <= 0)
            {
                // px,py is on the side of ptA. 
                k2 = 0;
            }
            else
            {
                // See if the perpendicular to the line passing through ptA 
                // and ptB at the point, px,py is on the segment or outside.
                // Another dot product and some manipulating will get what we
                // want.
                px = x2 - px;    // finish calculating the dot product.
                py = y2 - py;    // ditto.
                dotprod = px * x2 + py * y2;
                // px and py now run from the point to B, so with k2 = 0 the result is the squared
                // distance to B.
                if (dotprod <= 0)
                {
                    // px,py is on the side of ptB, outside the segment.
                    k2 = 0;
                }
                else
                {
                    // Squared length of the projection of the point onto the line.
                    proj = dotprod * dotprod / (x2 * x2 + y2 * y2);
                    k2 = proj;
                }
            }
            int dis = px * px + py * py - k2;
            // Clamps to 0 so the result is never negative.
            if (dis < 0)
            {
                dis = 0;
            }
            return dis;
		}

        /// <summary>
        /// Same projection as ptSegDistSq but in double on raw longitude (x) and latitude (y),
        /// returning the distance itself in degrees, not in meters.
        /// </summary>
        public static double segDist(Coordinate p1, Coordinate p2, Coordinate p)
        {
            double x0 = p1.getLongitude();
            double y0 = p1.getLatitude();
            double x1 = p2.getLongitude();
            double y1 = p2.getLatitude();
            double x2 = p.getLongitude();
            double y2 = p.getLatitude();
            
            x1 -= x0;
            y1 -= y0;
            x2 -= x0;
            y2 -= y0;
            double dotprod = x2 * x1 + y2 * y1;
            double k2;
            double proj;
            if (dotprod <= 0)
            {
                // px,py is on the side of ptA. 
                k2 = 0;
            }
            else
            {
                // See if the perpendicular to the line passing through ptA 
                // and ptB at the point, px,py is on the segment or outside.
                x2 = x1 - x2; // finish calculating the dot product.
                y2 = y1 - y2; // ditto.
                dotprod = x2 * x1 + y2 * y1;
                if (dotprod <= 0)
                {
                    // px,py is on the side of ptB, outside the segment.
                    k2 = 0;
                }
                else
                {
                    // Squared length of the projection of the point onto the line.
                    proj = dotprod * dotprod / (x1 * x1 + y1 * y1);
                    k2 = proj;
                }
            }
            double dis = x2 * x2 + y2 * y2 - k2;
            if (dis < 0)
            {
                dis = 0;
            }
            return (double)System.MathJava.sqrt(dis);
        }

		public static void createSampleMap()
		{
		}

        /// <summary>
        /// True only when both axis differences are strictly below threshold, a square test: with
        /// threshold 10, offsets (9, 9) pass but (10, 0) does not.
        /// </summary>
        public static bool checkPointerDistance(int last_posX, int last_posY, int x, int y, int threshold)
        {
            if (System.MathJava.abs(last_posX - x) < threshold && System.MathJava.abs(last_posY - y) < threshold)
            {
                return true;
            }
            return false;
        }
	}
}
