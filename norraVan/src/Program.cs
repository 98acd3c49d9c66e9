/*
 * Starts the executable named in getDefaultApp from this assembly's folder, passing on the
 * command-line arguments, with no window and without the PATH, GDAL_DRIVER_PATH and GDAL_DATA
 * variables. Its error and output streams are collected line by line as they arrive. If it exits
 * within 20 seconds with a nonzero code, the collected text is shown, and the user can copy it and
 * open a mail client.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace norraVan
{
	public class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			var prog = getDefaultApp();
			if (!File.Exists(prog))
			{
				MessageBox.Show("Datei nicht gefunden \"" + prog + "\"!", "Fehler",
				                MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			var si = new ProcessStartInfo();
			si.FileName = prog;
			si.WindowStyle = ProcessWindowStyle.Hidden;
			si.CreateNoWindow = true;
			si.RedirectStandardError = true;
			si.RedirectStandardOutput = true;
			si.UseShellExecute = false;
			si.Arguments = JoinArgs(args);
			si.EnvironmentVariables.Remove("PATH");
			si.EnvironmentVariables.Remove("GDAL_DRIVER_PATH");
			si.EnvironmentVariables.Remove("GDAL_DATA");
			
			using (var proc = new Process())
			{
				proc.StartInfo = si;
				var stdErr = new StringBuilder();
				var stdOut = new StringBuilder();
				proc.ErrorDataReceived += (sender, e) => { if (e.Data != null) stdErr.AppendLine(e.Data); };
				proc.OutputDataReceived += (sender, e) => { if (e.Data != null) stdOut.AppendLine(e.Data); };
				proc.Start();
				proc.BeginErrorReadLine();
				proc.BeginOutputReadLine();
				
				// Waits at most 20000 ms; if the child is still running then, HasExited is false,
				// so no dialog appears and the child keeps running.
				proc.WaitForExit(20000);
				if (proc.HasExited && proc.ExitCode != 0)
				{
					// The parameterless wait lets the asynchronous readers deliver their remaining
					// lines before both buffers are read.
					proc.WaitForExit();
					var message = combine(stdErr.ToString(), stdOut.ToString())
						+ "\nExit Code: " + proc.ExitCode;
					var res = MessageBox.Show("Starten fehlgeschlagen.\n\n" +
					                          "Bitte schicke diese Fehlermeldung an \"support@desktop-maps.example\".\n\n" +
					                          "Willst du die Fehlermeldung in die Zwischenablage kopieren und " +
					                          "dein Mailprogramm öffnen?\n\nFehlermeldung:\n" + message,
					                          "ape@map", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
					
					if (res == DialogResult.Yes)
					{
						Clipboard.SetText(message);
						sendEmail("ape@map Desktop Fehler");
					}
				}
			}
		}

		static string JoinArgs(string[] args)
		{
			var sb = new StringBuilder();
			foreach (var s in args)
			{
				if (sb.Length > 0)
					sb.Append(" ");
				
				// Only arguments containing a space are wrapped in quotes; e.g. {"a", "b c"}
				// becomes: a "b c".
				if (s.Contains(" "))
					sb.Append("\"" + s + "\"");
				else
					sb.Append(s);
			}

			return sb.ToString();
		}
		
		static string combine(string s1, string s2)
		{
			// If one side is empty, the other is returned unchanged; e.g. "x" and "" give "x",
			// while "x" and "y" give x, the separator line, then y.
			if (string.IsNullOrEmpty(s1))
				return s2;
			if (string.IsNullOrEmpty(s2))
				return s1;
			return s1 + "\n===========\n" + s2;
		}
		
		static void sendEmail(string subject)
		{
			Process.Start("mailto:support@desktop-maps.example?subject=" + subject);
		}
		
		static string getDefaultApp()
		{
			var dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			return Path.Combine(dir, "ralrivel.exe");
		}
	}
}
