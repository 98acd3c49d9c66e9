/*
 * Parses an incoming download URL and its query parameters. From it, the other methods derive the
 * HTTP URLs to fetch, the local file names to write and the marker file that records the download.
 * The constructor splits off the protocol, the base URL and the parameters once, reading fileSize,
 * filecount and https; every later method builds its names from urlNoParameters. Parts are
 * numbered 1 to fileCount: part 1 has no suffix, and each later part n gets "_n" before the
 * extension. urlProcessed is an optional callback that notifyDownloadFinished runs.
 */
using System;
using java.io;
using shared.valderen.io;
using shared.valderen.log;
using shared.valderen.util;
using FileIo = pelvabex.io.FileIo;
using ParameterHash = pelvabex.util.ParameterHash;

namespace shared.valderen.web {
	public class ReceivedUrl : java.lang.ObjectJava {
		public const string LEGACY_DOWNLOAD = "legacyDownload";
		public const string BUY_PRODUCT = "buy";
		public const string ADD_MAP_KEY = "addmapkey";
		public string url;
		public string protocol;
		public string urlNoParameters;
		public ParameterHash parameters;
		public int fileSize;
		public int fileCount;
		public bool https;
		public IAction0 urlProcessed;
		public bool preventOpenMap;
		public const string UrlExt = ".amurl";
		public ReceivedUrl(string url) {
			this.url = url;
			this.protocol = StringHelper.takeFromStart(url, ":", false);
			this.urlNoParameters = StringHelper.takeFromStart(url, "?", false);
			string para = StringHelper.takeToEnd(url, "?", false);
			if (para != null) {
				this.parameters = new ParameterHash(StringEx.replace(para, "&", ";"));
			} else {
				this.parameters = new ParameterHash();
			}
			fileSize = parameters.getInt("fileSize");
			fileCount = parameters.getInt("filecount");
			if (fileCount < 1) {
				fileCount = 1;
			}
			https = parameters.getBool("https");
		}
		public virtual string getUrlNoProtocol() {
			string noprot = StringHelper.takeToEndFirst(url, ":", false);
			if (StringEx.startsWith(noprot, "//")) {
				noprot = StringEx.substring(noprot, 2);
			}
			if (StringEx.startsWith(noprot, "/")) {
				noprot = StringEx.substring(noprot, 1);
			}
			return noprot;
		}
		public virtual string getUrlNoParameters() {
			return urlNoParameters;
		}
		public virtual ParameterHash getParameters() {
			return parameters;
		}
		public virtual string getUrl() {
			return url;
		}
		public virtual string getFileName() {
			return FileIo.getFileFromPath(urlNoParameters);
		}
		public virtual string getHttpUrl() {
			return toHttpUrl(urlNoParameters);
		}
		public virtual string getHttpUrl(int cnt) {
			string ext = FileIo.getExt(urlNoParameters);
			string nameOhneExt = FileIo.removeExt(urlNoParameters);
			return toHttpUrl(nameOhneExt + "_" + cnt + ext);
		}
		public virtual string getExt() {
			return FileIo.getExt(getUrlNoParameters());
		}
		public virtual bool isZip() {
			return ".zip".Equals(getExt());
		}
		public virtual IAction0 getUrlProcessed() {
			return urlProcessed;
		}
		public virtual void setUrlProcessed(IAction0 urlProcessed) {
			this.urlProcessed = urlProcessed;
		}
		/// <summary>
		/// fileNr 0 and 1 both map to the unsuffixed name, matching part 1. Higher numbers get "_n"
		/// before the extension.
		/// </summary>
		public virtual string getDstFileUrl(string folderUrl, int fileNr) {
			string file = FileIo.getFileFromPath(urlNoParameters);
			string ext = FileIo.getExt(file);
			string nameOhneExt = FileIo.removeExt(file);
			if (fileNr < 2) {
				return FileIo.combinePath(folderUrl, file);
			} else {
				return FileIo.combinePath(folderUrl, nameOhneExt + "_" + fileNr + ext);
			}
		}
		public virtual string[] getHttpUrls() {
			return getHttpUrls(getFileCount());
		}
		/// <summary>
		/// A non-positive count falls back to the parsed fileCount. The first URL has no suffix and
		/// the rest run from _2 to _fileCount, so a count of 3 gives m.zip, m_2.zip and m_3.zip.
		/// </summary>
		public virtual string[] getHttpUrls(int fileCountE) {
			int fileCount = (fileCountE > 0) ? fileCountE : getFileCount();
			VectorNS<string> ret = new VectorNS<string>();
			ret.add(getHttpUrl());
			for (int i = 0; i < (fileCount - 1); i++) {
				ret.add(getHttpUrl(i + 2));
			}
			return ret.toArray<string>(new string[ret.size()]);
		}
		public virtual string[] getFileUrls(string destFolder) {
			return getFileUrls(getFileCount(), destFolder);
		}
		/// <summary>
		/// Uses the same numbering for local files: files 1 to fileCount under destFolder.
		/// </summary>
		public virtual string[] getFileUrls(int fileCountE, string destFolder) {
			int fileCount = (fileCountE > 0) ? fileCountE : getFileCount();
			VectorNS<string> ret = new VectorNS<string>();
			for (int i = 0; i < fileCount; i++) {
				ret.add(getDstFileUrl(destFolder, i + 1));
			}
			return ret.toArray<string>(new string[ret.size()]);
		}
		/// <summary>
		/// The marker sits beside the parts and shares their base name, so "m.zip" gives "m" plus
		/// UrlExt. IncompleteDownload finds it again through toMarkerFileUrl.
		/// </summary>
		public virtual string getMarkerFileUrl(string folderUrl) {
			string nameOhneExt = FileIo.removeExt(FileIo.getFileFromPath(urlNoParameters));
			return FileIo.combinePath(folderUrl, nameOhneExt + UrlExt);
		}
		/// <summary>
		/// Strips a trailing .temp first and then one more extension, so "m.zip.temp" and "m.zip"
		/// give the same marker name.
		/// </summary>
		public static string toMarkerFileUrl(string otherFileE) {
			string otherFile = otherFileE;
			if (StringEx.endsWith(otherFile, ".temp")) {
				otherFile = FileIo.removeExt(otherFile);
			}
			return FileIo.removeExt(otherFile) + UrlExt;
		}
		public virtual string getProtocol() {
			return protocol;
		}
		public virtual int getFileSize() {
			return fileSize;
		}
		public virtual int getFileCount() {
			return fileCount;
		}
		public virtual bool isHttps() {
			return https;
		}
		/// <summary>
		/// Wraps an atlas name in a legacyDownload URL so it goes through the same parsing as
		/// received URLs.
		/// </summary>
		public static ReceivedUrl createApemapLegacyUrl(string altasName) {
			return new ReceivedUrl("apemap://legacyDownload?name=" + altasName);
		}
		public virtual void notifyDownloadFinished() {
			if (urlProcessed != null) {
				urlProcessed.apply();
			}
		}
		public virtual bool isPreventOpenMap() {
			return preventOpenMap;
		}
		public virtual ReceivedUrl setPreventOpenMap(bool preventOpenMap) {
			this.preventOpenMap = preventOpenMap;
			return this;
		}
		/// <summary>
		/// Replaces the leading protocol with http or https according to the https parameter. A URL
		/// that does not start with the protocol is returned unchanged.
		/// </summary>
		public virtual string toHttpUrl(string url) {
			string prefix = getProtocol();
			if (StringEx.startsWith(url, prefix)) {
				return (isHttps() ? "https" : "http") + StringEx.substring(url, StringEx.Length(prefix));
			}
			return url;
		}
	}
}
