using System;
using System.IO;

namespace ShellLib
{
	/// <summary>
	/// The shell's file operations the desktop uses, done with System.IO.
	/// </summary>
	public class ShellFileOperation
	{
		/// <summary>
		/// Deletes the folder with everything in it, or the file; false when it can't. The window
		/// and title were the shell's progress dialog's and aren't needed here.
		/// </summary>
		public static bool delete(IntPtr hwnd, string path, string title)
		{
			try
			{
				if (Directory.Exists(path)) Directory.Delete(path, true);
				else File.Delete(path);
				return true;
			}
			catch (Exception ex)
			{
				dradevex.Log.logErrorNoUi(title + ": " + path + " " + ex.Message);
				return false;
			}
		}
	}
}
