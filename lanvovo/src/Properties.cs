namespace dradevex {
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Microsoft.Win32;
	
	//----------------------------------------------------------------------
	public class Properties : IDisposable
	{
		public unsafe CProperties *				mNative;
		public bool								mFree;
		
		public unsafe Properties( CProperties * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe Properties( CProperties * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// Only when owning: Module.agc runs before delete, and the nulled pointer makes a repeated
		/// Dispose skip both calls.
		/// </summary>
		public virtual unsafe void Dispose(){
			if(mFree) {
				CProperties * n = mNative;
				if(n != null) {
					Module.agc(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}
		//--------------- managed store ---------------------
		// The settings are sections of key=value lines in properties.ini in the app directory,
		// written back on every change.
		private static Properties mInstance;
		private readonly string mFile;
		private readonly string mAppDirectory;
		private readonly Dictionary<string, Dictionary<string, string>> mSections = new Dictionary<string, Dictionary<string, string>>();

		private Properties( string app_directory ){
			mAppDirectory = app_directory;
			Directory.CreateDirectory(mAppDirectory);
			mFile = Path.Combine(mAppDirectory, "properties.ini");
			if(File.Exists(mFile)) {
				Dictionary<string, string> section = null;
				foreach(string line in File.ReadAllLines(mFile)) {
					if(line.StartsWith("[") && line.EndsWith("]")) {
						section = getSection(line.Substring(1, line.Length - 2));
					}
					else if(section != null && line.IndexOf('=') > 0) {
						section[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
					}
				}
			}
		}

		/// <summary>
		/// The one store, in the app directory: the folder the installer names in the registry
		/// (HKEY_CURRENT_USER\Software\valderen, value "folder"), else "apemap" in the user's
		/// documents.
		/// </summary>
		public static Properties inst(){
			lock(typeof(Properties)) {
				if(mInstance == null) {
					string dir = Registry.GetValue("HKEY_CURRENT_USER\\Software\\valderen", "folder", null) as string;
					if(string.IsNullOrEmpty(dir)) {
						dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "apemap");
					}
					mInstance = new Properties(dir);
					Module.log("settings: " + mInstance.mFile);
				}
				return mInstance;
			}
		}

		public string getAppDirectory(){
			return mAppDirectory;
		}

		/// <summary>
		/// The stored text, or "" when the section or key is not set.
		/// </summary>
		public string getString( string section, string key ){
			string value;
			return find(section, key, out value) ? value : "";
		}

		public string getStringThrow( string section, string key ){
			string value;
			if(!find(section, key, out value)) {
				throw new Exception("Property [" + section + "] " + key + " not set");
			}
			return value;
		}

		public void setString( string section, string key, string value ){
			lock(mSections) {
				getSection(section)[key] = value;
				using(StreamWriter sw = new StreamWriter(mFile)) {
					foreach(KeyValuePair<string, Dictionary<string, string>> s in mSections) {
						sw.WriteLine("[" + s.Key + "]");
						foreach(KeyValuePair<string, string> entry in s.Value) {
							sw.WriteLine(entry.Key + "=" + entry.Value);
						}
					}
				}
			}
		}

		private bool find( string section, string key, out string value ){
			lock(mSections) {
				Dictionary<string, string> entries;
				value = null;
				return mSections.TryGetValue(section, out entries) && entries.TryGetValue(key, out value);
			}
		}

		private Dictionary<string, string> getSection( string section ){
			Dictionary<string, string> ret;
			if(!mSections.TryGetValue(section, out ret)) {
				ret = new Dictionary<string, string>();
				mSections[section] = ret;
			}
			return ret;
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
