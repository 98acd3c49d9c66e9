using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace dradevex
{
	/// <summary>
	/// The shell and window calls the desktop makes, done with managed means so they work on every
	/// system: documents and addresses open with the desktop's opener (xdg-open where there is no
	/// Windows shell), windows come to the front through Form.Activate.
	/// </summary>
	public class WinApi
	{
		public const int SW_SHOWNORMAL = 1;

		/// <summary>
		/// Like the Windows shell, the result is above 32 on success and 32 or less on failure:
		/// 2 when the file or program isn't there, 31 when no program is set up for the file.
		/// </summary>
		public static IntPtr ShellExecute(IntPtr hwnd, string operation, string file, string parameters, string directory, int showCmd)
		{
			const int ok = 42, notFound = 2, noAssociation = 31;
			if (file == null) return new IntPtr(notFound);
			try
			{
				bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
				var info = windows
					? new ProcessStartInfo(file, parameters ?? "") { UseShellExecute = true, Verb = operation }
					: new ProcessStartInfo("xdg-open", "\"" + file.Replace("\"", "\\\"") + "\"") { UseShellExecute = false };
				if (directory != null) info.WorkingDirectory = directory;
				Process p = Process.Start(info);
				if (windows || p == null) return new IntPtr(ok);
				// xdg-open ends at once when it can't open the file; an opener it started keeps
				// running or hands over and ends with 0.
				if (p.WaitForExit(3000) && p.ExitCode != 0)
					return new IntPtr(p.ExitCode == 2 ? notFound : noAssociation);
				return new IntPtr(ok);
			}
			catch (Win32Exception)
			{
				return new IntPtr(notFound);
			}
		}

		/// <summary>
		/// Brings the form with this handle to the front; false when the handle is no form of this
		/// program.
		/// </summary>
		public static bool SetForegroundWindow(IntPtr hwnd)
		{
			Form form = Control.FromHandle(hwnd) as Form;
			if (form == null) return false;
			if (Form.ActiveForm != form) form.Activate();
			return true;
		}
	}
}
