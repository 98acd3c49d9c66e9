/*
 * Collects values from merge calls under a lock. getValueAndClear returns the collected value and
 * resets it in one step.
 */
using java.lang;
namespace shared.valderen.merge
{
	public class MergedValueHolder<T> : ObjectJava where T : class
	{
	
		public System.Object lock2;
		public T value;
	
		private void  initMembers()
		{
			lock2 = new System.Object();
		}
		
		public MergedValueHolder()
		{
			initMembers();
		}
	
		public virtual MergedValueHolder<T> merge(T newValue)
		{
			lock(lock2){

			value = MergeUtil.merge<T>(value, newValue);
			}
			return this;
		}
		public virtual T getValueAndClear()
		{
			lock(lock2){

			T result = value;
			// Reading and clearing under the same lock as merge means that no merged value is lost
			// or returned twice when calls run at the same time.
			value = default(T);
			return result;
			}
		}
	}
}
