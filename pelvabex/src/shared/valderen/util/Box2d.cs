/*
 * Integer rectangle stored as two corners, with width and height derived from them. The border
 * methods change this box in place and return it for chaining, so callers take cloneBox first to
 * keep the original. Nothing keeps x1 ≤ x2 or y1 ≤ y2, so large borders can give negative sizes.
 */
using java.lang;

namespace shared.valderen.util
{

    public class Box2d : ObjectJava
    {

        public int x1 = 0;

        public int y1 = 0;

        public int x2 = 0;

        public int y2 = 0;

        internal Box2d(int x1, int y1, int x2, int y2)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
        }

        public virtual Box2d cloneBox()
        {
            return new Box2d(this.x1, this.y1, this.x2, this.y2);
        }

        public virtual int getX()
        {
            return this.x1;
        }

        public virtual int getY()
        {
            return this.y1;
        }

        public virtual int getX2()
        {
            return this.x2;
        }

        public virtual int getY2()
        {
            return this.y2;
        }

        public virtual int getWidth()
        {
            return this.x2 - this.x1;
        }

        public virtual int getHeight()
        {
            return this.y2 - this.y1;
        }

        public static Box2d fromPoints(int x1, int y1, int x2, int y2)
        {
            return new Box2d(x1, y1, x2, y2);
        }

        /// <summary>
        /// For example, (10, 20, 100, 50) becomes the corners (10, 20) and (110, 70).
        /// </summary>
        public static Box2d fromRectangle(int x, int y, int width, int height)
        {
            return new Box2d(x, y, x + width, y + height);
        }

        /// <summary>
        /// Insets every side. For example, 5 on the box (10, 20, 110, 70) gives (15, 25, 105, 65),
        /// and the width drops from 100 to 90. A negative border grows the box.
        /// </summary>
        public virtual Box2d addBorder(int border)
        {
            return addBorder(border, border, border, border);
        }

        public virtual Box2d addBorderLeft(int border)
        {
            this.x1 += border;
            return this;
        }

        /// <summary>
        /// Only the bottom edge moves up, so the height shrinks by border.
        /// </summary>
        public virtual Box2d addBorderBottom(int border)
        {
            this.y2 -= border;
            return this;
        }

        public virtual Box2d addBorder(int left, int top, int right, int bottom)
        {
            this.x1 += left;
            this.y1 += top;
            this.x2 -= right;
            this.y2 -= bottom;
            return this;
        }
    }
}
