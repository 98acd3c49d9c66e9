/*
 * Hands out one delayed executor per key, cancelling any executor still cached for that key before
 * caching a fresh one.
 */
using System;
using shared.valderen.util;

namespace shared.valderen.throttle
{
	public class DelayedExecutorFactory<T> : java.lang.ObjectJava where T : class
	{
		public object lock2;
		
		public TimeSpan delay;
		
		public CacheWithTimeout<T, DelayedExecutor> executorCache;

		void initMembers()
		{
			lock2 = new object();
			executorCache = new CacheWithTimeout<T, DelayedExecutor>(10000L, 10);
		}

		public DelayedExecutorFactory(TimeSpan delay)
		{
			initMembers();
			this.delay = delay;
		}

		public virtual DelayedExecutor create(T key)
		{
			// The lock keeps lookup, cancel and add together, so concurrent calls for one key are
			// handled one at a time.
			lock (lock2)
			{
				DelayedExecutor Executor = executorCache.get(key);
				if (Executor != null)
				{
					Executor.cancel();
				}
				Executor = createExecutor();
				executorCache.add(key, Executor);
				return Executor;
			}
		}

		
		public virtual DelayedExecutor createExecutor()
		{
			return new DelayedExecutor(delay);
		}
	}
}
