/*
 * Runs each submitted runnable once on a single timer after a fixed delay, wrapping it in a timer
 * task; after cancel the timer is dropped and later execute calls throw.
 */
using valderen.util;
using shared.valderen.util;
using System;

namespace shared.valderen.throttle
{
	public class DelayedExecutor : java.lang.ObjectJava, IExecutor
	{
		public java.util.Timer timer;
		
		public TimeSpan delay;

		void initMembers()
		{
			timer = new java.util.Timer();
		}

		public DelayedExecutor(TimeSpan delay)
		{
			initMembers();
			ObjectCheck.requireNonNull(delay, "delay must not be null!");
			this.delay = delay;
		}
		
		public virtual void execute(java.lang.Runnable runnable)
		{
			if (timer == null)
			{
				throw new java.lang.RuntimeException("DelayedExecutor already canceled!");
			}
			// The delay is converted to milliseconds, so a delay of 1.5 seconds schedules the task
			// 1500 ms after this call.
			timer.schedule(new DelayedExecutor.RunnableTimerTask(runnable), delay.toMillis());
		}
		
		public virtual void cancel()
		{
			if (timer != null)
			{
				timer.cancel();
				timer = null;
			}
		}

		public class RunnableTimerTask : java.util.TimerTask
		{
			private java.lang.Runnable runnable;

			public RunnableTimerTask(java.lang.Runnable runnable)
			{
				this.runnable = runnable;
			}

			public override void run()
			{
				runnable.run();
			}
		}
	}
}
