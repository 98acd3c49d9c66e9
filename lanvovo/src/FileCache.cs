namespace dradevex {
	using System;
	using System.IO;

	//----------------------------------------------------------------------
	/// <summary>
	/// Copies of map folders from removable, optical or network media, kept on the hard disk in
	/// "FileCache" in the app directory, one folder per source folder.
	/// </summary>
	public class FileCache
	{
		/// <summary>
		/// True when the folder is on removable, optical or network media and its copy is missing
		/// or out of date.
		/// </summary>
		public static bool isCopyingRequired( string folder ){
			return isOnMedia(folder) && !isUpToDate(folder, getCacheFolder(folder));
		}

		/// <summary>
		/// The folder to load from: its copy in the cache for a folder on removable, optical or
		/// network media, made or brought up to date first; else the folder itself.
		/// </summary>
		public static string getFolderCached( string folder ){
			if(!isOnMedia(folder)) {
				return folder;
			}
			string cached = getCacheFolder(folder);
			if(!isUpToDate(folder, cached)) {
				Module.log("FileCache: copying " + folder + " to " + cached);
				copy(folder, cached);
			}
			return cached;
		}

		private static string getCacheFolder( string folder ){
			string name = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			foreach(char c in Path.GetInvalidFileNameChars()) {
				name = name.Replace(c, '_');
			}
			return Path.Combine(Path.Combine(Properties.inst().getAppDirectory(), "FileCache"), name);
		}

		/// <summary>
		/// The drive whose root is the longest start of the full path decides.
		/// </summary>
		private static bool isOnMedia( string folder ){
			string full = Path.GetFullPath(folder);
			DriveInfo found = null;
			foreach(DriveInfo info in DriveInfo.GetDrives()) {
				if(full.StartsWith(info.Name, StringComparison.OrdinalIgnoreCase) && (found == null || info.Name.Length > found.Name.Length)) {
					found = info;
				}
			}
			return found != null && (found.DriveType == DriveType.Removable || found.DriveType == DriveType.CDRom || found.DriveType == DriveType.Network);
		}

		private static bool isUpToDate( string folder, string cached ){
			foreach(string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories)) {
				FileInfo copy = new FileInfo(Path.Combine(cached, file.Substring(folder.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)));
				if(!copy.Exists || copy.Length != new FileInfo(file).Length || copy.LastWriteTimeUtc < File.GetLastWriteTimeUtc(file)) {
					return false;
				}
			}
			return true;
		}

		private static void copy( string folder, string cached ){
			foreach(string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories)) {
				string dst = Path.Combine(cached, file.Substring(folder.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
				Directory.CreateDirectory(Path.GetDirectoryName(dst));
				File.Copy(file, dst, true);
			}
		}
	}
}
