/*
 * Holds a rectangle as start and end corners plus width and height, which setPosition derives from
 * those corners.
 */
namespace pelvabex.statistic.helper
{
	public class Position : java.lang.ObjectJava
	{
		public int mStart_XPosition = 0;
		public int mStart_YPosition = 0;

		public int mEnd_XPosition = 0;
		public int mEnd_YPosition = 0;

		public int mWidth = 0;
		public int mHeight = 0;

		private void initMembers()
		{
			mStart_XPosition = 0;
			mStart_YPosition = 0;

			mEnd_XPosition = 0;
			mEnd_YPosition = 0;

			mWidth = 0;
			mHeight = 0;
		}

		public Position()
		{
			initMembers();
		}

		public Position(int _x1, int _y1, int _x2, int _y2)
		{
			initMembers();

			setPosition(_x1,_y1,_x2,_y2);
		}

		public virtual void setPosition(int _x1, int _y1, int _x2, int _y2)
		{
			mStart_XPosition = _x1;
			mStart_YPosition = _y1;

			mEnd_XPosition = _x2;
			mEnd_YPosition = _y2;

			// Width and height are signed differences, not absolute values: (10,20,40,25) gives
			// width 30 and height 5, and an end left of or above the start gives negative sizes.
			mWidth = mEnd_XPosition-mStart_XPosition;
			mHeight = mEnd_YPosition-mStart_YPosition;
		}
	}
}
