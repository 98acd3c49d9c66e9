using System;
using System.Windows.Forms;
using dradevex.gui;

namespace dradevex
{
	/// <summary>
	/// The desktop's log: every line goes to the console; errors can also be shown to the user.
	/// </summary>
	public class Log
	{
		private static readonly object mMutex = new object();

		public static void println(string s)
		{
			lock (mMutex)
			{
				Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + s);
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
