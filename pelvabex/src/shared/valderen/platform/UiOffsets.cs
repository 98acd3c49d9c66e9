/*
 * Holds six screen anchor offsets (top, middle left, middle right, bottom left, bottom middle,
 * bottom right) as Point2d values. scale builds a new set by scaling each point. getDefault builds
 * a fresh all-zero set on every call, and PlatformBase returns that set unless a subclass
 * overrides getUiOffsets.
 */
using java.lang;
using shared.valderen.geometry;
using Point2d = valderen.clustering.Point2d;

namespace shared.valderen.platform
{
	public class UiOffsets : java.lang.ObjectJava
	{
		public UiOffsets(Point2d top, Point2d middleLeft, Point2d middleRight, Point2d bottomLeft, Point2d bottomMiddle, Point2d bottomRight)
		{
			this.top = top;
			this.middleLeft = middleLeft;
			this.middleRight = middleRight;
			this.bottomLeft = bottomLeft;
			this.bottomMiddle = bottomMiddle;
			this.bottomRight = bottomRight;
		}

		public virtual UiOffsets scale(float scale)
		{
			// Every point must be non-null, since each one is dereferenced. The result is a new
			// UiOffsets, and this instance's fields are not reassigned.
			return new UiOffsets(top.scale(scale), middleLeft.scale(scale), middleRight.scale(scale), bottomLeft.scale(scale), bottomMiddle.scale(scale), bottomRight.scale(scale));
		}

		public static UiOffsets getDefault()
		{
			return new UiOffsets(new Point2d(0, 0), new Point2d(0, 0), new Point2d(0, 0), new Point2d(0, 0), new Point2d(0, 0), new Point2d(0, 0));
		}

		public virtual Point2d getTop()
		{
			return top;
		}

		public virtual Point2d getMiddleLeft()
		{
			return middleLeft;
		}

		public virtual Point2d getMiddleRight()
		{
			return middleRight;
		}

		public virtual Point2d getBottomLeft()
		{
			return bottomLeft;
		}

		public virtual Point2d getBottomRight()
		{
			return bottomRight;
		}

		public virtual Point2d getBottomMiddle()
		{
			return bottomMiddle;
		}

		public Point2d top;
		public Point2d middleLeft;
		public Point2d middleRight;
		public Point2d bottomLeft;
		public Point2d bottomMiddle;
		public Point2d bottomRight;
	}
}
