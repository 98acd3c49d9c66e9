/*
 * Keeps only the last submitted runnable and runs it when executeManual is called; it is not
 * cleared, so repeated calls rerun it.
 */
namespace shared.valderen.throttle
{
	public partial class ManualThrottle : java.lang.ObjectJava, IExecutor
	{
		public java.lang.Runnable runnable;

		public virtual void execute(java.lang.Runnable runnable)
		{
			lock (this)
			{
				this.runnable = runnable;
			}
		}

		public virtual void executeManual()
		{
			lock (this)
			{
				runnable.run();
			}
		}
	}
}
