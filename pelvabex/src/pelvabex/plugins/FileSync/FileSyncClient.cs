/*
 * Keeps local folders under a base path in step with an HTTP synchronization server, and can also
 * fetch single files and whole folders from it. start (or run, on a worker thread) turns flag bits
 * into calls to syncXxx, which compares the server's file list with a local FileList and then
 * renames, uploads, deletes and downloads in that order. Every request goes through
 * HttpConnectionHelper with the credentials held in mProperties, and the nested FileIo subclasses
 * stream data between a connection and a local file. A folder arrives as a tar stream, which
 * DownloadTarParser splits into files while single-element arrays carry byte counters between it,
 * its writers and getFolder. All progress passes through progressCurrentItemInternal, which is
 * also the point where a pending cancel() takes effect.
 */
using System;
namespace pelvabex.plugins.FileSync {
using java.io;
using java.lang;
using shared.valderen.io;
using javax.microedition.io.file;
using shared.valderen.util;
using java.util;
using pelvabex.io;
/// <summary>
/// Can run as a Runnable: configure it through the constructor, then call run() on a thread and
/// read mLastAsyncResult afterwards, or call start() directly to get exceptions thrown to the
/// caller.
/// </summary>
public class FileSyncClient : java.lang.ObjectJava, java.lang.Runnable {
	/// <summary>
	/// lastProgressItem gets one slot per progress level, so levels 0 to 3 are valid indexes.
	/// </summary>
	private void initMembers() {
	mProperties = new Hashtable();
	mCancel=false;
	lastProgressItem = new String[LEVEL_MAX];
	}
	/// <summary>
	/// The user and password go into mProperties, which is handed to every HttpConnectionHelper
	/// this client creates.
	/// </summary>
	public FileSyncClient(String serverUrl,String localBasePath,String user, String password,int syncFlags) {
		initMembers();
		this.mServerUrl=serverUrl;
		this.mBasePath=localBasePath;
		mProperties.put("user",user);
		mProperties.put("password",password);
		this.mSyncFlags = syncFlags;
	}
	
	public virtual int getLocalModifiedFileCount() {
		return mLocalModifiedFileCount;
	}
	/// <summary>
	/// Progress levels, used as indexes into lastProgressItem; LEVEL_MAX is the slot count, not a
	/// level.
	/// </summary>
	public const int LEVEL_TEXT = 0;
	public const int LEVEL_PERCENT = 1;
	public const int LEVEL_ITEM_FINISHED=2;
	public const int LEVEL_FINISHED=3;
	public const int LEVEL_MAX=4;
	/// <summary>
	/// Bit flags for start(); bit 4 reaches syncOverlays as toserver and bit 8 as toclient.
	/// </summary>
	public const int SYNC_TRACKS_TOSRV = 1;
	public const int SYNC_TRACKS_TOCLT = 2;
	public const int SYNC_OVERLAYS_TOSRV = 4;
	public const int SYNC_OVERLAYS_TOCLT = 8;
	/// <summary>
	/// 1+2+8 = 11: tracks both ways, overlays only towards the client, which makes syncOverlays
	/// delete local-only overlay files.
	/// </summary>
	public const int SYNC_DEFAULT = SYNC_TRACKS_TOSRV+SYNC_TRACKS_TOCLT+SYNC_OVERLAYS_TOCLT;
	public Hashtable mProperties;
	public String mServerUrl;
	/// <summary>
	/// Set by run() when start fails, cleared at the next start; null after a successful run.
	/// </summary>
	public Exception mLastAsyncResult;
	/// <summary>
	/// Checked in progressCurrentItemInternal, so a cancel only interrupts work at the next
	/// progress report.
	/// </summary>
	public bool mCancel;
	public String mBasePath;
	public int mSyncFlags;
	/// <summary>
	/// Counts local renames, deletions and downloads; start does not reset it, so it adds up over
	/// repeated syncs.
	/// </summary>
	public int mLocalModifiedFileCount;
	/// <summary>
	/// Passed to FileList.changedFiles by syncXxx only; syncMaps always compares without it.
	/// </summary>
	public bool useModificationTime=false;
	/// <summary>
	/// Last text reported per level, used to suppress repeated identical reports.
	/// </summary>
	public String[] lastProgressItem;
	public virtual void cancel() {mCancel=true;}
		public virtual void setUseModificationTime(bool f) {useModificationTime=f;}
	/// <summary>
	/// Exceptions are not rethrown: the error is stored and a LEVEL_FINISHED report is still sent
	/// so a listener learns the run ended.
	/// </summary>
	public virtual void run() {
		try {
			start(mSyncFlags);
		} catch (Exception e) {
			System.SystemJava.out2.println("ERROR: "+e);
			mLastAsyncResult = e;
			try {
				// An exception here is swallowed so it cannot replace the original error stored
				// above.
				progressCurrentItemInternal(LEVEL_FINISHED,"",null);
			} catch (Exception) {
			}
		}
	}
	/// <summary>
	/// Tracks are synced before overlays; an exception from either stops the rest, and
	/// LEVEL_FINISHED is then only reported by run().
	/// </summary>
	public virtual void start(int flags) {
		mLastAsyncResult = null;
		// Resetting here means a cancel() issued before start has no effect.
		mCancel = false;
		bool toserver = (flags&SYNC_TRACKS_TOSRV)!=0;
		bool toclient = (flags&SYNC_TRACKS_TOCLT)!=0;
		if (toserver || toclient) {
			syncTracks(toserver,toclient);
		}
		bool servertoDeviceOverlays = (flags&SYNC_OVERLAYS_TOSRV)!=0;
		bool deviceToserverOverlays = (flags&SYNC_OVERLAYS_TOCLT)!=0;
		if (servertoDeviceOverlays || deviceToserverOverlays) {
			syncOverlays(servertoDeviceOverlays, deviceToserverOverlays);
		}
		// Sent after every successful start; LEVEL_FINISHED is exempt from the cancel check.
		progressCurrentItemInternal(FileSyncClient.LEVEL_FINISHED,"",null);
	}
	public virtual String getBasePath() {
		return mBasePath;
	}
	/// <summary>
	/// Joins the base path and a relative name with exactly one slash from ensureSlashAtTheEnd
	/// between them.
	/// </summary>
	public virtual String CreateFullPath(String folderOrFile) {
		return StringHelper.ensureSlashAtTheEnd(getBasePath())+folderOrFile;
	}
	/// <summary>
	/// Compares map listings only one level deep and downloads the whole folder of every changed
	/// entry through getFolder.
	/// </summary>
	public virtual void syncMaps() {
		FileList remote = getFileListRemote("maps",1);
		FileList local = getFileListLocal("maps",1);
		// Remote is the first list here, so the result holds server entries that are new or differ
		// locally.
		FileList changed = FileList.changedFiles(false, false, remote,local);
		int changedSize = changed.getFileCount();
		for (int i=0;i<changedSize;i++) {
			FileList.FileListEntry te = changed.getFile(i);
			String fn = FileIo.getDirectoryFromPath(te.mRealtivFullFileName);
			String mapfolder = "maps/"+fn;
			String itm = "Hole Karte: "+fn;
			progressCurrentItemInternal(LEVEL_TEXT, itm, te);
			// getFolder returns the last file name fully read, so the folder counts as complete
			// only if that name contains atlas.mf; otherwise the sync stops with an exception.
			if (StringEx.indexOf(getFolder(mapfolder),"atlas.mf")<0) {
				throw new Exception("Karte konnte nicht vollständig geladen werden \""+mapfolder+"\"!");
			}
			progressCurrentItemFinished();
		}
		// Reports one "up to date" line when nothing differed.
		if (changedSize == 0) {
			progressCurrentItemInternal(LEVEL_TEXT, "Karten: alles aktuell.",null);
			progressCurrentItemFinished();
		}
	}
	public virtual void isAlive() {
		// The version string is discarded; only the request itself matters.
		getVersion();
	}
	public virtual void syncTracks(bool toserver, bool toclient) {
		syncXxx("tracks",toserver,toclient, false);
	}
	public virtual void syncOverlays(bool toserver, bool toclient) {
		// Files are removed locally only for a pure server-to-client sync; syncXxx refuses the
		// combination with toserver.
		bool removedLocalOnlyFiles = toclient && !toserver;
		syncXxx("overlays",toserver, toclient, removedLocalOnlyFiles);
	}
	/// <summary>
	/// Runs four passes in a fixed order: remote renames, local renames, then uploads, local
	/// deletions and downloads. Renames come first so a file that was only renamed is moved on the
	/// other side instead of being transferred again, and entries handled that way are marked
	/// deleted in remote or local.
	/// </summary>
	public virtual void syncXxx(String folderName, bool toserver, bool toclient, bool removedLocalOnlyFiles) {
		bool uptodate = true;
		FileList remote = getFileListRemote(folderName,-1);
		FileList local = getFileListLocal(folderName,-1);
		// toremote holds local entries that are new or differ from the server; tolocal holds the
		// reverse. Both lists are computed once, before any pass changes files.
		FileList toremote = FileList.changedFiles(false, useModificationTime, local,remote);
		FileList tolocal = FileList.changedFiles(false, useModificationTime, remote,local);
		int toremoteSize;
		int tolocalSize;
		// This check runs after both file lists have been fetched, so those two requests happen
		// even when it throws.
		if (removedLocalOnlyFiles & toserver) {
			throw new Exception("Local only files must not be used with toServer!");
		}
		//--------- rename entries
		if (toserver) {
			// A deleted-file entry here whose undeleted name still exists on the server with
			// identical content (hasChanged returns 0) makes the server rename its copy instead of
			// the file being uploaded.
			toremoteSize = toremote.getFileCount();
			for (int i=0;i<toremoteSize;i++) {
				FileList.FileListEntry te = toremote.getFile(i);
				if (te.isDeletedFile()) {
					String otherFilename = te.getUndeletedFileName();
					FileList.FileListEntry te2 = remote.getFile(otherFilename);
					if (te2 != null) {
						if (te2.hasChanged(te, false) == 0) {
							otherFilename = FileIo.combinePath(folderName, otherFilename);
							System.SystemJava.out2.println("remote-rename-from: "+otherFilename);
							System.SystemJava.out2.println("remote-rename-to  : "+te.getDeletedFileName(false));
							renameFile(otherFilename, te.getDeletedFileName(false));
							te2.markAsDeleted();
						}
					}
				}
			}
		}
		if (toclient) {
			tolocalSize = tolocal.getFileCount();
			// Mirror of the pass above: a local file matching a deletion recorded on the server is
			// renamed locally to its deleted-file name.
			for (int i=0;i<tolocalSize;i++) {
				FileList.FileListEntry te = tolocal.getFile(i);
				if (te.isDeletedFile()) {
					String otherFilename = te.getUndeletedFileName();
					FileList.FileListEntry te2 = local.getFile(otherFilename);
					if (te2 != null) {
						if (te2.hasChanged(te, false) == 0) {
							String toFilename = te2.getDeletedFileName(false);
							System.SystemJava.out2.println("localRename-from: "+te2.mFullFileName);
							System.SystemJava.out2.println("localRename-to  : "+toFilename);
							mLocalModifiedFileCount++;
							// Backslashes in the stored full name are turned into slashes before
							// FileIo.rename.
							FileIo.rename(StringEx.replace(te2.mFullFileName,'\\', '/'), toFilename);
							te2.markAsDeleted();
						}
					}
				}
			}
		}
		//--------- put or get
		if (toserver) {
			toremoteSize = toremote.getFileCount();
			// Any entry in toremote counts as work, even if all of them are deleted entries the
			// loop skips, so no "up to date" line follows in that case.
			if (toremoteSize > 0) {
				uptodate = false;
			}
			for (int i=0;i<toremoteSize;i++) {
				FileList.FileListEntry te = toremote.getFile(i);
				if (!te.isDeletedFile()) {
					String itm = "Schicke Datei: "+te.mRealtivFullFileName;
					progressCurrentItemInternal(LEVEL_TEXT, itm,te);
					// The local file is read from folder/relative name and stored on the server
					// under the entry's other relative name, with its modification time attached.
					putFile(FileIo.combinePath(folderName,te.mRealtivFullFileName),
						FileIo.combinePath(folderName,te.getOtherRelativFullFileName()), 
						te.mLastModified);
					progressCurrentItemFinished();
				}
			}
		}
		// Every entry of toremote is handled here, so local files that are new or that differ from
		// the server copy are both removed; an entry whose file no longer exists only raises the
		// counter.
		if (removedLocalOnlyFiles) {
			int localSize = toremote.getFileCount();
			if (localSize > 0) {
				uptodate = false;
			}
			for (int i=0;i<localSize;i++) {
				FileList.FileListEntry te = toremote.getFile(i);
				String itm = "Lösche Datei: "+te.mRealtivFullFileName;
				progressCurrentItemInternal(LEVEL_TEXT, itm,te);
				mLocalModifiedFileCount++;
				String fn = StringEx.replace(te.mFullFileName,'\\', '/');
				if (FileIo.existsDirect(fn)) {
					// moveToRecycleBin only prints the path here, so the file is then deleted for
					// good.
					moveToRecycleBin(fn);
					FileIo.delete(fn);
				}
				progressCurrentItemFinished();
			}
		}
		if (toclient) {
			tolocalSize = tolocal.getFileCount();
			// Same rule as for uploads: deleted entries count as work but are not downloaded.
			if (tolocalSize > 0) {
				uptodate = false;
			}
			for (int i=0;i<tolocalSize;i++) {
				FileList.FileListEntry te = tolocal.getFile(i);
				if (!te.isDeletedFile()) {
					String itm = "Hole Datei: "+te.mRealtivFullFileName;
					progressCurrentItemInternal(LEVEL_TEXT, itm,te);
					mLocalModifiedFileCount++;
					// getFile receives the entry so DownloadWriter can set the local file's
					// modification time from it.
					getFile(te, FileIo.combinePath(folderName+"/",te.mRealtivFullFileName),
						FileIo.combinePath(folderName+"/",te.getOtherRelativFullFileName()));
					progressCurrentItemFinished();
				}
			}
		}
		// Set only when all three lists were empty, or the passes for them were disabled.
		if (uptodate) {
			progressCurrentItemInternal(LEVEL_TEXT, folderName+": alles aktuell.",null);
			progressCurrentItemFinished();
		}
	}
	/// <summary>
	/// Posts a getfolder request and parses the reply as a tar stream, writing each entry below the
	/// base path. Returns the name of the last file written completely, or null if none was.
	/// </summary>
	public virtual String getFolder(String relativFoldername) {
		HttpConnectionHelper tl = new HttpConnectionHelper(getDestinationServerUrl()+"/synchronize?op=getfolder&folder="+encodeUrl(relativFoldername), mProperties);
		// Single-element arrays act as shared counters that DownloadTarParser and TarEntryWriter
		// update in place.
		long[] bytesRead = {0};
		long[] bytesTotal = {0};
		String[] lastSucessFullyReadFile = new String[1];
		try {
		tl.postData(null, 0, new DownloadTarParser(bytesRead, bytesTotal, lastSucessFullyReadFile, relativFoldername, tl, this));
		} catch (TarStreamParser.TarEofReachedException e) {
			System.SystemJava.out2.println("e: "+e);
		}
		return lastSucessFullyReadFile[0];
		}
	public virtual String getVersion() {
		HttpConnectionHelper tl = new HttpConnectionHelper(getDestinationServerUrl()+"/synchronize?op=getversion", mProperties);
		return tl.sendData("");
	}
	/*
	 * Gets the giben file from the Server. 
	 */
	public virtual void getFile(String relativFilename) {
		// Stores the file under the same relative name and sets no modification time.
		getFile(null, relativFilename,null);
	}
	/// <summary>
	/// Called before a local file is overwritten or deleted; here it only logs.
	/// </summary>
	public virtual void moveToRecycleBin(String file) {
		System.SystemJava.out2.println("RecycleBin: "+file);
	}
	/*
	 * Gets the giben file from the Server and stores it as destinationRelativeFilename.
	 * if destinationRelativeFilename is not given (null) relativFilename is used.
	 */
	public virtual void getFile(FileList.FileListEntry entry, String relativFilename, String destinationRelativeFilename) {
		// Without a destination name the file keeps its server-relative name locally.
		if (destinationRelativeFilename == null) {
			destinationRelativeFilename = relativFilename;
		}
		// Validated before any request is built, so a name such as "tracks/../a" is rejected
		// without touching the network.
		checkRelativePath(destinationRelativeFilename);
		HttpConnectionHelper tl = new HttpConnectionHelper(getDestinationServerUrl()+"/synchronize?op=getfile&file="+encodeUrl(relativFilename),mProperties);
		String fn = CreateFullPath(destinationRelativeFilename);
		// An existing file is only handed to moveToRecycleBin; DownloadWriter then opens it in
		// MODE_WRITE.
		if (FileIo.existsDirect(fn)) {
			moveToRecycleBin(fn);
		}
		new DownloadWriter(fn,FileIo.MODE_WRITE, tl,entry).process();
	}
	/*
	 * Sends the Given File to the Server.
	 */
	public virtual void putFile(String relativFilename) {
		putFile(relativFilename, null,0);
	}
	public virtual void putFile(String relativFilename, String otherRelativeFilename, long lastModified) {
		if (otherRelativeFilename == null) {
			otherRelativeFilename = relativFilename;
		}
		// The server gets a lastmodified parameter only for positive times; the one-argument
		// putFile passes 0 and so sends none.
		String lastModi = (lastModified > 0) ? ("&lastmodified="+lastModified) : "";
		HttpConnectionHelper tl = new HttpConnectionHelper(getDestinationServerUrl()+"/synchronize?op=putfile&file="+encodeUrl(otherRelativeFilename)+lastModi, mProperties);
		String[] result = {null};
		// UploadReader sends the local file's contents and stores the server's reply in result[0]
		// for parseResult.
		new UploadReader(CreateFullPath(relativFilename),result, tl).process();
		parseResult(result[0]);
	}
	/// <summary>
	/// Marks the server's copy of a file deleted (path relative to the server's root, e.g.
	/// "tracks/a.gpx"), so the next sync deletes it on the other clients too.
	/// </summary>
	public virtual void markRemoteAsDeleted(String relativFilename) {
		parseResult(new HttpConnectionHelper(getDestinationServerUrl()+"/synchronize?op=markasdeleted&file="+encodeUrl(relativFilename), mProperties).sendData(""));
	}
	public virtual void renameFile(String relativFilename, String newName) {
		HttpConnectionHelper tl = new HttpConnectionHelper(getDestinationServerUrl()+"/synchronize?op=renamefile&file="+
			encodeUrl(relativFilename)+"&newfilename="+encodeUrl(newName), mProperties);
		parseResult(tl.sendData(""));
	}
	/// <summary>
	/// Creates the local folder first, so a missing folder lists as empty instead of failing.
	/// </summary>
	public virtual FileList getFileListLocal(String folder, int maxDepth) {
		String fn = CreateFullPath(folder);
		FileIo.createDirectoryRecursive(fn);
		return new FileList(maxDepth, new String[] {fn});
	}
	public virtual FileList getFileListRemote(String folder, int maxDepth) {
		// Lists the folder on the server to maxDepth levels; -1 is passed for tracks and overlays,
		// 1 for maps.
		String result = new HttpConnectionHelper(getDestinationServerUrl()+"/synchronize?op=getfilelist&folder="+folder+"&maxdepth="+maxDepth, mProperties).sendData("");
		// "ERROR;" plus fields separated by ';': only the first field after the prefix goes into
		// the exception text.
		if (StringEx.startsWith(result,"ERROR;")) {
			String[] res = StringHelper.split2(StringEx.substring(result,6),';');
			throw new Exception("Fehler von Remote: \""+res[0]+"\"");
		}
		return FileList.fromString(result);
	}
	/// <summary>
	/// Any reply starting with "OK;" is success. Otherwise it must split into exactly three fields
	/// with "ERROR" first: "ERROR;x;y" throws "x,y", and anything else throws "Unexpected
	/// Response".
	/// </summary>
	public virtual void parseResult(String result) {
		if (StringEx.startsWith(result,"OK;")) {
			return;
		}
		String[] r = StringHelper.split(result,';',3);
		if (r.Length!=3 || !r[0].Equals("ERROR")) {
			throw new Exception("Unexpected Response: \""+result+"\"!");
		}
		throw new Exception(r[1]+","+r[2]);
	}
	/// <summary>
	/// Converts the text to ISO-8859-1 bytes and keeps ASCII letters, digits and "_-/." as they
	/// are; every other byte becomes '%' followed by StringHelper.byte2hex of that byte. Keeping
	/// '/' lets a relative path travel as a single parameter.
	/// </summary>
	public static String encodeUrl(String str) {
		StringBuffer buf = new StringBuffer();
		byte[] bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(str);
		for (int i=bytes.Length,j=0;j<i;j++) {
			byte b = bytes[j];
			if ((0x30 <= b) && (b <= 0x39)) {//0-9
				buf.append((char)b);
			} else if ((0x41 <= b) && (b <= 0x5A)) {//A-Z
				buf.append((char)b);
			} else if ((0x61 <= b) && (b <= 0x7A)) {//a-z
				buf.append((char)b);
			} else  if (b==0x5F || b == 0x2D || b == 0x2F || b==0x2E) {// _-/.
				buf.append((char)b);
			} else {
				buf.append("%"+StringHelper.byte2hex(b));
			}
		}
		return buf.ToString();
	}
	public virtual String getDestinationServerUrl() {
		return mServerUrl;
	}
	/// <summary>
	/// Rejects any path segment of two or more characters made only of dots and spaces, such as
	/// ".." or ". ". A single "." and empty segments pass.
	/// </summary>
	private static void checkRelativePath(string relativePath) {
		string[] parts = relativePath.Replace('\\', '/').Split('/');
		foreach (string part in parts) {
			if (part.Length > 1 && part.TrimEnd('.', ' ').Length == 0) {
				throw new Exception("Ungültiger Dateiname: \""+relativePath+"\"!");
			}
		}
	}
	/// <summary>
	/// Central progress hook: it throws "Abgebrochen!" once cancel() was called, except for
	/// LEVEL_FINISHED, and forwards text to progressCurrentItem only when it differs from the last
	/// text at the same level.
	/// </summary>
	public virtual void progressCurrentItemInternal(int level, String item, FileList.FileListEntry entry) {
		if (level != LEVEL_FINISHED && mCancel) {
			throw new Exception("Abgebrochen!");
		}
		String lastItem = lastProgressItem[level];
		// The reference check catches a repeated string or two nulls; Equals below catches equal
		// text held in different strings.
		if (lastItem == item) {
			return ;
		}
		if (lastItem != null && lastItem.Equals(item)) {
			return ;
		}
		progressCurrentItem(level,item);
		lastProgressItem[level]=item;
	}
	public virtual void progressCurrentItem(int level, String item) {
		System.SystemJava.out2.println(""+level+": "+item);
	}
	public virtual void progressCurrentItemFinished() {
		System.SystemJava.out2.println(" OK");
	}
	public virtual void progressReadData(long bytesRead, long bytesTotal) {
		// Percent with two decimals, rounded down: 1536 of 4096 bytes gives 15360000/4096 = 3750,
		// then 37.5%.
		double prc = bytesRead * 10000/bytesTotal/100.0;
		progressCurrentItemInternal(FileSyncClient.LEVEL_PERCENT, prc+"%",null);
	}

	/// <summary>
	/// Tar parser for getFolder: each entry is written below the base path under the requested
	/// folder, and bytesRead is kept aligned with the tar layout so the percentage matches the
	/// response length.
	/// </summary>
	public class DownloadTarParser : TarStreamParser {
	private long[] bytesRead;
	private long[] bytesTotal;
	private string[] lastSucessFullyReadFile;
	private string relativFoldername;
	private HttpConnectionHelper tl;
	private FileSyncClient This_xx_FileSyncClient_0;
	public DownloadTarParser(long[] bytesRead, long[] bytesTotal, string[] lastSucessFullyReadFile, string relativFoldername, HttpConnectionHelper tl, FileSyncClient This_xx_FileSyncClient_0) {
		this.bytesRead = bytesRead;
		this.bytesTotal = bytesTotal;
		this.lastSucessFullyReadFile = lastSucessFullyReadFile;
		this.relativFoldername = relativFoldername;
		this.tl = tl;
		this.This_xx_FileSyncClient_0 = This_xx_FileSyncClient_0;
		}
	public  override void processOneFile(DataInputStream is2, String fileName, long fileSize) {
	// The total comes from the connection's length when the first entry arrives and is kept for
	// the rest of the stream.
	if (bytesTotal[0] == 0) {
		bytesTotal[0] = tl.mCurrentConnection.getLength();
	}
	string x = StringHelper.ensureSlashAtTheEnd(relativFoldername)+fileName;
	x = StringEx.replace(x,'\\','/');
	checkRelativePath(x);
	string localfn = This_xx_FileSyncClient_0.CreateFullPath(x);
	FileIo.createDirectoryRecursive(FileIo.getDirectoryFromPath(localfn));
	// Each tar entry starts with a 512-byte header, which the parser consumed before this call.
	bytesRead[0]+=512; //header size!
	FileIo t2 = new TarEntryWriter(localfn,FileIo.MODE_WRITE,fileSize, is2,
		bytesTotal, bytesRead, This_xx_FileSyncClient_0);
	// A partly written file is deleted before the error is rethrown, so a broken entry leaves no
	// truncated file behind.
	try {
		t2.process();
	} catch (Exception e) {
		if (FileIo.existsDirect(localfn)) {
			FileIo.delete(localfn);
		}
		throw e;
	}
	/*
	How many bytes do we have to read to get to the next 512 byte block?
	 */
	lastSucessFullyReadFile[0] = fileName;
	//special handling for broken TAR-Streams!
	int erg = ((int)fileSize)%512;
	// Tar data is padded to 512-byte blocks: fileSize 1000 leaves 488, so 24 bytes are added and
	// the entry counts 512+1000+24 = 1536 bytes.
	if (erg != 0) {
		bytesRead[0]+=(512-erg);
	}
	This_xx_FileSyncClient_0.progressReadData(bytesRead[0],bytesTotal[0]);
	
	}
	/// <summary>
	/// Writes exactly fileSize bytes of the current tar entry from is2 to the local file, without
	/// reading past the entry into the next header.
	/// </summary>
	public class TarEntryWriter : FileIo {
		private long fileSize;
		private DataInputStream is2;
		private long[] bytesTotal;
		private long[] bytesRead;
		private FileSyncClient This_xx_FileSyncClient_0;
		public TarEntryWriter(string p0, long fileSize, DataInputStream is2, long[] bytesTotal, long[] bytesRead, FileSyncClient This_xx_FileSyncClient_0):base(p0) {
			this.fileSize = fileSize;
			this.is2 = is2;
			this.bytesTotal = bytesTotal;
			this.bytesRead = bytesRead;
			this.This_xx_FileSyncClient_0 = This_xx_FileSyncClient_0;
		}
		public TarEntryWriter(string p0, int p1, long fileSize, DataInputStream is2, long[] bytesTotal, long[] bytesRead, FileSyncClient This_xx_FileSyncClient_0):base(p0, p1) {
			this.fileSize = fileSize;
			this.is2 = is2;
			this.bytesTotal = bytesTotal;
			this.bytesRead = bytesRead;
			this.This_xx_FileSyncClient_0 = This_xx_FileSyncClient_0;
		}
		public TarEntryWriter(string p0, int p1, int p2, long fileSize, DataInputStream is2, long[] bytesTotal, long[] bytesRead, FileSyncClient This_xx_FileSyncClient_0):base(p0, p1, p2) {
			this.fileSize = fileSize;
			this.is2 = is2;
			this.bytesTotal = bytesTotal;
			this.bytesRead = bytesRead;
			this.This_xx_FileSyncClient_0 = This_xx_FileSyncClient_0;
		}
		public TarEntryWriter(string p0, int p1, object p2, long fileSize, DataInputStream is2, long[] bytesTotal, long[] bytesRead, FileSyncClient This_xx_FileSyncClient_0):base(p0, p1, p2) {
			this.fileSize = fileSize;
			this.is2 = is2;
			this.bytesTotal = bytesTotal;
			this.bytesRead = bytesRead;
			this.This_xx_FileSyncClient_0 = This_xx_FileSyncClient_0;
		}
public override void process(InputStream istream, OutputStream ostream, Object context) {
			/*
			 * We may not use fileLen = is2.availableActual(),because
			 * availableActual() returns the bytes to the end of current TCP-Packet!
			 */
			int loop = 0;
			try {
			byte[] buffer = new byte[4096];
			long offset = 0;
			while (true) {
				// Reads at most 4096 bytes and never past fileSize; a short read only advances
				// offset, so 10000 bytes may arrive as 4096, 4096 and 1808.
				int len2 = (int)(fileSize-offset);
				if (len2 > buffer.Length) {
					len2 = buffer.Length;
				}
				if (len2 <= 0) {
					break;
				}
				int len = is2.read(buffer,0,len2);
				/*This may occour if we fetch the last file in a steam! or reach the end in TCP-Packet, but 
				 * the eof-packet is not yet arrived!*/
				if (len <= 0) {
					// If the stream ends before fileSize bytes arrived, this throws, and
					// processOneFile then deletes the partial file.
					System.SystemJava.out2.println("WARNING: We should not reach that point i guess.");
					throw new Exception("Datei unvollständig: "+offset+" von "+fileSize+" Bytes gelesen!");
				} else {
					bytesRead[0]+= len;
				}
				ostream.write(buffer, 0, len);
				offset+=len;
				loop++;
				// Progress is reported every tenth chunk; processOneFile reports again after the
				// padding.
				if (loop%10==0) {
					This_xx_FileSyncClient_0.progressReadData(bytesRead[0],bytesTotal[0]);
				}
			}
			} catch (Exception e) {
				ExceptionEx.printStackTrace(e);
				throw e;
			}
		}
	}

	/// <summary>
	/// Copies fileSize bytes from is2 the same way TarEntryWriter does, except that an early end of
	/// stream ends the loop and leaves a shorter file instead of throwing.
	/// </summary>
	public class FileIo__2 : FileIo {
		private long fileSize;
		private DataInputStream is2;
		private long[] bytesTotal;
		private long[] bytesRead;
		private FileSyncClient This_xx_FileSyncClient_0;
		public FileIo__2(string p0, long fileSize, DataInputStream is2, long[] bytesTotal, long[] bytesRead, FileSyncClient This_xx_FileSyncClient_0):base(p0) {
			this.fileSize = fileSize;
			this.is2 = is2;
			this.bytesTotal = bytesTotal;
			this.bytesRead = bytesRead;
			this.This_xx_FileSyncClient_0 = This_xx_FileSyncClient_0;
		}
		public FileIo__2(string p0, int p1, long fileSize, DataInputStream is2, long[] bytesTotal, long[] bytesRead, FileSyncClient This_xx_FileSyncClient_0):base(p0, p1) {
			this.fileSize = fileSize;
			this.is2 = is2;
			this.bytesTotal = bytesTotal;
			this.bytesRead = bytesRead;
			this.This_xx_FileSyncClient_0 = This_xx_FileSyncClient_0;
		}
		public FileIo__2(string p0, int p1, int p2, long fileSize, DataInputStream is2, long[] bytesTotal, long[] bytesRead, FileSyncClient This_xx_FileSyncClient_0):base(p0, p1, p2) {
			this.fileSize = fileSize;
			this.is2 = is2;
			this.bytesTotal = bytesTotal;
			this.bytesRead = bytesRead;
			this.This_xx_FileSyncClient_0 = This_xx_FileSyncClient_0;
		}
		public FileIo__2(string p0, int p1, object p2, long fileSize, DataInputStream is2, long[] bytesTotal, long[] bytesRead, FileSyncClient This_xx_FileSyncClient_0):base(p0, p1, p2) {
			this.fileSize = fileSize;
			this.is2 = is2;
			this.bytesTotal = bytesTotal;
			this.bytesRead = bytesRead;
			this.This_xx_FileSyncClient_0 = This_xx_FileSyncClient_0;
		}
		public override void process(InputStream istream, OutputStream ostream, Object context) {
			int chunks = 0;
			try {
				byte[] data = new byte[4096];
				long written = 0;
				while (true) {
					int wanted = (int)(fileSize-written);
					if (wanted > data.Length) {
						wanted = data.Length;
					}
					if (wanted <= 0) {
						break;
					}
					int got = is2.read(data,0,wanted);
					if (got <= 0) {
						System.SystemJava.out2.println("WARNING: We should not reach that point i guess.");
						break;
					}
					bytesRead[0]+= got;
					ostream.write(data, 0, got);
					written+=got;
					chunks++;
					if (chunks%10==0) {
						This_xx_FileSyncClient_0.progressReadData(bytesRead[0],bytesTotal[0]);
					}
				}
			} catch (Exception e) {
				ExceptionEx.printStackTrace(e);
				throw e;
			}
		}
	}
}

	/// <summary>
	/// Streams an HTTP response into the local file and, once the file is written, copies the
	/// entry's modification time onto it.
	/// </summary>
	public class DownloadWriter : FileIo {
		private HttpConnectionHelper tl;
		private FileList.FileListEntry entry;
		public DownloadWriter(string p0, HttpConnectionHelper tl,FileList.FileListEntry entry):base(p0) {
			this.tl = tl;
			this.entry = entry;
		}
		public DownloadWriter(string p0, int p1, HttpConnectionHelper tl,FileList.FileListEntry entry):base(p0, p1) {
			this.tl = tl;
			this.entry = entry;
		}
		public DownloadWriter(string p0, int p1, int p2, HttpConnectionHelper tl,FileList.FileListEntry entry):base(p0, p1, p2) {
			this.tl = tl;
			this.entry = entry;
		}
		public DownloadWriter(string p0, int p1, object p2, HttpConnectionHelper tl,FileList.FileListEntry entry):base(p0, p1, p2) {
			this.tl = tl;
			this.entry = entry;
		}
		/// <summary>
		/// storeData copies the response body into the file's output stream.
		/// </summary>
		public override void process(InputStream istream, OutputStream ostream, Object context) {
			tl.storeData("", ostream);
		}
		/// <summary>
		/// Runs before the file connection closes; a null entry or a time of 0 or less leaves the
		/// file system's own time in place.
		/// </summary>
		public override void beforeCloseConnection(FileConnection fc) {
			if (entry != null && (entry.mLastModified > 0)) {
				fc.setLastModified(entry.mLastModified);
			}
		}
	}

	/// <summary>
	/// Same behaviour as DownloadWriter: the response goes into the file and the entry's positive
	/// modification time is applied before closing.
	/// </summary>
	public class FileIo__4 : FileIo {
		private HttpConnectionHelper tl;
		private FileList.FileListEntry entry;
		public FileIo__4(string p0, HttpConnectionHelper tl,FileList.FileListEntry entry):base(p0) {
			this.tl = tl;
			this.entry = entry;
		}
		public FileIo__4(string p0, int p1, HttpConnectionHelper tl,FileList.FileListEntry entry):base(p0, p1) {
			this.tl = tl;
			this.entry = entry;
		}
		public FileIo__4(string p0, int p1, int p2, HttpConnectionHelper tl,FileList.FileListEntry entry):base(p0, p1, p2) {
			this.tl = tl;
			this.entry = entry;
		}
		public FileIo__4(string p0, int p1, object p2, HttpConnectionHelper tl,FileList.FileListEntry entry):base(p0, p1, p2) {
			this.tl = tl;
			this.entry = entry;
		}
		public override void process(InputStream istream, OutputStream ostream, Object context) {
			tl.storeData("", ostream);
		}
		public override void beforeCloseConnection(FileConnection fc) {
			if (entry != null && (entry.mLastModified > 0)) {
				fc.setLastModified(entry.mLastModified);
			}
		}
	}

	/// <summary>
	/// Uploads the local file's contents as the request body and keeps the server's reply text in
	/// result[0].
	/// </summary>
	public class UploadReader : FileIo {
		private string[] result;
		private HttpConnectionHelper tl;
		public UploadReader(string p0, string[] result, HttpConnectionHelper tl):base(p0) {
			this.result = result;
			this.tl = tl;
		}
		public UploadReader(string p0, int p1, string[] result, HttpConnectionHelper tl):base(p0, p1) {
			this.result = result;
			this.tl = tl;
		}
		public UploadReader(string p0, int p1, int p2, string[] result, HttpConnectionHelper tl):base(p0, p1, p2) {
			this.result = result;
			this.tl = tl;
		}
		public UploadReader(string p0, int p1, object p2, string[] result, HttpConnectionHelper tl):base(p0, p1, p2) {
			this.result = result;
			this.tl = tl;
		}
	public override void process(InputStream istream, OutputStream ostream, Object context) {
			// The file size is cast to int for the request length.
			result[0] = tl.sendData(istream, (int)getFileSize());
		}
	}

	/// <summary>
	/// Same behaviour as UploadReader: sends the file as the body and stores the reply in
	/// result[0].
	/// </summary>
	public class FileIo__6 : FileIo {
		private string[] result;
		private HttpConnectionHelper tl;
		public FileIo__6(string p0, string[] result, HttpConnectionHelper tl):base(p0) {
			this.result = result;
			this.tl = tl;
		}
		public FileIo__6(string p0, int p1, string[] result, HttpConnectionHelper tl):base(p0, p1) {
			this.result = result;
			this.tl = tl;
		}
		public FileIo__6(string p0, int p1, int p2, string[] result, HttpConnectionHelper tl):base(p0, p1, p2) {
			this.result = result;
			this.tl = tl;
		}
		public FileIo__6(string p0, int p1, object p2, string[] result, HttpConnectionHelper tl):base(p0, p1, p2) {
			this.result = result;
			this.tl = tl;
		}
	public override void process(InputStream istream, OutputStream ostream, Object context) {
			result[0] = tl.sendData(istream, (int)getFileSize());
		}
	}
}
}
