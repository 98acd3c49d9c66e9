using System;
using System.Windows.Forms;
using dradevex.gui;
using dradevex.Threading;
using j2me;

namespace dradevex
{
	/// <summary>
	/// Entry point of ralrivel.exe, started by the launcher norraVan.exe.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			ProtectedThread.AddUnhandledExceptionHandler(OnUnhandledException);
			ProtectedThread.CallMain(RealMain, args);
		}

		private static void RealMain(string[] args)
		{
			Application.EnableVisualStyles();
			// The hosted core: the shared library's context, then the application object with its
			// folders and log.
			global::valderen.util.LibMain.init(new MyLibInitContext());
			J2meApplicationContext.init();
			// A track file given on the command line (opened from the file manager) gets the
			// dialog of what to do with it, without the main window.
			if (args.Length > 0 && TrackStorageFactory.isKnownTrackEtention(args[0]))
			{
				new ActionDialog().Show(args[0]);
				return;
			}
			dradevex.Remoting.ApemapDesktopRemote.registerChannel();
			J2meApplicationContext.get().startFileSync();
			Application.Run(new Ralrivel());
		}

		/// <summary>
		/// A terminating exception ends the program with exit code 1, so the launcher shows it.
		/// </summary>
		private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Console.Error.WriteLine(e.ExceptionObject);
			if (e.IsTerminating) Environment.ExitCode = 1;
		}
	}
}
