using System;
using System.Threading;

namespace dradevex.Threading
{
	/// <summary>
	/// Base of the thread wrappers: the thread itself comes from the subclass, the stop request
	/// lives here and the routine polls it through IsStopped.
	/// </summary>
	public abstract class ThreadBase : IThread
	{
		private volatile bool stopped;

		public abstract string Name { get; set; }

		public abstract void Start();

		public abstract bool Join(TimeSpan timeout);

		public abstract void Terminate();

		public abstract Thread GetSystemThread();

		/// <summary>
		/// Asks the thread to stop, waits at most timeout, then terminates it if it still runs.
		/// </summary>
		public virtual void Stop(TimeSpan timeout)
		{
			stopped = true;
			if (!Join(timeout)) Terminate();
		}

		public virtual bool IsStopped()
		{
			return stopped;
		}
	}
}
