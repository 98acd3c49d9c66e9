/*
 * Thread wrapper contract with start, timed stop and join, termination, a status check, and access
 * to the underlying Thread.
 */
using System;
using System.Threading;

namespace dradevex.Threading
{
    public interface IThread
    {
        void Start();
        void Stop(TimeSpan timeout);
        /// <summary>
        /// Waits up to the timeout and returns a bool.
        /// </summary>
        bool Join(TimeSpan timeout);
        void Terminate();
        bool IsStopped();
        Thread GetSystemThread();

        String Name { get; set; }


    }
    public enum ThreadType
    {
        eNormal,
        ePooled,
        Protected,
    }
}
