namespace dradevex
{
	/// <summary>
	/// A call with its arguments bound, run later, e.g. on another thread (ThreadFactory).
	/// </summary>
	public interface IDesktopCommand
	{
		void Execute();
	}
}
