namespace pelvabex.gui
{
	/// <summary>
	/// A clickable screen rectangle given by its top-left and bottom-right corners (both
	/// inclusive).
	/// </summary>
	public class Region : java.lang.ObjectJava
	{
		public int mTopLeftX;
		public int mTopLeftY;
		public int mBottomRightX;
		public int mBottomRightY;

		/// <summary>An empty region; it contains no point until it is given bounds.</summary>
		public Region() : this(0, 0, -1, -1)
		{
		}

		public Region(int top_left_x, int top_left_y, int bottom_right_x, int bottom_right_y)
		{
			mTopLeftX = top_left_x;
			mTopLeftY = top_left_y;
			mBottomRightX = bottom_right_x;
			mBottomRightY = bottom_right_y;
		}

		/// <summary>Sets the bounds from a position and a size.</summary>
		public virtual void updateRegionWidth(int x, int y, int width, int height)
		{
			mTopLeftX = x;
			mTopLeftY = y;
			mBottomRightX = x + width - 1;
			mBottomRightY = y + height - 1;
		}

		public virtual bool contains(int x, int y)
		{
			return x >= mTopLeftX && x <= mBottomRightX && y >= mTopLeftY && y <= mBottomRightY;
		}

		public virtual int getWidth()
		{
			return mBottomRightX - mTopLeftX + 1;
		}

		public virtual int getHeight()
		{
			return mBottomRightY - mTopLeftY + 1;
		}
	}
}
