using System;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Threading;

namespace dradevex.Threading
{
	/// <summary>
	/// A natively  implemented threaded class 
	/// </summary>
	public class ThreadNative : ThreadBase
	{
		/// <summary>
		/// the real underlying thread object
		/// </summary>
		protected Thread thread;
		/// <summary>
		/// Must be created 
		/// </summary>
		protected ThreadNative() {}

		#region Construction/Destruction

		/// <summary>
		/// create a native thread using the given starter routine
		/// </summary>
		/// <param name="routine"></param>
		public ThreadNative(ThreadStart routine) 
			: base()
		{
			// This constructor does not set IsBackground, so the thread keeps the process alive
			// until it ends.
			thread = new Thread(routine);
		}

		#endregion

		public override string Name 
		{
			get { return thread.Name; }
			set { thread.Name = value; }
		}


		#region Contol thread behavior



		public override void Start()
		{
			thread.Start();
		}

		public void Start(object param)
		{
			thread.Start(param);
		}	


		public override bool Join(System.TimeSpan timeout)
		{
			return thread.Join(timeout);
		}

		public void Join()
		{
			thread.Join();
		}

		/// <summary>
		/// Waits at most timeout_ms milliseconds; returns false if the thread is still running
		/// after that.
		/// </summary>
		public bool Join(int timeout_ms)
		{
			return thread.Join(timeout_ms);
		}

		public override void Terminate()
		{
			// Terminates by Thread.Abort, which raises ThreadAbortException inside the thread.
			thread.Abort();
		}
		#endregion

		public bool IsAlive {
			get {
				return thread.IsAlive;
			}
		}

		public override Thread GetSystemThread()
		{
			return thread;
		}
	}
}
