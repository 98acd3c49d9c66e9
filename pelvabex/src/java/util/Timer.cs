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

        internal void cancelTimerTask(TimerTask task)
        {
            lock (usedTimers)
            {
                if (task.CsharpTimer != null)
                {
                    task.CsharpTimer.Dispose();
                    usedTimers.Remove(task.CsharpTimer);
                    task.CsharpTimer = null;
                }
            }
        }

        public virtual void schedule(TimerTask task, long delay)
        {
            // An interval of -1 runs the task only once.
            schedule(task, delay, -1);
        }

        public virtual void schedule(TimerTask task, long startDelay, long intervall)
        {
            System.Threading.Timer tm = null;
            task.JavaTimer = this;
            // tm is captured by the callback; the timer starts only once tm is assigned.
            tm = new System.Threading.Timer(new TimerCallback(delegate(object obj)
            {
                try
                {
                    task.run();
                }
                catch (System.Exception e)
                {
                    // As in Java, a failing task ends its timer, not the program.
                    System.Console.WriteLine(e.ToString());
                    cancel();
                    return;
                }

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
            }), null, Timeout.Infinite, Timeout.Infinite);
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
            tm.Change(startDelay, intervall);
		}
    }
}
