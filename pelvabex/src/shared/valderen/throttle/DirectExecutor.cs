/*
 * Runs each runnable at once on the calling thread.
 */
namespace shared.valderen.throttle
{
	public partial class DirectExecutor : java.lang.ObjectJava, IExecutor
	{
		public virtual void execute(java.lang.Runnable runnable)
		{
			runnable.run();
		}
	}
}
