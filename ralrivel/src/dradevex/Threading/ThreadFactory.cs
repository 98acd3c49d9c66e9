using System;
using System.Threading;
using System.Runtime.Remoting;

namespace dradevex.Threading
{
	/// <summary>
	/// Summary description for ThreadFactory.
	/// </summary>
	public class ThreadFactory
	{
		/// <summary>
		/// create a new thread
		/// </summary>
		/// <returns></returns>
		public static IThread Create(ThreadType type, ThreadStart routine) {
			IThread ret = null;
			// Only ThreadType.Protected is supported; any other value throws.
			if (type == ThreadType.Protected) {
				ret = new ProtectedThread(routine);
			} 
			else {
				throw new InvalidOperationException("Not implemented "+type);
			}
			return ret;
		}
		public static IThread Create(ThreadType type, IDesktopCommand cmd) {
			// Runs cmd.Execute on the new thread; cmd must not be null.
			return Create(type, new ThreadStart(cmd.Execute));
		}

	}
}
