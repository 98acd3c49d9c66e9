using java.lang;
using shared.valderen.util;
using pelvabex.util;

namespace pelvabex.apps.navBrowser.initsteps.core
{
	/// <summary>
	/// Executes the runnable only when nav is in ready state and in ui thread<BR>
	/// If nav is not ready the runnable is executed after app enters ready state
	/// </summary>
	public class StepExecutorAppIsReady : StepExecutor
	{
		public ExecutorId executorId;

		public StepExecutorAppIsReady(ExecutorId executorId)
		{
			this.executorId = executorId;
		}

		public override void execute(StepExecutionContext context, Runnable runnable)
		{
			// The application decides the timing; if already ready the runnable may run at once.
			context.getApplication().executeWhenAppIsReady(runnable, executorId);
		}
	}
}
