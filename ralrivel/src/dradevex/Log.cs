using System;
using System.IO;
using System.Windows.Forms;
using dradevex.gui;

namespace dradevex
{
	/// <summary>
	/// The desktop's log: every line goes to the console and to amgui.log in the app directory
	/// (which the support zip takes along); errors can also be shown to the user.
	/// </summary>
	public class Log
	{
		private static readonly object mMutex = new object();

		public static void println(string s)
		{
			string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + s;
			lock (mMutex)
			{
				Console.WriteLine(line);
				try
				{
					// Opened for each line, so the file is never held open.
					File.AppendAllText(Path.Combine(Properties.inst().getAppDirectory(), "amgui.log"), line + Environment.NewLine);
				}
				catch (Exception ex)
				{
					Console.WriteLine("amgui.log: " + ex.Message);
				}
			}
		}

		/// <summary>
		/// Logs an error without bothering the user.
		/// </summary>
		public static void logErrorNoUi(string s)
		{
			println("ERROR: " + s);
		}

		/// <summary>
		/// Logs an error and shows it in a message box.
		/// </summary>
		public static void logErrorUi(string s)
		{
			logErrorNoUi(s);
			AmMessageBox.Show(s, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Logs the error with its exception; the message box shows the text and the exception's
		/// message.
		/// </summary>
		public static void logErrorUi(string s, Exception ex)
		{
			logErrorNoUi(s + ex);
			AmMessageBox.Show(s + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
