using System;
using System.Windows.Forms;
using dradevex.gui;
using dradevex.Threading;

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
			dradevex.Remoting.ApemapDesktopRemote.registerChannel();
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
