/*
 * Base for components that hand runnables to executors picked by id from a replaceable provider;
 * callSerially targets the UI executor, and clearAndExecute first empties the executor when it
 * can.
 */
using shared.valderen.util;
using java.lang;
using Executor = pelvabex.util.Executor;
using ExecutorId = pelvabex.util.ExecutorId;


namespace shared.valderen.throttle
{
	public abstract class ThreadedComponent : java.lang.ObjectJava
	{
		public IExecutorProvider executorProvider;

		public ThreadedComponent(IExecutorProvider executorProvider)
		{
			ObjectCheck.requireNonNull(executorProvider, "executorProvider must not be null!");
			this.executorProvider = executorProvider;
		}
		
		public virtual void execute(ExecutorId executorId, Runnable runnable)
		{
			executorProvider.getExecutor(executorId).execute(runnable);
		}
		
		public virtual void setExecutorProvider(IExecutorProvider executorProvider)
		{
			this.executorProvider = executorProvider;
		}
		
		public virtual void clearAndExecute(ExecutorId executorId, Runnable runnable)
		{
			IExecutor executor = executorProvider.getExecutor(executorId);
			// Only the concrete Executor type offers removeAll; any other IExecutor gets the
			// runnable added with no clearing.
			if (executor is Executor)
			{
				((Executor)executor).removeAll();
			}
			executor.execute(runnable);
		}
		
		public virtual void callSerially(Runnable runnable)
		{
			execute(ExecutorId.UI, runnable);
		}
	}
}
