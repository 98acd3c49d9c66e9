/*
 * Double-precision 2D point and vector helpers for distances, projections onto segments and
 * segment intersection. DistanceDetails receives the parameter along a segment and carries three
 * scratch points that lineSegmentsIntersect reuses instead of allocating.
 */
namespace valderen.clustering
{
    public class Point2d : java.lang.ObjectJava
    {
        public class DistanceDetails : java.lang.ObjectJava
        {
            /// <summary>
            /// Position along the first segment, 0 at its start and 1 at its end; fraction2 is the
            /// same for the second segment.
            /// </summary>
            public double fraction;
            public double fraction2;
            public Point2d[] tmpPoints;

            private void initMembers()
            {
                // Scratch points overwritten by each lineSegmentsIntersect call that is given this
                // object.
                tmpPoints = new Point2d[] { new Point2d(), new Point2d(), new Point2d() };
            }

            public DistanceDetails()
            {
                initMembers();
            }
        }

        public double x;
        public double y;

        public Point2d()
        {
        }

        public Point2d(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Squared Euclidean distance, without the square root.
        /// </summary>
        public virtual double distanceSquare(Point2d other)
        {
            double dx = x - other.x;
            double dy = y - other.y;
            return dx * dx + dy * dy;
        }

        /// <summary>
        /// The z component of the 3D cross product: zero means the vectors are parallel, and its
        /// sign gives the turn direction.
        /// </summary>
        public static double crossProduct(Point2d v1, Point2d v2)
        {
            return v1.x * v2.y - v1.y * v2.x;
        }

        public virtual double getNorm()
        {
            return System.MathJava.sqrt(x * x + y * y);
        }

        /// <summary>
        /// A zero-length vector gives NaN coordinates because of the division by zero.
        /// </summary>
        public virtual Point2d normalize()
        {
            double d = getNorm();
            return new Point2d(x / d, y / d);
        }

        /// <summary>
        /// A new point with both coordinates multiplied by the factor.
        /// </summary>
        public virtual Point2d scale(float factor)
        {
            return new Point2d(x * factor, y * factor);
        }

        /// <summary>
        /// Writes into result and returns it, so no new point is created.
        /// </summary>
        public static Point2d difference(Point2d p0, Point2d p1, Point2d result)
        {
            result.x = p0.x - p1.x;
            result.y = p0.y - p1.y;
            return result;
        }

        public static Point2d difference(Point2d p0, Point2d p1)
        {
            return new Point2d(p0.x - p1.x, p0.y - p1.y);
        }

        public static double dotProduct(Point2d p0, Point2d p1)
        {
            return p0.x * p1.x + p0.y * p1.y;
        }

        /// <summary>
        /// Outside 0..1 this returns p0 or p1 themselves, not copies. Example: (0,0) to (10,4) at
        /// 0.25 gives (2.5, 1).
        /// </summary>
        public static Point2d getFractionPoint(Point2d p0, Point2d p1, double fraction)
        {
            if (fraction <= 0.0)
            {
                return p0;
            }
            if (fraction >= 1.0)
            {
                return p1;
            }
            double dx = p1.x - p0.x;
            double dy = p1.y - p0.y;
            double f0x = p0.x + fraction * dx;
            double f0y = p0.y + fraction * dy;
            return new Point2d(f0x, f0y);
        }

        /// <summary>
        /// Solves p11 + t*l1 = p21 + u*l2 with cross products: t = cross(lx, l2) / cross(l1, l2),
        /// and u likewise; both must lie in 0..1. Parallel or collinear segments give false with
        /// both fractions NaN. Example: (0,0)-(2,0) and (1,-1)-(1,1) give t = 2/4 = 0.5 and u =
        /// -2/-4 = 0.5, meeting at (1,0).
        /// </summary>
        public static bool lineSegmentsIntersect(Point2d p11, Point2d p12, Point2d p21, Point2d p22, DistanceDetails retDetails)
        {
            Point2d l1, l2, lx;
            Point2d[] tmpPoints = null;

            if ((retDetails != null) && (retDetails.tmpPoints != null))
            {
                tmpPoints = retDetails.tmpPoints;
                l1 = difference(p12, p11, tmpPoints[0]);
                l2 = difference(p22, p21, tmpPoints[1]);
                lx = difference(p21, p11, tmpPoints[2]);
            }
            else
            {
                l1 = difference(p12, p11);
                l2 = difference(p22, p21);
                lx = difference(p21, p11);
            }
            double n = crossProduct(lx, l2);
            double cl = crossProduct(l1, l2);
            double fraction = double.NaN;
            double fraction2 = double.NaN;
            bool intersects = false;
            if (cl != 0.0)
            {
                fraction = n / cl;
                if (retDetails != null)
                {
                    retDetails.fraction = fraction;
                }
                // u is computed only when t is in range, so fraction2 stays NaN otherwise.
                if ((0.0 <= fraction) && (fraction <= 1.0))
                {
                    // Reuses the third scratch point, since the first lx value is no longer
                    // needed.
                    lx = tmpPoints != null ? difference(p11, p21, tmpPoints[2]) : difference(p11, p21);
                    fraction2 = crossProduct(lx, l1) / crossProduct(l2, l1);
                    if ((0.0 <= fraction2) && (fraction2 <= 1.0))
                    {
                        intersects = true;
                    }
                }
            }
            if (retDetails != null)
            {
                retDetails.fraction = fraction;
                retDetails.fraction2 = fraction2;
            }
            return intersects;
        }

        /// <summary>
        /// Projects p onto the segment. cl is the dot product of the segment with p - p0: at most
        /// zero means p lies before p0, and at least the squared length means beyond p1; in both
        /// cases the nearest point is that endpoint. Example: segment (0,0)-(4,0) and p (1,3) give
        /// cl 4, squared length 16, fraction 0.25 and result 9. A zero-length segment falls into
        /// the first case.
        /// </summary>
        public static double distancePointLineSegmentSquare(Point2d p0, Point2d p1, Point2d p, DistanceDetails retDetails)
        {
            double dx = p1.x - p0.x;
            double dy = p1.y - p0.y;
            double px = p.x - p0.x;
            double py = p.y - p0.y;
            double cl = dx * px + dy * py;
            if (cl <= 0.0)
            {
                if (retDetails != null)
                {
                    retDetails.fraction = 0.0;
                }
                return p.distanceSquare(p0);
            }
            double l2 = dx * dx + dy * dy;
            if (l2 <= cl)
            {
                if (retDetails != null)
                {
                    retDetails.fraction = 1.0;
                }
                return p.distanceSquare(p1);
            }
            double fraction = cl / l2;
            double f0x = p0.x + fraction * dx;
            double f0y = p0.y + fraction * dy;
            double ddx = f0x - p.x;
            double ddy = f0y - p.y;
            if (retDetails != null)
            {
                retDetails.fraction = fraction;
            }
            return ddx * ddx + ddy * ddy;
        }

        public override string ToString()
        {
            return "Point2d(" + x + "," + y + ")";
        }
    }
}
