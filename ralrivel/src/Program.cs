using System;
using System.IO;
using System.Text;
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
			Console.SetOut(TextWriter.Synchronized(new ReaderlessConsoleWriter(Console.Out)));
			Console.SetError(TextWriter.Synchronized(new ReaderlessConsoleWriter(Console.Error)));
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

		/// <summary>
		/// Console output that is dropped once nobody reads it, as on Windows: the launcher reads
		/// the program's output only while it waits for a failed start, and Mono would throw on
		/// every later log line.
		/// </summary>
		private sealed class ReaderlessConsoleWriter : TextWriter
		{
			private readonly TextWriter mOut;

			public ReaderlessConsoleWriter(TextWriter output)
			{
				mOut = output;
			}

			public override Encoding Encoding => mOut.Encoding;

			public override void Write(char value)
			{
				try { mOut.Write(value); } catch (IOException) { }
			}

			public override void Write(string value)
			{
				try { mOut.Write(value); } catch (IOException) { }
			}

			public override void Write(char[] buffer, int index, int count)
			{
				try { mOut.Write(buffer, index, count); } catch (IOException) { }
			}

			public override void Flush()
			{
				try { mOut.Flush(); } catch (IOException) { }
			}
		}
	}
}
