using shared.valderen.util;
using Point2d = valderen.clustering.Point2d;

namespace shared.valderen.geometry
{
    /// <summary>
    /// A closed polygon in the plane; the last point joins the first.
    /// </summary>
    public class Polygon2d : java.lang.ObjectJava
    {
        public VectorNS<Point2d> mPoints;

        public Polygon2d(VectorNS<Point2d> points)
        {
            mPoints = points;
        }

        public virtual VectorNS<Point2d> getPoints()
        {
            return mPoints;
        }

        /// <summary>
        /// Even-odd rule: a ray from pt to the right crosses the border an odd number of times for
        /// an inside point.
        /// </summary>
        public virtual bool contains(Point2d pt)
        {
            bool inside = false;
            int n = mPoints.size();
            for (int i = 0, j = n - 1; i < n; j = i++)
            {
                Point2d a = mPoints.elementAt(i);
                Point2d b = mPoints.elementAt(j);
                if ((a.y > pt.y) != (b.y > pt.y) && pt.x < (b.x - a.x) * (pt.y - a.y) / (b.y - a.y) + a.x)
                    inside = !inside;
            }
            return inside;
        }
    }
}
