using System;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using javax.microedition.rms;

namespace javax.microedition.midlet
{
	/// <summary>
	/// The application the host runs. Sizes given in dp are scaled by the screen's dots per inch
	/// against 96.
	/// </summary>
	public abstract class MIDlet : java.lang.ObjectJava
	{
		private static float density;

		/// <summary>
		/// The record store manager RecordStore's static methods go to.
		/// </summary>
		public static RecordStoreManager mRms;

		protected MIDlet()
		{
		}

		public abstract void startApp();

		public abstract void pauseApp();

		public abstract void destroyApp(bool unconditional);

		/// <summary>
		/// Hands the URL to the desktop (browser, mail program, ...). false: the application
		/// need not exit first.
		/// </summary>
		public bool platformRequest(string url)
		{
			Process.Start(url);
			return false;
		}

		public static bool hasNet()
		{
			return NetworkInterface.GetIsNetworkAvailable();
		}

		public static int getScreenWidth()
		{
			return Screen.PrimaryScreen.Bounds.Width;
		}

		public static int getScreenHeight()
		{
			return Screen.PrimaryScreen.Bounds.Height;
		}

		public static int dpToPx(int dp)
		{
			if (density == 0)
			{
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
				{
					density = g.DpiX / 96f;
				}
			}
			return (int)(dp * density + 0.5f);
		}
	}
}
