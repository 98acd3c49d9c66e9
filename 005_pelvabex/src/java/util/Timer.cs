using System.Threading;
using java.lang;
using System.Collections.Generic;

namespace java.util
{
	/**
	 * Timer helper class
	 */
	public class Timer : ObjectJava
	{
		/**
		 * Standard constructor. Initialized internal structures and set
		 * the timeout to the given value.
		 */
		public Timer()
		{
		}
		
        /// <summary>
        /// Holds every live timer this object created, so cancel can dispose of all of them.
        /// </summary>
        List<System.Threading.Timer> usedTimers = new List<System.Threading.Timer>(); 
        public virtual void cancel()
        {
            lock (usedTimers)
            {
                // Disposing stops future callbacks, but a callback that is already running still
                // finishes.
                usedTimers.ForEach(item => item.Dispose());
                usedTimers.Clear();
            }
        }

        public virtual int purge()
        {
            return 0;
        }

        /// <summary>
        /// usedTimers is changed here without taking its lock, unlike in cancel and schedule.
        /// </summary>
        internal void cancelTimerTask(TimerTask task)
        {
            if (task.CsharpTimer != null)
            {
                task.CsharpTimer.Dispose();
                usedTimers.Remove(task.CsharpTimer);
                task.CsharpTimer = null;
            }
        }

        public virtual void schedule(TimerTask p0, long p1)
        {
            // An interval of -1 runs the task only once.
            schedule(p0, p1, -1);
        }

        public virtual void schedule(TimerTask task, long startDelay, long intervall)
        {
            System.Threading.Timer tm = null;
            task.JavaTimer = this;
            // tm is captured by the callback. With a startDelay of 0 the callback may run before
            // tm is assigned, and then tm is still null.
            tm = new System.Threading.Timer(new TimerCallback(delegate(object obj)
            {
                task.run();

                // Delete timer instances after the have been used once
                if (intervall <= 0)
                {
                    // As the tasks could be run in parallel, there could be a conflict
                    // when we remvoe the timer while it is beeing added to the list.
                    lock (usedTimers)
                    {
                        usedTimers.Remove(tm);
                        tm.Dispose();
                    }
                }
            }), null, startDelay, intervall);
            // The task keeps its timer so cancelTimerTask can dispose of it and remove it from the
            // list.
            task.CsharpTimer = tm;

            // Keep a list of used timers so they can later be disposed.
            // Note: Dispose means disposing all native, unmanaged resources
            //       for this object. It by no means allows the reuse without
            //       any damage. That's why we keep this list :)!
            lock (usedTimers)
            {
                usedTimers.Add(tm);
			} 
		}
    }
}
