/*
 * Lets callers claim one shared "loading" ownership, guarded by this object's monitor.
 * getLoadingLock claims it only when it is free. waitForLoadingLock waits up to about four seconds
 * for the owner to clear, then takes ownership even if it is still held. relaseLoadingLock frees
 * it only for the current owner and wakes one waiter. Owners are compared by reference.
 */
using System.Diagnostics.CodeAnalysis;
using java.lang;
using java.util;






namespace pelvabex.util
{
    public class Lock : java.lang.ObjectJava
    {
        void initMembers()
        {
            lockOwner = null;
        }


        /// <summary>
        /// Never blocks: returns true and records the owner only when no one holds the lock.
        /// </summary>
        public virtual bool getLoadingLock(object owner)
        {
            lock (this)
            {
                if (lockOwner == null)
                {
                    lockOwner = owner;
                    return true;
                }
                return false;
            }
        }

        public virtual void waitForLoadingLock(object owner)
        {
            lock (this)
            {

                // A caller that already owns the lock returns at once.
                if (lockOwner != owner)
                {
                    // At most 40 waits of 100 ms, about 4 seconds; wait releases the monitor so
                    // that relaseLoadingLock can run meanwhile.
                    int cnt = 40;
                    while (lockOwner != null && cnt-- > 0)
                    {
                        try
                        {
                            wait(100);
                        }
                        catch (java.lang.InterruptedException ex)
                        {
                        }
                    }
                    if (cnt <= 0)
                    {
                        Log.logErrorNoUi("LoadingLock sync. Error!");
                    }
                    // Ownership is taken even after a timeout, replacing the previous owner.
                    lockOwner = owner;
                }
            }
        }

        /// <summary>
        /// A call from anyone other than the owner is ignored.
        /// </summary>
        public virtual void relaseLoadingLock(object owner)
        {
            lock (this)
            {
                if (lockOwner == owner)
                {
                    lockOwner = null;
                    notify();
                }
            }
        }

        public object lockOwner;

        public Lock()
        {
            initMembers();
        }
    }
}
