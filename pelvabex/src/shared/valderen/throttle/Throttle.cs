/*
 * Rate-limits runnables using a window of timeout milliseconds that opens on the first call made
 * outside any window. With the leading flag, that first call runs at once; with the trailing flag,
 * later calls in the window keep only the latest runnable, which a java.util.Timer runs
 * afterwards. In leading-only mode, calls inside the window are dropped. Shared state is guarded
 * by lock2, and the executor is invoked outside that lock. Example, LEADING_TRAILING with 100 ms:
 * calls at 0, 30 and 60 ms run the first at once; the second schedules a task for 130 ms, the
 * third replaces it, and at 130 ms only the third runs.
 */
using System;
using System.Threading;
using java.lang;
using java.util;

namespace shared.valderen.throttle
{
	public partial class Throttle : java.lang.ObjectJava, IExecutor
	{
		public ThrottleMode throttleMode;
		public IExecutor executor;
		public System.TimeSpan timeout;
		public java.lang.Runnable nextCommand;
		public java.util.TimerTask timerTask;
		public object lock2;
		/// <summary>
		/// Start of the current window in milliseconds; zero means no window has started yet.
		/// </summary>
		public long inTimeoutStartTime;

		private void initMembers()
		{
			lock2 = new Object();
		}

		public java.util.Timer timer = new java.util.Timer();

		public Throttle(ThrottleMode throttleMode, System.TimeSpan timeout, IExecutor executor)
		{
			initMembers();
			valderen.util.ObjectCheck.requireNonNull(throttleMode, "Throttlemode must not be null!");
			valderen.util.ObjectCheck.requireNonNull(timeout, "Timeout must not be null!");
			valderen.util.ObjectCheck.requireNonNull(executor, "Executor must not be null!");
			this.throttleMode = throttleMode;
			this.timeout = timeout;
			this.executor = executor;
		}

		public Throttle(ThrottleMode throttleMode, System.TimeSpan timeout) : this(throttleMode, timeout, new DirectExecutor())
		{
		}

		public virtual void execute(Runnable runnable)
		{
			Runnable directExecute = null;
			lock(lock2)
			{
				if (!inTimeout())
				{
					inTimeoutStartTime = SystemJava.currentTimeMillis();
					if (throttleMode.isLeading())
					{
						nextCommand = null;
						directExecute = runnable;
					}
					else
					{
						runDelayed(runnable, timeout);
					}
				}
				else
				{
					if (throttleMode.isTrailing())
					{
						runDelayed(runnable, timeout);
					}
				}
			}
			if (directExecute != null)
			{
				executor.execute(directExecute);
			}
		}

		/// <summary>
		/// Called with lock2 held. It replaces the pending command but schedules a timer only when
		/// none is pending, so the delay counts from the first deferred call.
		/// </summary>
		public virtual void runDelayed(Runnable runnable, System.TimeSpan delay)
		{
			nextCommand = runnable;
			if (timerTask == null)
			{
				TimerTask task = new RunNextTask(this, this);
				timer.schedule(task, global::valderen.util.TimeSpanExtentions.toMillis(delay));
				this.timerTask = task;
			}
		}

		public virtual bool inTimeout()
		{
			return inTimeoutStartTime != 0L && SystemJava.currentTimeMillis() - inTimeoutStartTime < global::valderen.util.TimeSpanExtentions.toMillis(timeout);
		}
		private class RunNextTask : TimerTask
		{
			private Throttle throttle;
			private Throttle This;
			
			public RunNextTask(Throttle throttle, Throttle This)
			{
				this.throttle = throttle;
				this.This = This;
			}
			
			public override void run()
			{
				Runnable next;
				lock(this.throttle.lock2)
				{
					next = This.nextCommand;
					This.timerTask = null;
				}
				if (next != null)
				{
					This.executor.execute(next);
				}
			}
		}
	}
}
