using java.lang;
using shared.valderen.util;
using pelvabex.util;
using Object = java.lang.ObjectJava;

namespace pelvabex.apps.navBrowser.initsteps.core
{

	/// <summary>
	/// Strategies deciding on which thread and when a step's runnable runs.
	/// </summary>
	public abstract class StepExecutor : Object
	{
		/// <summary>
		/// Executes the runnable directly
		/// </summary>
		public static StepExecutor DIRECT = new StepExecutorDirect();

		/// <summary>
		/// Executes the runnable only when nav is in ready state and in ui thread<BR>
		/// If nav is not ready the runnable is executed after app enters ready state
		/// </summary>
		public static StepExecutor APP_IS_READY_UI = new StepExecutorAppIsReady(ExecutorId.UI);

		/// <summary>
		/// Executes the runnable as background thread action
		/// </summary>
		public static StepExecutor ASYNC_MAPS = new StepExecutorAsync(ExecutorId.Default);

		/// <summary>
		/// Implementations may return before the runnable has run.
		/// </summary>
		public abstract void execute(StepExecutionContext context, Runnable runnable);
    }
}
