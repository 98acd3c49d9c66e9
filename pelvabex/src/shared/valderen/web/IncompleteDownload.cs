/*
 * Finds downloads left unfinished in a folder tree and groups their leftover files so they can be
 * listed and deleted. find scans the tree with SkipTheseFiles as the filter and makes one entry
 * for each file ending in .temp or .tmp. Each entry collects the earlier numbered part files and
 * the marker file, and loads properties from the marker. The entries are then grouped by the first
 * directory of their name, and each group is merged into one entry that points at that directory.
 * FolderDataSource exposes the same scan to the UI layer and rescans on every getData call.
 */
using System;
using java.lang;
using shared.valderen.io;
using shared.valderen.uidatasource;
using shared.valderen.util;
using CollectionHelper = pelvabex.util.CollectionHelper;
using FileIo = pelvabex.io.FileIo;
using FileList = pelvabex.io.FileList;

namespace shared.valderen.web {
	public class IncompleteDownload : java.lang.ObjectJava {
		/// <summary>
		/// Loaded from the marker file found beside the part files, or from the atlas file of a
		/// merged folder. It stays null when neither exists.
		/// </summary>
		public DownloadProperties downloadProperties;
		/// <summary>
		/// Everything delete removes. After a successful merge this is cut down to the single entry
		/// for the top-level directory.
		/// </summary>
		public VectorNS<FileList.FileListEntry> files2Delete;
		/// <summary>
		/// Set only by FirstLevelMerger; a non-null value is what isMerged reports.
		/// </summary>
		public string externalName;
		void initMembers() {
			files2Delete = new VectorNS<FileList.FileListEntry>();
		}
		internal IncompleteDownload() {
			initMembers();
		}
		/// <summary>
		/// Passes each collected URL to FileIo.delete in list order. The list itself is not cleared
		/// afterwards.
		/// </summary>
		public virtual void delete() {
			foreach (FileList.FileListEntry entry in files2Delete) {
				FileIo.delete(entry.getUrl());
			}
		}
		/// <summary>
		/// Picks the first usable name: a non-empty display name, then the external name, then the
		/// first file's relative name without its extension. From that last one it strips a leading
		/// "file:/" and up to two leading slashes, so "/maps/alps/part.tmp" becomes
		/// "maps/alps/part".
		/// </summary>
		public virtual string getName() {
			if (downloadProperties != null && downloadProperties.getDisplayName() != null && StringEx.Length(downloadProperties.getDisplayName()) > 0) {
				return downloadProperties.getDisplayName();
			}
			if (externalName != null) {
				return externalName;
			}
			if (files2Delete.size() > 0) {
				string name = FileIo.removeExt(files2Delete.get(0).mRealtivFullFileName);
				if (StringEx.startsWith(name, "file:/")) {
					name = StringEx.substring(name, 6);
				}
				if (StringEx.startsWith(name, "/")) {
					name = StringEx.substring(name, 1);
				}
				if (StringEx.startsWith(name, "/")) {
					name = StringEx.substring(name, 1);
				}
				return name;
			} else {
				// Fallback when no file was collected at all.
				return "Empty";
			}
		}
		public virtual bool isMerged() {
			return externalName != null;
		}
		public virtual DownloadProperties getDownloadProperties() {
			return downloadProperties;
		}
		public virtual VectorNS<FileList.FileListEntry> getFiles2Delete() {
			return files2Delete;
		}
		public virtual string getExternalName() {
			return externalName;
		}
		public virtual void setExternalName(string externalName) {
			this.externalName = externalName;
		}
		public override string ToString() {
			// getOriginalUrl is only reached when properties were loaded; otherwise the URL part
			// is empty.
			string url = downloadProperties != null ? downloadProperties.getOriginalUrl().getUrl() : "";
			return "IncompleteDownload(" + getName() + "," + url + ")";
		}
		/// <summary>
		/// Shared filter used by find. It returns null for names ending in .npg and "OK" for every
		/// other file, and FileList receives it as its filter.
		/// </summary>
		public static IFunction1<FileList.FileListEntry, object> SkipTheseFiles = new IncompleteDownload.NpgFileFilter();
		
		public class NpgFileFilter : IFunction1<FileList.FileListEntry, object> {
			public NpgFileFilter() {}
			public virtual object getValue(FileList.FileListEntry input) {
				if (StringEx.endsWith(input.getFileName(), ".npg")) {
					return null;
				}
				return "OK";
			}
		}
		/// <summary>
		/// A non-null retE is reused: its previous contents are merged together with the new
		/// entries, and the whole vector is then replaced by the merged result.
		/// </summary>
		public static VectorNS<IncompleteDownload> find(string folder, int recursionLevel, VectorNS<IncompleteDownload> retE) {
			VectorNS<IncompleteDownload> ret = retE != null ? retE : new VectorNS<IncompleteDownload>();
			FileList fileList = new FileList(recursionLevel, new string[]{folder}, 0, SkipTheseFiles);
			for (int i = 0; i < fileList.getFileCount(); i++) {
				FileList.FileListEntry entry = fileList.getFile(i);
				if (StringEx.endsWith(entry.mRealtivFullFileName, ".temp") || StringEx.endsWith(entry.mRealtivFullFileName, ".tmp")) {
					IncompleteDownload download = new IncompleteDownload();
					// Collects the lower-numbered sibling parts of the temp file. For
					// "map_3.zip.tmp" the candidates are "map.zip" and "map_2.zip".
					VectorNS<FileList.FileListEntry> entries = fileList.getFiles(getAllFileCandidates(FileIo.removeExt(entry.mRealtivFullFileName)));
					// The temp file goes last, so entries.get(0) is the first candidate whenever
					// one exists, and the temp file only when none does.
					entries.add(entry);
					download.files2Delete.addAll(entries);
					// The marker name comes from the first entry: "map.zip" gives "map" plus
					// UrlExt. A lone "map.zip.temp" gives the same name, because toMarkerFileUrl
					// drops .temp first.
					FileList.FileListEntry markerFile = fileList.getFile(ReceivedUrl.toMarkerFileUrl(entries.get(0).mRealtivFullFileName));
					if (markerFile != null) {
						download.files2Delete.add(markerFile);
						download.downloadProperties = new DownloadProperties().load(markerFile.getUrl());
					}
					ret.add(download);
				}
			}
			// A throwaway instance is made only because mergeLevel1 is an instance method.
			// Clearing and refilling ret leaves the caller's vector holding the merged list.
			VectorNS<IncompleteDownload> lvl1 = new IncompleteDownload().mergeLevel1(ret);
			ret.clear();
			ret.addAll(lvl1);
			return ret;
		}
		public static IUiDataSource<IncompleteDownload> getDataSource(string folder, int recursionLevel) {
			return new IncompleteDownload.FolderDataSource(recursionLevel, folder);
		}
		
		public class FolderDataSource : UiDataSource<IncompleteDownload> {
			int recursionLevel;
			string folder;
			public FolderDataSource(int recursionLevel, string folder) {
				this.recursionLevel = recursionLevel;
				this.folder = folder;
			}
			public override VectorNS<IncompleteDownload> getData() {
				return IncompleteDownload.find(folder, recursionLevel, null);
			}
		}
		/// <summary>
		/// Builds the names of the parts numbered below the given one: the unsuffixed first part,
		/// then parts 2 up to n-1. A name without a trailing "_&lt;number&gt;", such as "map.zip"
		/// or "map_x.zip", yields an empty list, and "map_2.zip" yields only "map.zip".
		/// </summary>
		public static VectorNS<string> getAllFileCandidates(string file) {
			VectorNS<string> ret = new VectorNS<string>();
			string ext = FileIo.getExt(file);
			string path = FileIo.getDirectoryFromPath(file);
			string fileBase = FileIo.removeExt(file);
			string[] baseFilePart = new string[1];
			Integer containsUnderScoreWithNumber = getNumericPart(fileBase, "_", baseFilePart);
			if (containsUnderScoreWithNumber != null) {
				ret.add(getFileName("", baseFilePart[0], ext, 0));
				for (int i = 2; i < (int)containsUnderScoreWithNumber; i++) {
					ret.add(getFileName("", baseFilePart[0], ext, i));
				}
			}
			return ret;
		}
		/// <summary>
		/// Part numbers of 0 and below get no suffix. The path is joined only when it is non-empty,
		/// so ("", "map", ".zip", 2) gives "map_2.zip".
		/// </summary>
		public static string getFileName(string path, string basePart, string ext, int nr) {
			string name = nr > 0 ? basePart + "_" + nr + ext : basePart + ext;
			if (path != null && StringEx.Length(path) > 0) {
				return FileIo.combinePath(path, name);
			}
			return name;
		}
		/// <summary>
		/// Splits at the last separator: "a_b_12" returns 12 with base "a_b". The base is written
		/// before parsing, so it is set even when the tail is not a number and null is returned.
		/// With no separator at all, the base is left untouched.
		/// </summary>
		public static Integer getNumericPart(string input, string sep, string[] retBasePart) {
			int idx = StringEx.lastIndexOf(input, sep);
			Integer ret;
			if (idx >= 0) {
				try {
					string rest = StringEx.substring(input, idx + 1);
					if (retBasePart != null) {
						retBasePart[0] = StringEx.substring(input, 0, idx);
					}
					ret = IntegerJava.valueOf(rest);
				} catch (System.Exception) {
					ret = null;
				}
			} else {
				return null;
			}
			return ret;
		}
		/// <summary>
		/// Groups the downloads by get1stLevelDirectoryName and hands each group to
		/// FirstLevelMerger.
		/// </summary>
		public virtual VectorNS<IncompleteDownload> mergeLevel1(VectorNS<IncompleteDownload> downloads) {
			return (VectorNS<IncompleteDownload>)CollectionHelper.groupByAndMerge<IncompleteDownload, string>(downloads, new IncompleteDownload.FirstLevelDirectoryExtractor(this), new IncompleteDownload.FirstLevelMerger(this));
		}
		
		public class FirstLevelDirectoryExtractor : ValueExtractor<IncompleteDownload, string> {
			IncompleteDownload This_xx_IncompleteDownload_0;
			public FirstLevelDirectoryExtractor(IncompleteDownload This_xx_IncompleteDownload_0) {
				this.This_xx_IncompleteDownload_0 = This_xx_IncompleteDownload_0;
			}
			public virtual string extractValue(IncompleteDownload input) {
				return get1stLevelDirectoryName(input);
			}
		}
		/// <summary>
		/// Turns backslashes into slashes and keeps the text before the slash, so "alps\map"
		/// becomes "alps".
		/// </summary>
		public static string get1stLevelDirectoryName(IncompleteDownload incompleteDownload) {
			return StringHelper.takeFromStart(StringEx.replace(incompleteDownload.getName(), '\\', '/'), "/", false);
		}
		
		public class FirstLevelMerger : IAction2<IncompleteDownload, IncompleteDownload> {
			IncompleteDownload This_xx_IncompleteDownload_0;
			public FirstLevelMerger(IncompleteDownload This_xx_IncompleteDownload_0) {
				this.This_xx_IncompleteDownload_0 = This_xx_IncompleteDownload_0;
			}
			/// <summary>
			/// Only the first merge into a target does any work. It sets the external name, which
			/// makes isMerged true, and replaces the file list with one entry for the top-level
			/// directory. Later calls leave the target unchanged, and toMerge itself is never read.
			/// </summary>
			public virtual void apply(IncompleteDownload target, IncompleteDownload toMerge) {
				if (target.getExternalName() == null) {
					string external = get1stLevelDirectoryName(target);
					target.setExternalName(external);
					// Both cut points come from the first file's URL. For "/sd/maps/alps/map.zip"
					// with external "alps", files2Delete4 is the directory "/sd/maps/alps" and
					// files2Delete3 is its parent "/sd/maps", which serves as the base of the
					// relative path.
					string origPath = StringEx.replace(target.getFiles2Delete().get(0).getUrl(), '\\', '/');
					string files2Delete4 = StringHelper.takeFromStart(origPath, external, true);
					string files2Delete3 = StringHelper.takeFromStart(origPath, "/" + external, false);
					try {
						FileList.FileListEntry entry = FileList.FileListEntry.fromUrl(new RelativPathCreator(files2Delete3), files2Delete4);
						target.getFiles2Delete().clear();
						target.getFiles2Delete().add(entry);
						// If the folder holds an atlas file, its properties replace the ones taken
						// from the part file.
						string atlasfile = FileIo.combinePath(files2Delete4, "atlas.amurl");
						if (FileIo.exists(atlasfile)) {
							target.downloadProperties = new DownloadProperties().load(atlasfile);
						}
					} catch (System.Exception) {
						Log.logErrorNoUi("Could not get info about \"" + files2Delete4 + "\"!");
					}
				}
			}
		}
	}
}
