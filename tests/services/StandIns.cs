using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using dradevex.gui;

namespace services
{
	/// <summary>
	/// What the service tests share: starting a server stand-in from bin/ on a free port of this
	/// machine, and answering the message boxes a job shows (recording what they said).
	/// </summary>
	public static class StandIns
	{
		public static string Bin = Path.GetDirectoryName(typeof(StandIns).Assembly.Location);

		/// <summary>
		/// A port of this machine that nothing listens on now.
		/// </summary>
		public static int freePort()
		{
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			return port;
		}

		/// <summary>
		/// Starts bin/exe with the port (and more arguments) and waits until it takes connections.
		/// </summary>
		public static Process start(string exe, out int port, params string[] args)
		{
			port = freePort();
			string arguments = "\"" + Path.Combine(Bin, exe) + "\" " + port + string.Concat(args.Select(a => " \"" + a + "\""));
			var server = Process.Start(new ProcessStartInfo("mono", arguments) { UseShellExecute = false, RedirectStandardOutput = true });
			for (int i = 0; i < 100; i++)
			{
				try
				{
					using (var probe = new TcpClient("127.0.0.1", port)) return server;
				}
				catch (SocketException)
				{
					Thread.Sleep(100);
				}
			}
			server.Kill();
			throw new Exception(exe + " did not start");
		}

		/// <summary>
		/// Runs action on this thread; each AmMessageBox it shows is answered with answer. Returns
		/// "title: text" of each box.
		/// </summary>
		public static List<string> answerBoxes(Action action, DialogResult answer)
		{
			var seen = new List<string>();
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form box in Application.OpenForms.OfType<AmMessageBox>().Where(f => f.Visible).ToList())
				{
					seen.Add(box.Text + ": " + string.Join("\n", box.Controls.Cast<Control>().Select(text).Where(t => t != "")));
					box.DialogResult = answer;
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return seen;
		}

		/// <summary>
		/// The texts of a control and all inside it, one a line.
		/// </summary>
		public static string text(Control control)
		{
			return string.Join("\n", new[] { control.Text }.Concat(control.Controls.Cast<Control>().Select(text)).Where(t => t != ""));
		}
	}
}
