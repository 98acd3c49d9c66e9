/*
 * Adapts a one-argument action and a merged-value holder into a Runnable that an executor can
 * schedule.
 */
using shared.valderen.util;
using shared.valderen.merge;

namespace shared.valderen.throttle
{
	public class ActionRunnableAdapter<T> : java.lang.ObjectJava , java.lang.Runnable where T : class
	{
		public IAction1<T> action;
		
		public MergedValueHolder<T> valueHolder;

		public ActionRunnableAdapter(IAction1<T> action, MergedValueHolder<T> valueHolder)
		{
			ObjectCheck.requireNonNull(action, "action must not be null!");
			ObjectCheck.requireNonNull(valueHolder, "valueHolder must not be null!");
			this.action = action;
			this.valueHolder = valueHolder;
		}

		public virtual void run()
		{
			// The value is read only when the runnable runs, so the action gets whatever the
			// holder holds at that moment, not at construction.
			action.apply(valueHolder.getValueAndClear());
		}
		
	}

}
