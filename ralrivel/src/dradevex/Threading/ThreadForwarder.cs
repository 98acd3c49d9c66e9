using System;
using System.Threading;

namespace dradevex.Threading
{
	/// <summary>
	/// Summary description for ThreadForwarder.
	/// </summary>
	public class ThreadForwarder : IThread
	{
		/// <summary>
		/// the real thread that we have wrapped
		/// </summary>
		private IThread thread;
		/// <summary>
		/// create a wrapping thread that simply forwards requests to the underlying thread
		/// </summary>
		/// <param name="thread">the underlying thread</param>
		public ThreadForwarder(IThread thread)
		{
			// Every member forwards to this thread without a null check, so it must be set before
			// any call is made.
			this.SetForwarderThread(thread);
		}
		/// <summary>
		/// Leaves the target unset; a subclass must call SetForwarderThread before Name, Start or
		/// any other member is used.
		/// </summary>
		public ThreadForwarder()
		{
			
		}
		/// <summary>
		/// Set the internal thread that should receive all calls
		/// </summary>
		/// <param name="t">the internal thread that should receive all calls</param>
		protected void SetForwarderThread(IThread t) {
			// Replaces the target outright; later calls go to the new thread, and the previous one
			// is neither stopped nor joined.
			this.thread = t;
		}

		#region IThread Members
		/// <summary>
		/// Property to determine / set the name of the thread
		/// </summary>
		public string Name
		{
			get { return this.thread.Name; }
			set { this.thread.Name = value; }
		}

		/// <summary>
		/// start the thread
		/// </summary>
		public void Start()
		{
			this.thread.Start();
		}

		/// <summary>
		/// stop the thread
		/// </summary>
		/// <param name="timeout"></param>
		public void Stop(TimeSpan timeout)
		{
			this.thread.Stop(timeout);
		}

		/// <summary>
		/// wait at most the given timeout for the thread to terminate
		/// </summary>
		/// <param name="timeout"></param>
		/// <returns>true if thread already terminated before timeout, false if thread was not terminated before timeout</returns>
		public bool Join(TimeSpan timeout)
		{
			// Returns the wrapped thread's answer unchanged: true only if it ended within the
			// timeout.
			return this.thread.Join(timeout);
		}

		/// <summary>
		/// kill the thread
		/// </summary>
		public void Terminate()
		{
			this.thread.Terminate();
		}

		/// <summary>
		/// Is the thread stopped?
		/// </summary>
		/// <returns></returns>
		public bool IsStopped()
		{
			return this.thread.IsStopped();
		}

		/// <summary>
		/// Get the underlying system thread
		/// </summary>
		/// <returns>the system thread object</returns>
		public Thread GetSystemThread()
		{
			// Hands out the inner system thread, so callers can control it directly and bypass
			// this wrapper.
			return this.thread.GetSystemThread();
		}
		#endregion
		
	}
}
