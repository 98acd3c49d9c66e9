/*
 * Builds a plain-text diagnostic report of the OS, the .NET runtimes listed in the registry, and
 * the files under the program's install folder and its working folder in the user's documents.
 * GetInfo appends each section to one StringBuilder. The folder sections go through
 * GetFileInfoMultiple, which collects files with GetFilesRecursive and formats each one with
 * GetFileInfo.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Win32;

namespace dradevex.Analysis
{
	public class ApemapSystemInfo
	{
		public static string GetInfo() {
			StringBuilder sb = new StringBuilder();

			// generate os info

			try {

				sb.Append(string.Format("OS:\r\n  => {0}\r\n\r\n", Environment.OSVersion.VersionString));
				sb.Append(string.Format(".NET Current:\r\n  => {0}\r\n\r\n", Environment.Version));
			} catch (Exception e) {
				sb.Append("ERROR OS: "+e);
			}


			// One try covers every later section, so an exception in any of them skips the rest
			// and leaves the text so far followed by the error.
			try {

				sb.Append(".NET Versions:\r\n");
				var versions = GetInstalledDotNetRuntimes();
				foreach (string v in versions) {
					sb.Append(string.Format("  => {0}\r\n", v));
				}
				sb.Append("\r\n");


				sb.Append("ape@map Info:\r\n");
				string apemapFolder = GetApemapFolder();
				// Null means the current user's registry key or its "folder" value is absent.
				if (apemapFolder == null) {
					sb.Append("  => apemap nicht installiert\r\n\r\n");
				} else {

					sb.Append(GetFileInfoMultiple(apemapFolder));
				}
				sb.Append("\r\n");



				#region ape@map Working Folder
				sb.Append("ape@map Working Folder Files:\r\n");
				string apemapWorkingFolder = GetApemapWorkingFolder();
				if (apemapWorkingFolder == null) {
					sb.Append("  => Working Folder nicht gefunden.\r\n\r\n");
				} else {
					sb.Append(GetFileInfoMultiple(apemapWorkingFolder));
				}
				sb.Append("\r\n");
				#endregion

			} catch (Exception e) {
				sb.Append("ERROR: "+e);
			}
			return sb.ToString();
		}

		public static string GetFileInfo(string file) {
			FileInfo fi = new FileInfo(file);

			// The "0,0" pattern groups thousands and keeps at least two digits: 1234567 gives
			// "1,234,567" under an English culture, and 5 gives "05".
			string s = string.Format("{0:0,0}", fi.Length);
			return string.Format("{0} {1,10}", fi.CreationTime.ToString(), s);
		}
		/// <summary>
		/// Appends to the caller's list, depth first, with a folder's own files added before those
		/// of its subfolders.
		/// </summary>
		public static void GetFilesRecursive(string dir, List<string> ret) {
			foreach (string f in Directory.GetFiles(dir)) {
				ret.Add(f);
			}
			foreach (string sub in Directory.GetDirectories(dir)) {
				GetFilesRecursive(Path.Combine(dir, sub), ret);
			}
		}


		public static string GetApemapFolder() {
			string SubKey = "SOFTWARE\\valderen\\apemap";
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SubKey)) {
				if (key != null) {

					return (string)key.GetValue("folder");
				}
			}
			return null;
		}

		public class MultiException : Exception
		{
			public List<Exception> Exceptions = new List<Exception>();
		}
		public static List<string> GetInstalledDotNetRuntimes() {
			List<string> ret = new List<string>();

			// Opens the registry key for the .NET Framework entry.
			string subkey = "SOFTWARE\\Microsoft\\NET Framework Setup\\NDP";
			RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(subkey);
			// Without the framework's setup key (Mono keeps none) the running runtime is listed.
			if (ndpKey == null) {
				ret.Add(System.Runtime.InteropServices.RuntimeInformation.FrameworkDescription);
				return ret;
			}

			// A subkey with no Version value adds a null entry.
			foreach (string versionKeyName in ndpKey.GetSubKeyNames())
			{
				RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
				string version = (string)versionKey.GetValue("Version");
				ret.Add(version);
			}
			return ret;
		}

		public static string GetApemapWorkingFolder() {
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "apemap");
		}

		static private string GetFileInfoMultiple(string apemapFolder) {
			StringBuilder sb = new StringBuilder();
			sb.Append(string.Format("  => folder: \"{0}\"\r\n", apemapFolder));
			List<string> files = new List<string>();
			GetFilesRecursive(apemapFolder, files);
			foreach (string f in files) {
				// Substring drops the folder prefix, so folder "C:\x" and file "C:\x\a\b.map"
				// print as "\a\b.map". This relies on every path from GetFilesRecursive starting
				// with the folder string.
				sb.Append(string.Format("  => file: {0} - \"{1}\"\r\n", GetFileInfo(f), f.Substring(apemapFolder.Length)));
			}
			return sb.ToString();
		}
	}

}
