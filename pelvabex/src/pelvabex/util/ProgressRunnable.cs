/*
 * Runs a wrapped task and shows a progress indicator only if the task is still running after a
 * delay, then keeps it visible for a minimum time before hiding it. run calls onBeforeExecution,
 * which schedules showProgressInternal, then the target, and finally onAfterExecution. The
 * finished flag and the show timestamp are shared between the running thread and the timer thread
 * under lock2, which decides whether the indicator appears at all and whether it must be hidden.
 */
namespace pelvabex.util
{
    using shared.valderen.util;
    using java.lang;
    using java.util;
    using pelvabex.gui;


    public class ProgressRunnable : ObjectJava, Runnable
    {

        public string title;
        public Runnable target;
        public int progressDelayMs;
        public int minShowTimeMs;
        public bool finished;
        public object lock2 = new object();
        public long showProgressTimeStamp;

        private void initMembers()
        {
            // 500 ms before showing; 0x3e8 is a 1000 ms minimum visible time.
            this.progressDelayMs = 500;
            this.minShowTimeMs = 0x3e8;
        }

        public ProgressRunnable(string title, Runnable target)
        {
            this.initMembers();
            this.title = title;
            this.target = target;
        }

        public virtual void run()
        {
            try
            {
                this.onBeforeExecution();
                this.target.run();
            }
            finally
            {
                this.onAfterExecution();
            }
        }

        public virtual ProgressRunnable setDelayMs(int delayMs)
        {
            this.progressDelayMs = delayMs;
            return this;
        }

        public virtual ProgressRunnable setMinShowTimeMs(int showTimeMs)
        {
            this.minShowTimeMs = showTimeMs;
            return this;
        }

        public virtual void onBeforeExecution()
        {
            object lock2 = this.lock2;
            lock (lock2)
            {
                // A nonzero timestamp means the indicator is already up, so no second show task is
                // scheduled.
                if (this.showProgressTimeStamp > 0L)
                {
                    return;
                }
            }
            // Scheduled outside the lock. With a delay of zero or less this calls
            // showProgressInternal directly on the current thread.
            this.executedDelayed(new ShowProgressTask(this), this.progressDelayMs);
        }

        public virtual void showProgressInternal()
        {
            object lock2 = this.lock2;
            lock (lock2)
            {
                // Skips when the indicator is already shown or the task ended before the delay ran
                // out, so short tasks never flash the indicator.
                if ((this.showProgressTimeStamp > 0L) || this.finished)
                {
                    return;
                }
                // Set under the same lock as the finished check, so onAfterExecution either stops
                // this call or sees the timestamp and hides the indicator.
                this.showProgressTimeStamp = this.getCurrentTime();
            }
            // Runs after the lock is released, so the GUI call does not hold lock2.
            this.showProgress(this.title);
        }

        public virtual void onAfterExecution()
        {
            int sleepTimeMs;
            object lock2 = this.lock2;
            lock (lock2)
            {
                this.finished = true;
                // Zero means the indicator never appeared, so there is nothing to hide and no
                // wait.
                if (this.showProgressTimeStamp == 0L)
                {
                    return;
                }
            }
            // Example: shown 300 ms ago with a 1000 ms minimum, the thread sleeps 700 ms; shown
            // 1200 ms ago, the difference is negative and sleep does nothing.
            sleepTimeMs = (int)(this.getCurrentTime() - this.showProgressTimeStamp);
            // Blocks the thread that ran the target, so run returns only after the minimum visible
            // time has passed.
            this.sleep(this.minShowTimeMs - sleepTimeMs);
            this.hideProgress();
        }

        public virtual void showProgress(string titleText)
        {
            GuiMaster.startProgressAnimationTicker(true, titleText);
        }

        public virtual void hideProgress()
        {
            GuiMaster.startProgressAnimationTicker(false, null);
        }

        public virtual long getCurrentTime()
        {
            return System.SystemJava.currentTimeMillis();
        }

        public virtual void executedDelayed(TimerTask task, int delayMs)
        {
            // Non-positive delays show the indicator at once without the executor, and the task
            // argument is then unused.
            if (delayMs <= 0)
            {
                this.showProgressInternal();
            }
            else
            {
                Executor.exec(task, ExecutorId.Default, delayMs);
            }
        }

        public virtual void sleep(int delayMs)
        {
            try
            {
                if (delayMs > 0)
                {
                    Thread.sleep(delayMs);
                }
            }
            catch (InterruptedException e)
            {
                // An interrupt is logged and ends the wait early; hideProgress still runs
                // afterwards.
                Log.logErrorNoUi("Sleep caused an exception " + this.title + " " + System.ExceptionEx.getMessage(e), e);
            }
        }

        public class ShowProgressTask : TimerTask
        {
            private ProgressRunnable This_xx_ProgressRunnable_0;

            public ShowProgressTask(ProgressRunnable This_xx_ProgressRunnable_0)
            {
                this.This_xx_ProgressRunnable_0 = This_xx_ProgressRunnable_0;
            }
            public override void run()
            {
                this.This_xx_ProgressRunnable_0.showProgressInternal();
            }
        }
    }
}
