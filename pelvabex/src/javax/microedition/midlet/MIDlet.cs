using System;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using javax.microedition.io.file;
using javax.microedition.rms;

namespace javax.microedition.midlet
{
	/// <summary>
	/// The application the host runs. Record stores live in the folder "rms" under
	/// FileSystemRegistry.DefaultRoot, made when a store is first used; sizes given in dp are
	/// scaled by the screen's dots per inch against 96.
	/// </summary>
	public abstract class MIDlet : java.lang.ObjectJava
	{
		private static RecordStoreManager rms;
		private static string rmsRoot;
		private static float density;

		/// <summary>
		/// The record store manager RecordStore's static methods go to; a new one when the host
		/// has moved DefaultRoot.
		/// </summary>
		public static RecordStoreManager mRms
		{
			get
			{
				if (rms == null || rmsRoot != FileSystemRegistry.DefaultRoot)
				{
					rmsRoot = FileSystemRegistry.DefaultRoot;
					rms = new AndroidRecordStoreManager(new android.app.Activity(Path.Combine(rmsRoot, "rms")));
				}
				return rms;
			}
		}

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
