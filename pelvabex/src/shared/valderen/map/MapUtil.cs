using java.lang;
using shared.valderen.geometry;
using shared.valderen.location;
using shared.valderen.track;
using shared.valderen.util;
using System;

namespace shared.valderen.map
{
    public class MapUtil : ObjectJava
    {
        /// <summary>
        /// Shared static state for getDirection; initStatic resets it.
        /// </summary>
        public static Coordinate mPrevPoint = null;
        public static long mLastUpdatePointTime = 0;
        public static float[] mT = new float[2];

        /// <summary>
        /// Parse a description of a layer, which might use \n separators.
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        public static String praeprocessDescription(String description)
        {
            if (description != null)
            {
                return StringEx.replace(description, "\\n", "\n");
            }

            return description;
        }

        public static int getAngle(int x, int y, int xx, int yy)
        {
            int deltaX = (xx - x);
            // atan2 returns -180 to 180 degrees; negatives are shifted so the result lies in 0 to
            // 359.
            int degrees = (int)(MathJava.toDegrees(MathUtil.atan2((yy - y), deltaX)));
            if (degrees >= 0)
            {
                return degrees;
            }
            else
            {
                return (360 + degrees);
            }
        }

        public static void initStatic()
        {
            mPrevPoint = null;
            mT = new float[2];
        }

        /// <summary>
        /// Calc box area.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns>square kilometer</returns>
        public static double getArea(Coordinate p1, Coordinate p2)
        {
            if (p1 != null && p2 != null)
            {
                // The two corners share one coordinate with p1, so each distance measures a single
                // side of the box.
                Coordinate pNorthEast = new Coordinate(p1.getLatitude(), p2.getLongitude(), 0);
                Coordinate pSouthWest = new Coordinate(p2.getLatitude(), p1.getLongitude(), 0);
                double dLate = p1.distance(pNorthEast);
                double dLongi = p1.distance(pSouthWest);
                // Side lengths are taken as metres; dividing by 1,000,000 gives square kilometres.
                return dLate * dLongi / 1000000;
            }
            return 0;
        }

        public static double getDirection(Coordinate point)
        {
            double result = -1;
            if (point == null)
            {
                return result;
            }
            // The first call only seeds the previous point and yields -1, since there is no
            // movement yet.
            if (mPrevPoint == null)
            {
                mPrevPoint = point;
            }
            long time = SystemJava.currentTimeMillis();

            if (mPrevPoint.hasDiv(point))
            {
                // The 270-degree shift and modulo keep the azimuth within 0 to 360 in the frame
                // used for drawing.
                float azimuth = (mPrevPoint.azimuthTo(point) + 270) % 360;

                // A new azimuth within 15 degrees of the last accepted heading is averaged with it
                // to smooth jitter.
                if (mT[0] + 15 > azimuth && mT[0] - 15 < azimuth)
                {
                    result = (azimuth + mT[0]) / 2;
                    mT[0] = azimuth;
                }
                else if (mT[1] + 15 > azimuth && mT[1] - 15 < azimuth)
                {
                    result = (azimuth + mT[1]) / 2;
                    mT[0] = azimuth;
                    mT[1] = azimuth;
                }
                else
                {
                    // A jump beyond 15 degrees is only held as a candidate and gives no direction
                    // this time.
                    mT[1] = azimuth;
                }
                mPrevPoint = point;
                mLastUpdatePointTime = time;
            }
            // After 40 seconds without movement the heading is reported as unknown (-1).
            if ((time - mLastUpdatePointTime) > 40000)
            {
                result = -1;
            }
            return result;
        }

        public static double getNearestDis(TrackPoint tp_prev, TrackPoint tp_cur, TrackPoint tp_next)
        {
            // Distance of tp_next from the segment tp_prev to tp_cur, in degree units rather than
            // metres.
            return segDist(tp_next, tp_prev, tp_cur);
        }

        public static void getNearestPos(int x_pos, int y_pos, TrackPoint a, TrackPoint b, int[] posXY)
        {
            double deltaX = a.mPixelPosX - b.mPixelPosX;
            double deltaY = a.mPixelPosY - b.mPixelPosY;
            // Identical points give no segment; -1,-1 marks that no position was found.
            if (a == b)
            {
                posXY[0] = -1;
                posXY[1] = -1;
                return;
            }
            // Steps along the axis with the larger extent so the slope passed on stays within
            // -1..1 and never divides by zero.
            if (MathJava.abs(deltaX) >= MathJava.abs(deltaY))
            {
                getNearestPosX(x_pos, y_pos, a, b, deltaY / deltaX, posXY);
            }
            else
            {
                getNearestPosY(x_pos, y_pos, a, b, deltaX / deltaY, posXY);
            }
        }

        public static int getNearestPosX(int xk, int yk,
            TrackPoint a, TrackPoint b, double k, int[] posXY)
        {
            int endX, startX, midX, midY, startY, endY, midDis, mindis;

            if (a.mPixelPosX > b.mPixelPosX)
            {
                endX = b.mPixelPosX;
                startX = a.mPixelPosX;
                mindis = MathUtil.calcDis(xk, yk, b.mPixelPosX, b.mPixelPosY);
                midX = a.mPixelPosX;
                startY = b.mPixelPosX;
                endY = b.mPixelPosY;
            }
            else
            {
                endX = a.mPixelPosX;
                startX = b.mPixelPosX;
                mindis = MathUtil.calcDis(xk, yk, a.mPixelPosX, a.mPixelPosY);
                midX = b.mPixelPosX;
                startY = a.mPixelPosX;
                endY = a.mPixelPosY;
            }
            posXY[0] = startY;
            posXY[1] = endY;
            bool mark = true;
            // Halves the range until it is one pixel wide, keeping the closest point sampled so
            // far in posXY.
            while ((startX - endX) > 1)
            {
                midY = (int)((midX - startY) * k) + endY;
                midDis = MathUtil.calcDis(midX, midY, xk, yk);
                if (midDis < mindis)
                {
                    mindis = midDis;
                    posXY[0] = midX;
                    posXY[1] = midY;
                    if (mark == true)
                    {
                        mark = false;
                    }
                    else
                    {
                        mark = true;
                    }
                }
                if (mark == true)
                {
                    midX = (endX + startX) >> 1; // ignore MAX_VALUE overflow
                    startX = midX;
                }
                else
                {
                    midX = (endX + startX) >> 1; // ignore MAX_VALUE overflow
                    endX = midX;
                }

            }
            return mindis;
        }

        public static int getNearestPosY(int xk, int yk,
            TrackPoint a, TrackPoint b, double k, int[] posXY)
        {
            int endY, startY, midY, midX, startX, endX, midDis, mindis;

            if (a.mPixelPosY > b.mPixelPosY)
            {
                endY = b.mPixelPosY;
                startY = a.mPixelPosY;
                mindis = MathUtil.calcDis(xk, yk, b.mPixelPosX, b.mPixelPosY);
                midY = a.mPixelPosY;
                startX = b.mPixelPosX;
                endX = b.mPixelPosY;
            }
            else
            {
                endY = a.mPixelPosY;
                startY = b.mPixelPosY;
                mindis = MathUtil.calcDis(xk, yk, a.mPixelPosX, a.mPixelPosY);
                midY = b.mPixelPosY;
                startX = a.mPixelPosX;
                endX = a.mPixelPosY;
            }
            posXY[0] = startX;
            posXY[1] = endX;
            bool mark = true;
            while ((startY - endY) > 1)
            {
                midX = (int)((midY - endX) * k) + startX;
                midDis = MathUtil.calcDis(midX, midY, xk, yk);
                if (midDis < mindis)
                {
                    mindis = midDis;
                    posXY[0] = midX;
                    posXY[1] = midY;
                    if (mark == true)
                    {
                        mark = false;
                    }
                    else
                    {
                        mark = true;
                    }
                }
                if (mark == true)
                {
                    midY = (endY + startY) >> 1; // ignore MAX_VALUE overflow
                    startY = midY;
                }
                else
                {
                    midY = (endY + startY) >> 1; // ignore MAX_VALUE overflow
                    endY = midY;
                }

            }
            return mindis;
        }

        public static int ptSegDistSq(int x1, int y1,
                int x2, int y2,
                int px, int py)
        {
            /*
             * (x1,y1) = (segXa,segYa) ; x2-x1, y2-y1 = (segXb,segYb) ; (px,py) = (xk,yk)
             * (x1,y1) = (segXa,segYa) ; x2-x1, y2-y1 = (segXb-segXa,segYb-segYa) ; (px-x1,py-y1) = (xk,yk) = (xk-segXa,yk-segYa)
             * (x2,y2) = (segXb,segYb)
             */
            x2 -= x1;
            y2 -= y1;
            px -= x1;
            py -= y1;
            // Integer products can overflow for large pixel offsets; inputs are expected to be
            // screen-sized.
            int dotprod = px * x2 + py * y2;
            int projlenSq;
            if (dotprod <= 0)
            {
                // px,py is on the side of x1,y1 away from x2,y2
                // distance to segment is distance to x1,y1
                projlenSq = 0;
            }
            else
            {
                // switch to backwards vectors relative to x2,y2
                // x2,y2 are already the negative of x1,y1=>x2-x1,y2-y1
                // to get px,py to be the negative of px,py=>x2-px,y2-py we just subtract
                px = x2 - px;
                py = y2 - py;
                dotprod = px * x2 + py * y2;
                if (dotprod <= 0)
                {
                    // px,py is on the side of x2,y2 away from x1,y1
                    // distance to segment is distance to x2,y2
                    projlenSq = 0;
                }
                else
                {
                    // px,py is between x1,y1 and x2,y2
                    // dotprod is the length of the px,py vector
                    // projected on the x1,y1=>x2,y2 vector times the
                    // length of the x1,y1=>x2,y2 vector
                    projlenSq = (dotprod * dotprod) / (x2 * x2 + y2 * y2);
                }
            }
            // Distance to line is now the length of the relative point
            // vector minus the length of its projection onto the line
            int lenSq = px * px + py * py - projlenSq;
            // Rounding can make the difference slightly negative, so it is clamped at zero.
            if (lenSq < 0)
            {
                lenSq = 0;
            }
            return lenSq;
        }

        /// <summary>
        /// Works directly on longitude and latitude, so the result is in degrees and is not
        /// corrected for latitude.
        /// </summary>
        public static double segDist(Coordinate p1, Coordinate p2, Coordinate p)
        {
            // find distance of point E from floor [p1-p2]

            double x1 = p1.getLongitude();
            double y1 = p1.getLatitude();
            double x2 = p2.getLongitude();
            double y2 = p2.getLatitude();
            double xk = p.getLongitude();
            double yk = p.getLatitude();

            /*
             * (x1,y1) = (segXa,segYa) ; x2-x1, y2-y1 = (segXb,segYb) ; (px,py) = (xk,yk)
             * (x1,y1) = (segXa,segYa) ; x2-x1, y2-y1 = (segXb-segXa,segYb-segYa) ; (px-x1,py-y1) = (xk,yk) = (xk-segXa,yk-segYa)
             * (x2,y2) = (segXb,segYb)
             */
            x2 -= x1;
            y2 -= y1;
            xk -= x1;
            yk -= y1;
            double dotprod = xk * x2 + yk * y2;
            double projlenSq;
            if (dotprod <= 0d)
            {
                // px,py is on the side of x1,y1 away from x2,y2
                // distance to segment is distance to x1,y1
                projlenSq = 0d;
            }
            else
            {
                // switch to backwards vectors relative to x2,y2
                // x2,y2 are already the negative of x1,y1=>x2-x1,y2-y1
                // to get px,py to be the negative of px,py=>x2-px,y2-py we just subtract
                xk = x2 - xk;
                yk = y2 - yk;
                dotprod = xk * x2 + yk * y2;
                if (dotprod <= 0d)
                {
                    // px,py is on the side of x2,y2 away from x1,y1
                    // distance to segment is distance to x2,y2
                    projlenSq = 0d;
                }
                else
                {
                    // px,py is between x1,y1 and x2,y2
                    // dotprod is the length of the px,py vector
                    // projected on the x1,y1=>x2,y2 vector times the
                    // length of the x1,y1=>x2,y2 vector
                    projlenSq = (dotprod * dotprod) / (x2 * x2 + y2 * y2);
                }
            }
            // Distance to line is now the length of the relative point
            // vector minus the length of its projection onto the line
            double lenSq = xk * xk + yk * yk - projlenSq;
            if (lenSq < 0d)
            {
                lenSq = 0d;
            }
            // The squared distance is taken to its root here, unlike ptSegDistSq.
            return MathJava.sqrt(lenSq);
        }

        public static bool checkPointerDistance(int last_posX, int last_posY,
           int x, int y, int threshold)
        {
            // Both axes must be strictly under the threshold; this is a square test, not a circle.
            if ((MathJava.abs(last_posX - x) < threshold) &&
                (MathJava.abs(last_posY - y) < threshold))
            {
                return true;
            }
            return false;
        }
    }
}
