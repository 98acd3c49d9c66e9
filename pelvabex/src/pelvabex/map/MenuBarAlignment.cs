namespace pelvabex.map
{
	/// <summary>The screen corner a bar of buttons grows from: bottom left or bottom right.</summary>
	public class MenuBarAlignment : java.lang.ObjectJava
	{
		public static MenuBarAlignment LeftAligned = new MenuBarAlignment("left", false);
		public static MenuBarAlignment RightAligned = new MenuBarAlignment("right", true);

		public string mName;
		public bool mRight;

		private MenuBarAlignment(string name, bool right)
		{
			mName = name;
			mRight = right;
		}

		public virtual bool isRight()
		{
			return mRight;
		}

		public override string ToString()
		{
			return mName;
		}
	}
}
