using java.lang;

namespace pelvabex.apps.navBrowser.initsteps.core
{

	/// <summary>
	/// Executes the runnable directly
	/// </summary>
	public class StepExecutorDirect : StepExecutor
	{
		public override void execute(StepExecutionContext context, Runnable runnable)
		{
			// Runs synchronously on the caller's thread.
			runnable.run();
		}
	}
}
