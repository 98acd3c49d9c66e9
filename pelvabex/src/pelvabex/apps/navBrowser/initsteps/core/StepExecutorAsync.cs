using java.lang;
using shared.valderen.util;
using pelvabex.util;

namespace pelvabex.apps.navBrowser.initsteps.core
{
	/// <summary>
	/// Executes the runnable as background thread action on the given executor
	/// </summary>
	public class StepExecutorAsync : StepExecutor
	{
		public ExecutorId executorId;

		public StepExecutorAsync(ExecutorId executorId)
		{
			this.executorId = executorId;
		}

		public override void execute(StepExecutionContext context, Runnable runnable)
		{
			// Returns immediately; the runnable runs later on the executor's thread.
			Executor.exec(runnable, executorId);
		}
	}
}
