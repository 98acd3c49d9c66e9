/*
 * Merges each argument into one shared holder and submits an adapter that reads the merged value
 * only when the target executor runs it.
 */
using shared.valderen.util;
using shared.valderen.merge;

namespace shared.valderen.throttle
{
	public class ThrottleWithArgument<T> : java.lang.ObjectJava where T : class
	{
		public IExecutor targetExecutor;
		public MergedValueHolder<T> mergedArgumentHolder = new MergedValueHolder<T>();
		
		public ThrottleWithArgument(IExecutor targetExecutor)
		{
			ObjectCheck.requireNonNull(targetExecutor, "TargetExecutor must not be null!");
			this.targetExecutor = targetExecutor;
		}
		
		public virtual void execute(IAction1<T> action, T argument)
		{
			targetExecutor.execute(new ActionRunnableAdapter<T>(action, mergedArgumentHolder.merge(argument)));
		}
	}

}
