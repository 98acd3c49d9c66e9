/*
 * Fixed combinations of the two throttle flags: LEADING runs the first call of a window at once,
 * TRAILING runs the latest call after the delay, and LEADING_TRAILING does both.
 */
namespace shared.valderen.throttle
{
	public partial class ThrottleMode : java.lang.ObjectJava
	{
		public static ThrottleMode LEADING = new ThrottleMode(true, false);
		public static ThrottleMode TRAILING = new ThrottleMode(false, true);
		public static ThrottleMode LEADING_TRAILING = new ThrottleMode(true, true);
		public bool leading;
		public bool trailing;

		internal ThrottleMode(bool leading, bool trailing)
		{
			this.leading = leading;
			this.trailing = trailing;
		}

		public virtual bool isLeading()
		{
			return leading;
		}

		public virtual bool isTrailing()
		{
			return trailing;
		}
	}
}
