using pelvabex.apps.common;
using pelvabex.util;

namespace pelvabex.apps.navBrowser
{
	/// <summary>
	/// The running application as the phone screens reach it: the application registered with
	/// Application.setInstance (on the desktop the host's context), or null before one is.
	/// </summary>
	public class NavBrowser : java.lang.ObjectJava
	{
		public static IApplication ThisNavBr
		{
			get { return Application.getInstance(); }
		}

		/// <summary>Runs the task on the executor once the application is ready.</summary>
		public static void executeWhenAppIsReadyStatic(java.lang.Runnable runnable, ExecutorId executorId)
		{
			ThisNavBr.executeWhenAppIsReady(runnable, executorId);
		}
	}
}
