/*
 * Runs Runnable tasks on background worker threads grouped by ExecutorId, with one lazily created
 * Executor per id kept in the static ids and exs tables. execute queues a task, counts it, and
 * starts a worker thread when none is alive. run takes tasks from the head of the queue, honors
 * the pending delay, runs them, and keeps the thread alive for up to TIMEOUT ms after the queue
 * empties. TimerTask commands skip the queue and go to a per-executor Timer. initStatic must run
 * before any lookup, since it creates the tables.
 */
using System;

using java.lang;
using java.util;
using shared.valderen.util;

namespace pelvabex.util
{
    public class Executor : ObjectJava, Runnable
    {
        public const int MAP_LOADER_TASK_ID = 124;
        public const int ROUTER_TASK_ID = 981;
        public const int POI_PROVIDER_TASK_ID = 333;
        public const int POI_PROVIDER_TASK_NET_ID = 334;
        public const int ALTITUDE_LOADER_ID = 124;

        /// <summary>
        /// Milliseconds an idle worker waits for new work before its thread ends.
        /// </summary>
        public const int TIMEOUT = 4000;

        public static int MAX_EXE = ExecutorId.ExecutorIdCount;
        //TASK WORKER
        //================
        public static int[] ids;
        /// <summary>
        /// Parallel tables. Slot 0 holds the Default executor, and from slot 1 on each id value in
        /// ids pairs with its executor in exs. An id of 0 marks a free slot.
        /// </summary>
        public static Executor[] exs;

        //THREAD DATA
        //================
        public Vector<object> mTaskQueue;
        /// <summary>
        /// Delay in ms before the next task starts. There is one value per executor, overwritten by
        /// each accepted execute call.
        /// </summary>
        public int mDelay;
        public int mMaxCommands;
        /// <summary>
        /// Tasks accepted and not yet finished, compared against mMaxCommands.
        /// </summary>
        public int mCountCommands;
        public Thread mWorker;
        public Timer mTWorker;
        public bool cancel;
        public ExecutorId mId;
        private void initMembers()
        {
            mTaskQueue = new Vector<object>();
            cancel = false;
        }

        internal Executor(int max, ExecutorId id)
        {
            initMembers();
            this.mMaxCommands = max;
            this.mId = id;
        }
        /// <summary>
        /// Cancels every existing timer and drops each worker reference, then replaces both tables.
        /// A running worker thread is not interrupted here and keeps running its own loop.
        /// </summary>
        public static void initStatic()
        {
            if (exs != null)
            {
                for (int i = 0; i < exs.Length; i++)
                {
                    try
                    {
                        if (exs[i] != null)
                        {
                            if (exs[i].mWorker != null)
                            {
                                exs[i].mWorker = null;
                            }
                            if (exs[i].mTWorker != null)
                            {
                                exs[i].mTWorker.cancel();
                                exs[i].mTWorker = null;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        global::System.ExceptionEx.printStackTrace(e);
                    }
                }
            }
            ids = new int[MAX_EXE];
            exs = new Executor[MAX_EXE];
        }

        public static bool exec(Runnable command)
        {
            // These shortcuts fill in delay 0, single-task mode and no command limit.
            return exec(command, ExecutorId.Default, 0, true, int.MaxValue);
        }

        public static bool exec(Runnable command, ExecutorId id)
        {
            return exec(command, id, 0, true, int.MaxValue);
        }

        public static bool exec(Runnable command, ExecutorId id, int delay)
        {
            return exec(command, id, delay, true, int.MaxValue);
        }

        public static bool exec(Runnable command, ExecutorId id, int delay,
                bool singeTask)
        {
            return exec(command, id, delay, singeTask, int.MaxValue);
        }

        public static bool exec(Runnable command, ExecutorId id, int delay,
                bool singeTask, int maxCommands)
        {
            // maxCommands only matters when this call creates the executor; an existing one keeps
            // its limit.
            return getAndCreateById(id, maxCommands).execute(command, delay,
                    singeTask);

        }

        /**
         * each executor has a class member of type Executor, return these
         **/
        public static Executor getAndCreateById(ExecutorId id)
        {
            return getAndCreateById(id, int.MaxValue);
        }

        /**
         * each executor has a class member of type Executor, return these
         **/
        public static Executor getAndCreateById(ExecutorId id, int maxCommands)
        {
            // Looks up first without locking; only when the executor is missing is it created
            // under the lock on exs.
            Executor e = getAndCreateById(id, false, maxCommands);
            if (e != null)
            {
                return e;
            }
            lock (exs)
            {
                // synchronize our small part again - not needed really, but for reasons of
                // synchronization, so that no thread saw a null value in exs
                return getAndCreateById(id, true, maxCommands);
            }
        }

        /**
         * each executor has a class member of type Executor, return these
         **/
        public static Executor getById(ExecutorId id)
        {
            return getAndCreateById(id, false, int.MaxValue);
        }

        public static Executor getAndCreateById(ExecutorId idE, bool create,
                int maxCommands)
        {
            // A null id maps to the Default slot 0.
            int id = idE != null ? idE.getValue() : 0;
            if (id == 0)
            {
                if (exs[0] == null)
                {
                    if (create)
                    {
                        exs[0] = new Executor(maxCommands, ExecutorId.Default);
                    }
                    else
                    {
                        return null;
                    }
                }
                return exs[0];
            }
            // Slots fill in order, so the first free slot ends the search. With create, the id is
            // registered there and the following check returns it; without create, the id is known
            // to be absent. Slot 0 is never used for other ids, so at most MAX_EXE - 1 of them
            // fit, and one more with create throws.
            for (int i = 1; i < ids.Length; i++)
            {
                if (ids[i] == 0)
                {
                    if (create)
                    {
                        ids[i] = id;
                        exs[i] = new Executor(maxCommands, idE);
                    }
                    else
                    {
                        return null;
                    }
                }
                if (ids[i] == id)
                {
                    return exs[i];
                }
            }
            if (create)
            {
                throw new RuntimeException("Max Executors reached!");
            }
            return null;
        }

        public virtual bool removeItem(object item)
        {
            lock (this)
            {
                return this.mTaskQueue.removeElement(item);
            }
        }

        /// <summary>
        /// Removes only the first queued item for which the predicate's compareTo returns 0.
        /// </summary>
        public virtual bool removeItemPraedicate(ICompareable itemPraedicate)
        {
            lock (this)
            {
                int c1 = this.mTaskQueue.size();
                for (int i = 0; i < c1; i++)
                {
                    object elementAt = this.mTaskQueue.elementAt(i);
                    if (itemPraedicate.compareTo(elementAt) == 0)
                    {
                        this.mTaskQueue.removeElementAt(i);
                        return true;
                    }
                }
                return false;
            }
        }

        public virtual void removeAll()
        {
            lock (this)
            {
                this.mTaskQueue.removeAllElements();
            }
        }

        //======================================================
        //THE TASK WORKER
        //======================================================
        public virtual void run()
        {
            // Each pass takes the queue head without removing it, so a task stays queued while it
            // runs and execute's single-task check still sees it.
            while (!this.mTaskQueue.isEmpty())
            {
                Runnable task = null;
                try
                {
                    lock (this)
                    {
                        task = (Runnable)this.mTaskQueue.firstElement();
                    }

                    if (this.mDelay > 0)
                    {
                        lock (this)
                        {
                            // mDelay is cleared before waiting. If execute sets a new delay
                            // meanwhile, its notifyAll ends the wait and the loop waits again for
                            // the new value.
                            while (this.mDelay != 0)
                            {
                                try
                                {
                                    long delay = this.mDelay;
                                    this.mDelay = 0;

                                    wait(delay);
                                }
                                catch (InterruptedException e)
                                {
                                }
                            }
                        }
                    }
                    if (task != null)
                    {
                        // finish runs only after run returns normally; if run throws, the catch
                        // below skips it.
                        if (task is CallbackRunnable)
                        {
                            CallbackRunnable r = (CallbackRunnable)task;
                            r.run();
                            r.finish();
                        }
                        else
                        {
                            task.run();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged, and the worker moves on to the next task.
                    global::System.ExceptionEx.printStackTrace(ex);
                    Log.logErrorNoUi("EXEC1: ", ex);
                }
                lock (this)
                {
                    this.mTaskQueue.removeElement(task);
                    this.mCountCommands--;

                    // With the queue empty, the worker lingers up to TIMEOUT ms. A notifyAll from
                    // execute ends the wait early, and the loop check then picks up the new task.
                    if (this.mTaskQueue.isEmpty())
                    {
                        try
                        {
                            wait(TIMEOUT);
                        }
                        catch (InterruptedException e)
                        {
                        }
                    }
                }
            }
            lock (this)
            {
                // Work that arrived after the loop check but before this lock gets a fresh worker
                // thread instead of being left queued.
                if (!this.mTaskQueue.isEmpty())
                {
                    this.mWorker = new Thread(this, "Executor:" + this.mId);
                    this.mWorker.start();
                    return;
                }
                this.mCountCommands = 0;
                this.mWorker = null;
            }
        }

        public virtual bool execute(Runnable command, int delay, bool singeTask)
        {
            // TimerTask commands bypass the queue, the limits, the delay handling and the UITask
            // check, and are always reported as accepted.
            if (command is TimerTask)
            {
                if (this.mTWorker == null)
                {
                    this.mTWorker = new Timer();
                }
                this.mTWorker.schedule((TimerTask)command, delay);
                return true;
            }
            // A UITask that declines this executor's id is rejected before queuing.
            if (command is UITask && !((UITask)command).shouldExecute(mId))
            {
                return false;
            }
            lock (this)
            {
                // A command is rejected when the count has reached the limit, or, in single-task
                // mode, when an equal command is already queued or running. Example: with a limit
                // of 1 and one task pending, the count is 1, so a second call returns false.
                bool accepted = this.mCountCommands < this.mMaxCommands
                    && (!singeTask || !this.mTaskQueue.contains(command));
                if (accepted)
                {
                    this.mTaskQueue.addElement(command);
                    this.mCountCommands++;
                    this.mDelay = delay;
                }
                // Wakes a worker that is lingering on an empty queue or waiting out a delay,
                // whether or not the command was accepted.
                notifyAll();
                if (this.mCountCommands != 0)
                {
                    // A new thread starts only if there is no live worker.
                    if (this.mWorker == null || !this.mWorker.isAlive())
                    {
                        this.mWorker = new Thread(this, "Executor:" + this.mId);
                        this.mWorker.start();
                    }
                }
                return accepted;
            }

        }

    }
}
