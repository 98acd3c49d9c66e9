// Stands in for the Android activity whose private files AndroidRecordStoreManager keeps the
// record stores in: here the files are those of one folder of the desktop, made when first
// written to. Its component name is the fixed one of android.app.ComponentName.
using System.IO;
using java.io;

namespace android.app
{
	public class Activity
	{
		private readonly string mFilesDir;

		public Activity(string filesDir)
		{
			mFilesDir = filesDir;
		}

		public ComponentName getComponentName()
		{
			return new ComponentName();
		}

		/// <summary>
		/// The names of the files in the folder; empty while it does not exist.
		/// </summary>
		public string[] fileList()
		{
			if (!Directory.Exists(mFilesDir))
			{
				return new string[0];
			}
			string[] files = Directory.GetFiles(mFilesDir);
			for (int i = 0; i < files.Length; i++)
			{
				files[i] = Path.GetFileName(files[i]);
			}
			return files;
		}

		public bool deleteFile(string name)
		{
			string path = Path.Combine(mFilesDir, name);
			bool existed = System.IO.File.Exists(path);
			System.IO.File.Delete(path);
			return existed;
		}

		/// <summary>
		/// Throws System.IO.FileNotFoundException when there is no such file.
		/// </summary>
		public InputStream openFileInput(string name)
		{
			return new InputStream(new FileStream(Path.Combine(mFilesDir, name), FileMode.Open, FileAccess.Read));
		}

		/// <summary>
		/// Writes the file anew; the mode is not used.
		/// </summary>
		public OutputStream openFileOutput(string name, int mode)
		{
			Directory.CreateDirectory(mFilesDir);
			return new OutputStream(new FileStream(Path.Combine(mFilesDir, name), FileMode.Create, FileAccess.Write));
		}
	}
}
