/*
 * Holds a pair of doubles used both as a 2D point and as a vector, with arithmetic, distance and
 * point-to-segment helpers. When built from a Coordinate, x takes the longitude and y the
 * latitude, so all distances are in degree units. minus, plus, times and getNormal return new
 * tuples, while divideEquals and plusEquals change this instance in place. normalDistLineSegement
 * gets its result from getClosestPoint, which in turn uses minus, Length, times, dot and plus.
 */
using System;
using System.Linq;

namespace pelvabex.track
{
    /**
     * Tuples represent vectors, points and any other thingy that has a fixed number
     * of values.
     */
    public class Tuple2d : java.lang.ObjectJava
    {
        public double x;
        public double y;

        public Tuple2d()
        {
        }

        public Tuple2d(shared.valderen.location.Coordinate c)
        {
            this.x = c.getLongitude();
            this.y = c.getLatitude();
        }

        public Tuple2d(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// liefert den Abstand zwischen diesem Punkt und einem anderen
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public virtual double distanceSquared(Tuple2d other)
        {
            // Squared Euclidean distance with no square root, e.g. (0,0) and (3,4) give 25.
            return (x - other.x) * (x - other.x) + (y - other.y) * (y - other.y);
        }
        public override string ToString()
        {
            return x + ":" + y;
        }

        public virtual double Length(Tuple2d a)
        {
            // Euclidean distance between this point and a, e.g. (3,4) and (0,0) give 5.
            double x = this.x - a.x;
            double y = this.y - a.y;
            return (double)System.MathJava.sqrt(x * x + y * y);
        }

        public virtual double lengthSquared()
        {
            return x * x + y * y;
        }

        public virtual double Length()
        {
            return System.MathJava.sqrt(x * x + y * y);
        }

        public virtual Tuple2d minus(Tuple2d a)
        {
            return new Tuple2d(x - a.x, y - a.y);
        }

        public virtual Tuple2d getNormal()
        {
            // Rotates the vector a quarter turn, so (1,0) becomes (0,1) and (0,1) becomes (-1,0).
            return new Tuple2d(-y, x);
        }

        /**
         * returns the distance from this to the
         * line segement from start to end
         * uses "normalDistLine2point" as described
         * here: http://www.allegro.cc/forums/thread.php?forum_id=6&thread_id=188965
         */
        public virtual double normalDistLineSegement(Tuple2d a, Tuple2d b)
        {
            Tuple2d closest = getClosestPoint(a, b);

            return Length(closest);
        }


        public virtual Tuple2d getClosestPoint(Tuple2d start, Tuple2d end)
        {
            // Example: start (0,0), end (4,0), this (1,3): the unit line is (1,0) and the
            // projection is 1, so the result is (1,0) and normalDistLineSegement returns 3.
            Tuple2d to_point = this.minus(start);
            Tuple2d line = end.minus(start);

            double d = line.Length();
            // A zero-length segment would divide by zero below, so start is returned as is; the
            // caller gets that same object, not a copy.
            if (d == 0)
                return start;
            //normalize...*could* save time here if we wanted to
            line = line.times(1.0 / d);

            // project point onto line
            double project_distance = line.dot(to_point);

            // Clamps to the segment, so a point beyond an end gets that end object itself: with
            // the segment above, (6,1) projects to 6 > 4 and returns end.
            if (project_distance < 0)
                return start;
            else if (project_distance > d)
                return end;

            line = line.times(project_distance);

            return start.plus(line);
        }

        public virtual Tuple2d plus(Tuple2d a)
        {
            return new Tuple2d(x + a.x, y + a.y);
        }

        public virtual void divideEquals(double a)
        {
            x /= a;
            y /= a;
        }

        public virtual void plusEquals(Tuple2d a)
        {
            x += a.x;
            y += a.y;
        }

        public virtual double dot(Tuple2d a)
        {
            return x * a.x + y * a.y;
        }

        public virtual Tuple2d times(double a)
        {
            return new Tuple2d(x * a, y * a);
        }

        public override bool Equals(Object o)
        {
            Tuple2d a = (Tuple2d)o;
            // Exact double comparison, so values that differ only by rounding are not equal.
            return ((this.x == a.x) && (this.y == a.y));
        }
        public override int hashCode()
        {
            return ((int)this.x ^ (int)this.y);
        }
        public override int GetHashCode()
        {
            return hashCode();
        }

    }
}
