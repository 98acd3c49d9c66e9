/*
 * Parses UTF-8 release-notes text into an ordered list of VersionInfo entries. Each line starting
 * with "*" begins a new entry, and that entry holds the trimmed, non-empty lines that follow it.
 * The no-argument constructor reads the bundled "releasenotes.txt" resource. Both constructors log
 * load errors and swallow them, so callers get whatever entries were completed before the failure.
 */
using System;
using System.Text;
using valderen;
using java.io;
using javax.microedition;
using javax.microedition.lcdui;
using shared;
using shared.valderen.io;
using shared.valderen.util;

namespace pelvabex.util
{
	public class ReleaseNotesManager : java.lang.ObjectJava
	{
		public const string VERSION_START_TOKEN = "*";
		/// <summary>
		/// Holds the entry that is still collecting lines during load; it is reset to null when
		/// load finishes normally.
		/// </summary>
		public VersionInfo currentVersion;
		public VectorNS<ReleaseNotesManager.VersionInfo> versions;
		
		private void initMembers() {
			this.versions = new VectorNS<ReleaseNotesManager.VersionInfo>();
		}
		public ReleaseNotesManager(): this(valderen.resource.ResourceHelper.getNoneSizedResourceAsStream("releasenotes.txt"))
		{
		}
		
		public ReleaseNotesManager(InputStream istr) {
			initMembers();
			try {
				this.load(istr);
			} catch (Exception ex) {
				Log.logErrorNoUi("Loading release notes failed! " + ex.getMessage(), ex);
			}
		}
		
		public virtual VectorNS<ReleaseNotesManager.VersionInfo> getVersions() {
			return this.versions;
		}
		
		/// <summary>
		/// Text before the first "*" line is dropped. Each entry is added only when the next header
		/// or the end of input is reached, so "*1.0", "a", "*0.9", "b" yields 1.0 with [a], then
		/// 0.9 with [b]. Repeated calls append to the same list.
		/// </summary>
		public virtual void load(InputStream istr) {
			ObjectCheck.requireNonNull(istr, "Input stream must not be null!");
			BufferedReader2 @in = new BufferedReader2(new InputStreamReader(istr, "UTF-8"));
			while (true) {
				string line = @in.readLine();
				if (line == null) {
					break;
				}
				line = line.trim();
				if (line.Length == 0) {
					// skip empty lines
					continue;
				}
				if (line.startsWith(VERSION_START_TOKEN)) {
					if (this.currentVersion != null) {
						this.versions.add(this.currentVersion);
					}
					currentVersion = new ReleaseNotesManager.VersionInfo(line);
				} else {
					if (this.currentVersion != null) {
						this.currentVersion.addLine(line);
					}
				}
			}
			if (this.currentVersion != null) {
				this.versions.add(this.currentVersion);
			}
			// Clearing this keeps a later load from appending lines into the last entry of this
			// one.
			this.currentVersion = null;
		}
		
		
		public class VersionInfo : java.lang.ObjectJava
		{
			public string version;
			public VectorNS<string> lines;
			
			private void initMembers() {
				this.lines = new VectorNS<string>();
			}
			public VersionInfo(string version) {
				initMembers();
				// Strips one leading "*" and then trims, so "* 2.1.0" becomes "2.1.0".
				if (version.startsWith(ReleaseNotesManager.VERSION_START_TOKEN)) {
					version = version.substring(1);
				}
				this.version = version.trim();
			}
			
			public virtual string getVersion() {
				return this.version;
			}
			
			public virtual VectorNS<string> getLines() {
				return this.lines;
			}
			
			/// <summary>
			/// Joins lines with "\n" and adds no trailing newline; an entry without lines gives an
			/// empty string.
			/// </summary>
			public virtual string getLinesAsString() {
				java.lang.StringBuilder @out = new java.lang.StringBuilder();
				foreach (string line in this.lines) {
					if (@out.Length() > 0) {
						@out.append("\n");
					}
					@out.append(line);
				}
				return @out.ToString();
			}
			
			public virtual void addLine(string line) {
				this.lines.add(line);
			}
		}
	}
}
