using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace dradevex.util
{
	/// <summary>
	/// The program's images, read from the "images" folder beside ralrivel.exe.
	/// </summary>
	public class ImageManager
	{
		private static ImageManager mInstance;
		private readonly Dictionary<string, Image> mIcons = new Dictionary<string, Image>();

		public static ImageManager me()
		{
			if (mInstance == null) mInstance = new ImageManager();
			return mInstance;
		}

		/// <summary>
		/// The image of that file name, read once and then shared.
		/// </summary>
		public Image GetIcon(string name)
		{
			lock (mIcons)
			{
				Image img;
				if (!mIcons.TryGetValue(name, out img))
				{
					// Read through a copy, so the file is not kept open.
					using (var fromFile = Image.FromFile(getImageFolder(name)))
					{
						img = new Bitmap(fromFile);
					}
					mIcons[name] = img;
				}
				return img;
			}
		}

		/// <summary>
		/// The folder ralrivel.exe was started from.
		/// </summary>
		public static string getApplicationDir()
		{
			return Path.GetDirectoryName(typeof(ImageManager).Assembly.Location);
		}

		public static string getImageFolder()
		{
			return Path.Combine(getApplicationDir(), "images");
		}

		public static string getImageFolder(string name)
		{
			return Path.Combine(getImageFolder(), name);
		}

		/// <summary>
		/// True while a forms designer hosts the control, where no data is read.
		/// </summary>
		public static bool IsDesignTime()
		{
			return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
		}
	}
}
