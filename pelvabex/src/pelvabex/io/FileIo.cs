/*
 * Provides file access in two layers. An abstract per-file worker has a no-argument process() that
 * opens a connection or resource for the chosen mode and prepares the input or output stream. It
 * then hands those streams to the subclass's three-argument process, and afterwards closes
 * everything, deletes or renames the file as the mode requires and records the file as existing or
 * missing. Static helpers cover existence checks with a two-generation name cache on Android,
 * recursive delete and copy with progress callbacks, path string handling, and small nested
 * subclasses that read or write a whole file. The caches, mCount and mBuffer are static, so every
 * caller shares them.
 */
using valderen.resource;
using pelvabex.util;
using StringEx = System.StringEx;
using javax.microedition.io;
using javax.microedition.io.file;
using shared.valderen.io;
using shared.valderen.microedition.io;
using shared.valderen.util;
using shared.valderen.lang;
namespace pelvabex.io {
	/// <summary>
	/// Each instance handles one file name and one mode. run() lets it be executed as a Runnable;
	/// there, errors are logged instead of propagated.
	/// </summary>
	public abstract class FileIo : java.lang.ObjectJava, CallbackRunnable, java.lang.Runnable {
		/// <summary>
		/// Thrown by copyStreamContent when its callback reports cancellation; the message comes
		/// from the string table.
		/// </summary>
		public class InterruptedByProgressHandlerException : System.Exception {
			public InterruptedByProgressHandlerException() : base(shared.valderen.langjava.StringTable.mCanceledByUser){
			}
		}

		/// <summary>
		/// Delete and copy call beginProgress first, then updateProgress during the work, and
		/// endProgress in a finally block. isCanceled is polled between entries and, when copying,
		/// between read chunks.
		/// </summary>
		public interface IProgressListener {
			void beginProgress(System.String title, System.String text);
			void endProgress();
			void updateProgress(System.String text);
			bool isCanceled();
		}

		/// <summary>
		/// Called once by the no-argument process(). istream is set for MODE_READ and
		/// MODE_READ_DELETE; it is null when FLAG_NO_ERROR_IF_NOT_EXISTS applies and the file is
		/// missing. ostream is set for the write modes when a FileConnection was opened. The caller
		/// closes both streams afterwards, so implementations must not keep them.
		/// </summary>
		public abstract void process(java.io.InputStream istream, java.io.OutputStream ostream, System.Object context);

		/**
		 * globale Initialisierung
		 */

		public FileIo(System.String file_name) : this(file_name, MODE_READ) {
		}

		public FileIo(System.String file_name, int mode) : this(file_name, mode, null) {
		}

		/// <summary>
		/// Context stays null here; the flags are stored only after the chained constructor has run
		/// initMembers.
		/// </summary>
		public FileIo(System.String file_name, int mode, int flags) : this(file_name, mode, null) {
			this.mOperationFlags = flags;
		}

		/// <summary>
		/// initMembers turns pk reading on; a caller can clear mPkReadAllowed before calling
		/// process().
		/// </summary>
		public FileIo(System.String file_name, int mode, System.Object context) {
			initMembers();
			mFilename = file_name;
			mMode = mode;
			mContext = context;
		}

		/// <summary>
		/// Returns this so it can be chained. process() then opens mFilename plus TEMP_EXT and
		/// renames it to the real name only after a fully successful run.
		/// </summary>
		public virtual FileIo enableWriteToTempFileAndRenameWhenFinished() {
			mWriteToTempAndRenameWhenFinished = true;
			return this;
		}

		/// <summary>
		/// Unlike a direct call to process(), any exception here is only logged together with the
		/// file name.
		/// </summary>
		public virtual void  run() {
			try {
				process();
			} catch (System.Exception e) {
				Log.logErrorNoUi("FILE_IO Error " + e + " " + mFilename);
			}
		}

		public virtual void  finish() {
			/* nothing to do at the moment */
		}

		/// <summary>
		/// Called by process() with the file's connection after the streams are closed, just
		/// before the connection is closed (e.g. to set the file's time).
		/// </summary>
		public virtual void beforeCloseConnection(FileConnection fc) {
		}

		/// <summary>
		/// Null before process() has opened a connection, for resource and pk reads which never
		/// open one, and for non-file connections such as HTTP.
		/// </summary>
		public virtual FileConnection getFileConnection() {
			if (mConnection is FileConnection) {
				return (FileConnection) mConnection;
			} else {
				return null;
			}
		}

		/// <summary>
		/// Returns 0 when there is no FileConnection, so an empty file and a resource read look the
		/// same.
		/// </summary>
		public virtual long getFileSize() {
			FileConnection fc = getFileConnection();
			if (fc == null) {
				return 0;
			} else {
				return fc.fileSize();
			}
		}

		public static bool supportsLastModifiedTime() {
			return true;
		}

		/// <summary>
		/// Has an effect only while a connection is open and it implements IFileConnectionEx;
		/// otherwise the call does nothing.
		/// </summary>
		public virtual void setLastModified(long timeStamp) {
			if (mConnection != null) {
				System.Object connection = mConnection;
				if (connection is IFileConnectionEx) {
					((IFileConnectionEx) connection).setLastModified(timeStamp);
				}
			}
		}

		/// <summary>
		/// Without a connection, the stream comes from the pk store (when pck is set and pk reads
		/// are allowed) or from the resources; pck matters only in that case. With a connection,
		/// the file must exist, unless FLAG_NO_ERROR_IF_NOT_EXISTS turns a missing file into a null
		/// return.
		/// </summary>
		public virtual java.io.InputStream processRead(bool pck) {
			java.io.InputStream istream = null;
			if (mConnection == null) {
				if (pck && mPkReadAllowed) {
					// The FileDB result is treated as a FileInputStream; an empty one counts as a
					// missing file.
					istream = FileDB.getFile(mFilename, (FileInputStream) null, 10);
					if (istream == null || ((FileInputStream) istream).isEmpty()) {
						throw new java.io.IOException("File not found \"" + mFilename + "\"!");
					}
				} else {
					istream = ResourceHelper.getResourceAsStream(mFilename);
				}
				if (istream == null) {
					throw new java.lang.IllegalArgumentException(StringHelper.replaceVariables(shared.valderen.langjava.StringTable.mError_0021 + " (istream == null)", new System.String[] {mFilename}));
				}
			} else {
				// On Android this existence check can be answered from the name cache instead of
				// the file system.
				if (!exists(mFilename, mConnection)) {
					if ((mOperationFlags & FLAG_NO_ERROR_IF_NOT_EXISTS) != 0) {
						return null;
					} else {
						throw new java.lang.IllegalArgumentException(StringHelper.replaceVariables(shared.valderen.langjava.StringTable.mError_0021 + " (!exists)", new System.String[] {mFilename}));
					}
				} else {
					// Non-file connections, for example HTTP, are read through the generic
					// InputConnection.
					if (mConnection is FileConnection) {
						istream = ((FileConnection) mConnection).openInputStream();
					} else {
						istream = ((InputConnection)mConnection).openInputStream();
					}
				}
			}
			return istream;
		}

		/// <summary>
		/// On success the caller owns the returned container and must close it, which releases both
		/// the stream and the connection. On failure the partly filled container is closed here and
		/// the exception rethrown.
		/// </summary>
		public static InputStreamContainer getFile(System.String file) {
			InputStreamContainerImpl isc = new InputStreamContainerImpl();
			try {
				FileConnection fc = (FileConnection) javax.microedition.io.Connector.open(file, MODE_WRITE);
				isc.mConnection = fc;
				isc.mInputStream = fc.openInputStream();
				return isc;
			} catch (System.Exception e) {
				isc.close();
				throw e;
			}
		}

		/// <summary>
		/// Sequence: decide the source, open the connection, create or open streams per mode, run
		/// the subclass's process, then clean up in nested finally blocks. Cleanup closes the
		/// streams, handles delete or rename, calls beforeCloseConnection, closes the connection
		/// and updates the exists cache.
		/// </summary>
		public virtual void  process() {
		  java.io.InputStream istream = null;
			java.io.OutputStream ostream = null;
			FileConnection fc = null;
			bool completed = false;
			
			try {
				// A name counts as pk when ".pk" appears anywhere in it and it has no "res:"
				// prefix. For example, "maps/a.pk/x" is a pk name, while "res:/a.pk" is a
				// resource.
				bool res = StringEx.startsWith(mFilename, "res:");
				bool pk = mPkReadAllowed && !res && StringEx.indexOf(mFilename, ".pk") != -1; 
				
				// Write modes always open a connection. Reads open one only for plain file names,
				// so reading "res:/a.png" leaves mConnection unset and processRead loads the
				// resource.
				if (mMode == MODE_WRITE || (!res && !pk)) {
					System.String filename = mWriteToTempAndRenameWhenFinished ? mFilename + TEMP_EXT : mFilename;
					// The low byte of the mode is the Connector access mode: 515 & 0xFF = 3, 259 &
					// 0xFF = 3, 1027 & 0xFF = 3, and 1 stays 1. All write variants therefore open
					// read-write and are told apart only in the switch below.
					mConnection = javax.microedition.io.Connector.open(filename, mMode & 0xFF);
				}

				// Null for resource and pk reads, so the write cases below create no output stream
				// in that situation.
				fc = getFileConnection();

				switch (mMode) {
					case MODE_READ:
						istream = processRead(pk);
						break;
					case MODE_WRITE:
						if (fc != null) {
							// An existing file is deleted so the new content starts from an empty
							// file. A failed delete is only printed, and create() is still
							// attempted.
							if (exists(mFilename, fc)) {
								try {
									fc.delete();
								} catch (System.Exception e) {
									System.SystemJava.out2.println("Delete failed? " + e);
								}
							}
							fc.create();
							ostream = fc.openOutputStream();
						}
						break;
					// When the file already exists, the subclass's process is skipped, but the
					// finally blocks below still run.
					case MODE_WRITE_IF_NOT_EXISTS:
						if (fc != null) {
							if (!exists(mFilename, fc)) {
								fc.create();
								ostream = fc.openOutputStream();
							} else {
								fc.close();
								return;
							}
						}
						break;
					// If the file exists, the output stream starts at its current size, so new
					// bytes go after the old content.
					case MODE_APPEND:
						if (fc != null) {
							if (!exists(mFilename, fc)) {
								fc.create();
								ostream = fc.openOutputStream();
							} else {
								ostream = fc.openOutputStream(fc.fileSize());
							}
						}
						break;
					// Read exactly like MODE_READ; the file itself is removed in the finally block
					// below.
					case MODE_READ_DELETE:
						istream = processRead(pk);
						break;
				}


				// completed becomes true only if the subclass returns normally; it controls the
				// temp-file rename.
				process(istream, ostream, mContext);
				completed = true;
			} catch (System.Exception e) {
				// Printed and rethrown; the finally blocks still close everything.
				System.ExceptionEx.printStackTrace(e);
				throw e;
			} finally {
				// The input stream is closed before the output stream is flushed. A failure in
				// either step clears completed, so a temp file is not renamed.
				try {
					if (istream != null) {
						istream.close();
					}
					if (ostream != null) {
						ostream.flush();
						ostream.close();
					}
				} catch (System.Exception e) {
					completed = false;
					throw e;
				} finally {
					// Runs even when process or closing the streams failed, so a read-delete file
					// is deleted even after an error; a temp file is renamed only after success.
					if (fc != null) {
						if (mMode == MODE_READ_DELETE) {
							fc.delete();
						}
						if (mWriteToTempAndRenameWhenFinished && completed) {
							fc.rename(mFilename);
						}
						beforeCloseConnection(fc);
						fc.close();
						// The cache key is lower-cased. The file is recorded as missing after
						// MODE_READ_DELETE, or after a read whose stream came back null (the
						// no-error flag on a missing file). Every other mode records it as
						// existing. Nothing is recorded when no FileConnection was used.
						setExists(StringEx.toLowerCase(mFilename), mMode != MODE_READ_DELETE && (mMode != MODE_READ || istream != null));
					}
				}
			}
		}

		/**
		 * Procedure : searchMatch
		 * In          : file containing a mathing string, e.g. files/gps.db searches directories for matching string e.g, File Path1/gps.db
		 * Out        : return the match or null
		 */
		public static System.String searchMatch(System.String filename) {
			//get all files in current directory.
			FileConnection fc = null;
			try {
				System.String path = filename;
				System.String name = filename;
				int index = StringEx.lastIndexOf(filename, '/');
				if (index != -1) {
					path = StringEx.substring(filename, 0, index);
					name = StringEx.substring(filename, index + 1);
				}
				fc = (FileConnection) javax.microedition.io.Connector.open(path);
				if (fc.isDirectory()) {
					java.util.Enumeration<object> enumeration = fc.list("*", true);
					while (enumeration.hasMoreElements()) {
						System.String tmp = enumeration.nextElement().ToString();
						if (StringEx.contains(tmp, name)) {
							return StringHelper.ensureSlashAtTheEnd(path) + tmp;
						}
					}
				}
			} catch (System.Exception) {
			} finally {
				if (fc != null) {
					try {
						fc.close();
					} catch (System.Exception) {
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The null check exists only in this overload; the two-argument form lower-cases the name
		/// straight away.
		/// </summary>
		public static bool exists(System.String filename) {
			if (filename == null) return false;
			return exists(filename, null);
		}

		/// <summary>
		/// Off Android this delegates to existsDirect with no caching. On Android the answer is
		/// cached by lower-cased name. A passed connection is reused and left open, while one
		/// opened here is closed. A failed query counts as false and is cached like any other
		/// answer.
		/// </summary>
		public static bool exists(System.String filename, Connection connection) {
			if (!valderen.platform.Platform.Instance.isAndroid()) {
				return existsDirect(filename, connection);
			}
			if ((connection is HttpConnection)) { // If filename is HTTP we do not check if it exists, since that will block some seconds until html is
				return true;							  // returned.
			}

			//NOTE: Sometimes exists() is really slow.
			// So use file name cache.
			FileConnection tempFc = null;
			if ((connection is FileConnection)) tempFc = (FileConnection)connection;
			bool ret = false;
			System.String key = StringEx.toLowerCase(filename);
			// Looks in the newer generation first, then in the older one; a hit from either skips
			// the file system.
			System.Object exists = mFileNameCache1.get(key);
			if (exists == null) {
				exists = mFileNameCache2.get(key);
			}
			if (exists == null) {
				bool createdConnection = tempFc == null;
				try {
					if (createdConnection) {
						tempFc = (FileConnection)javax.microedition.io.Connector.open(filename);
					}
					ret = tempFc.exists();
				} catch (System.Exception) {
				} finally {
					if (tempFc != null) {
						if (createdConnection) {
							try {
								tempFc.close();
							} catch (System.Exception) {
							}
						}
					}
				}
				
				// remember result;
				setExists(key, ret);
			} else {
				ret = System.BoolEx.booleanValue((System.Boolean) exists);
			}
			return ret;
		}

		/// <summary>
		/// Returns 0 for a missing file, an empty file or any error; the three cases cannot be told
		/// apart.
		/// </summary>
		public static long getFileSize(System.String filename) {
			FileConnection fc = null;
			try {
				fc = (FileConnection) javax.microedition.io.Connector.open(filename);
				if (fc.exists()) return fc.fileSize();
			} catch (System.Exception) {
			} finally {
				if (fc != null) {
					try {
						fc.close();
					} catch (System.Exception) {
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// True when listing the path yields at least one entry. Any exception, for example from a
		/// path that cannot be opened, gives false.
		/// </summary>
		public static bool hasFiles(System.String filename) {
			FileConnection fc = null;
			try {
				fc = (FileConnection) javax.microedition.io.Connector.open(filename);
				java.util.Enumeration<object> enu = fc.list();
				return enu.hasMoreElements();
			} catch (System.Exception) {
			} finally {
				if (fc != null) {
					try {
						fc.close();
					} catch (System.Exception) {
					}
				}
			}
			return false;
		}

		public static bool existsDirect(System.String filename) {
			return existsDirect(filename, null);
		}

		/// <summary>
		/// Same rules as exists(), but always asks the file system and neither reads nor writes the
		/// cache.
		/// </summary>
		public static bool existsDirect(System.String filename, Connection connection) {
			bool ret = false;
			if ((connection is HttpConnection)) { // If filename is HTTP we do not check if it exists, since that will block some seconds until html is
				return true;									// returned.
			}
			FileConnection tempFc = null;
			if ((connection is FileConnection)) tempFc = (FileConnection)connection;
			bool createdConnection = tempFc == null;
			try {
				if (createdConnection) {
					tempFc = (FileConnection)javax.microedition.io.Connector.open(filename);
				}
				ret = tempFc.exists();
			} catch (System.Exception) {
			} finally {
				if (tempFc != null) {
					if (createdConnection) {
						try {
							tempFc.close();
						} catch (System.Exception) {
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Removes the name from both generations, so the next exists() call queries the file
		/// system again.
		/// </summary>
		public static void removeExists(System.String filename) {
			System.String key = StringEx.toLowerCase(filename);
			mFileNameCache1.remove(key);
			mFileNameCache2.remove(key);
		}

		/// <summary>
		/// Keys must already be lower-cased; the callers here pass lower-cased names. The first 300
		/// stores go into cache 1 and the next 300 into cache 2. On the 601st store, cache 2
		/// becomes cache 1, a fresh cache 2 is created, and the counter restarts at 0. Another 300
		/// stores then go into that cache 1 before cache 2 fills. Repeated keys still advance the
		/// counter.
		/// </summary>
		public static void setExists(System.String filename, bool exists) {
			if (mCacheCount < 300) {
				mCacheCount++;
				if (exists) {
					mFileNameCache1.put(filename, true);
				} else {
					mFileNameCache1.put(filename, false);
				}
			} else if (mCacheCount < 600) {
				mCacheCount++;
				if (exists) {
					mFileNameCache2.put(filename, true);
				} else {
					mFileNameCache2.put(filename, false);
				}
			} else {
				mCacheCount = 0;
				mFileNameCache1 = mFileNameCache2;
				mFileNameCache2 = new java.util.Hashtable(301);
				if (exists) {
					mFileNameCache1.put(filename, true);
				} else {
					mFileNameCache1.put(filename, false);
				}
			}
		}

		/// <summary>
		/// Checks existence through the cache, then deletes. Every exception, including a failure
		/// in the middle of a directory tree, is swallowed.
		/// </summary>
		public static void deleteNoError(System.String filename) {
			try {
				if (exists(filename)) {
					delete(filename);
				}
			} catch (System.Exception) {
			}
		}

		public static void delete(System.String filename) {
			delete(filename, null);
		}

		/// <summary>
		/// Empties both generations but leaves mCacheCount unchanged; the array delete resets the
		/// counter itself.
		/// </summary>
		public static void deleteCache() {
			mFileNameCache1.clear();
			mFileNameCache2.clear();
		}

		public static void dir2Vector(System.String path, VectorNS<string> result, System.String filter) {
			dir2Vector(path, result, filter, null);
		}
		/// <summary>
		/// Appends to result without clearing it, and prefixes each entry with path plus a slash.
		/// An entry is kept when filter is null or contains '*', or when the full path contains
		/// filter as plain text; it is then dropped if it contains exclude. Example: with filter
		/// ".gpx", "/d/a.gpx" passes and "/d/a.txt" does not.
		/// </summary>
		public static void dir2Vector(System.String path, VectorNS<string> result, System.String filter, System.String exclude) {
			FileConnection tempFc = (FileConnection) javax.microedition.io.Connector.open(path);
			try {
				if (tempFc.exists()) {
					java.util.Enumeration<object> enu = tempFc.list(filter, true);
					if (enu != null) {
						while (enu.hasMoreElements()) {
							System.String fname = StringHelper.ensureSlashAtTheEnd(path) + (System.String) enu.nextElement();
							bool filterOk = filter == null || StringEx.indexOf(filter, '*') != -1 || StringEx.indexOf(fname, filter) != -1;
							if (filterOk) {
									if (exclude != null) {
										if (StringEx.indexOf(fname, exclude) == -1) {
											result.addElement(fname);
										}
									} else {
									result.addElement(fname);
								}
							}
						}
					}
				}
			} finally {
				tempFc.close();
			}
		}

		/// <summary>
		/// Resets the shared counter and the whole exists cache before deleting. Null names and
		/// names of one character or fewer are skipped. Each name is deleted with existsCheck on,
		/// so a missing file throws WmException and stops the rest. endProgress runs in every case.
		/// </summary>
		public static void delete(System.String[] filenames, IProgressListener progressListener) {
			try {
				if (filenames == null || filenames.Length == 0) {
					return;
				}
				if (progressListener != null) {
					progressListener.beginProgress("Dateien", "Dateien löschen");
					// Damit der Fortschrittsbalken angezeigt wird
					System.Threading.Thread.Sleep(500);
				}
				mCount = 0;
				mCacheCount = 0;
				deleteCache();
				for (int i = 0; i < filenames.Length; i++) {
					if (filenames[i] != null && StringEx.Length(filenames[i]) > 1) {
						delete(filenames[i], true, progressListener);
					}
				}
			} catch (System.Exception e) {
				throw e;
			} finally {
				if (progressListener != null) {
					progressListener.endProgress();
				}
			}
		}

		public static void delete(System.String filename, IProgressListener progressListener) {
			delete(new System.String[] { filename }, progressListener);
		}
        
        public static void createDirectoryRecursive(System.String dir)
        {
        	if (dir == null || StringEx.indexOf(dir, ':') == -1) {
				return;
			}
			if (exists(StringHelper.ensureSlashAtTheEnd(dir))) {
				return;
			}
			System.String aCurrentDir = getDirectoryFromPath(dir);
			createDirectoryRecursive(aCurrentDir);
			createDirectory(StringHelper.ensureSlashAtTheEnd(dir));
        }
	    
		/// <summary>
		/// Children are removed before the directory itself. Each child URL is the directory URL
		/// plus the listed name, hidden entries included, and children are deleted with existsCheck
		/// off. After a cancel, entries already deleted stay deleted and this entry is kept. Every
		/// 10th deletion reports the running count. The exists cache is not touched here; the array
		/// overload clears it beforehand.
		/// </summary>
		public static void delete(System.String filename, bool existsCheck, IProgressListener progressListener) {
			FileConnection fc = (FileConnection) javax.microedition.io.Connector.open(filename, MODE_WRITE);
			try {
				if (existsCheck && !fc.exists()) {
					throw new WmException(shared.valderen.langjava.StringTable.mError_0049, filename);
				} else {
					if (fc.isDirectory()) {
						java.util.Enumeration<object> enu = fc.list("*", true);
						while (enu.hasMoreElements()) {
							System.String euFile = enu.nextElement().ToString();
							System.String euFilename = fc.getURL() + euFile;
							delete(euFilename, false, progressListener);
						}
					}
					if (progressListener != null && progressListener.isCanceled()) {
						return;
					}
					fc.delete();
					mCount++;
					if (mCount % 10 == 0) {
						if (progressListener != null) {
							progressListener.updateProgress(" gelöscht:" + mCount);
						}
					}
				}
			} catch (System.Exception e) {
				throw e;
			} finally {
				if (fc != null) {
					fc.close();
				}
			}
		}

		public static void copyDirectory(System.String src, System.String dest, System.String excluded, IProgressListener progressListener) {
			try {
				if (src == null || StringEx.Length(src) == 0 || dest == null || StringEx.Length(dest) == 0) {
					return;
				}
				if (progressListener != null) {
					progressListener.beginProgress("Dateien", "Dateien kopieren");
				}
				StringTokenizer st = new StringTokenizer(dest, "/");
				System.String dir = "";
				while (st.hasMoreTokens()) {
					dir += st.nextToken() + "/";
					if (!StringEx.endsWith(dir, ":/")) {
						FileConnection fc = (FileConnection) javax.microedition.io.Connector.open(dir, MODE_WRITE);
						if (!fc.exists()) {
							fc.mkdir();
						}
						fc.close();
					} else {
						dir += "//";
					}
				}
				mCount = 0;
				// The recursive overload reads into this shared static buffer. It exists only for
				// the duration of this call and is set to null in the finally block.
				mBuffer = new byte[4096];
				// Both top-level connections are handed to the recursive overload, which closes
				// them only when they are files.
				copyDirectory((FileConnection) javax.microedition.io.Connector.open(src, MODE_READ), (FileConnection) javax.microedition.io.Connector.open(dest, MODE_WRITE), excluded, progressListener);
			} catch (java.io.IOException ioe) {
				throw ioe;
			} finally {
				mBuffer = null;
				if (progressListener != null) {
					progressListener.endProgress();
				}
			}
		}

		/// <summary>
		/// Copies one file or a directory tree. Child names are lower-cased for the destination (the
		/// source is opened under its own name), and names starting with excluded are skipped.
		/// Source and destination connections of files are closed here; directory connections are
		/// not.
		/// </summary>
		public static void copyDirectory(FileConnection src, FileConnection dest, System.String excluded, IProgressListener progressListener) {
			// Cancellation is checked once per entry, before anything is read or created.
			if (progressListener != null && progressListener.isCanceled()) {
				return;
			}
			if (!src.exists()) {
				throw new java.io.IOException("copyFiles: Can not find source: " + src.getPath() + ".");
			} else if (!src.canRead()) {
				throw new java.io.IOException("copyFiles: No right to source: " + src.getPath() + ".");
			}
			if (src.isDirectory()) {
				if (!dest.exists()) {
					dest.mkdir();
				}
				java.util.Enumeration<object> enu = src.list("*", true);
				while (enu.hasMoreElements()) {
					System.String name = enu.nextElement().ToString();
					// Destination names are lower-cased and excluded is matched against that
					// lower-cased name, so an excluded prefix containing capitals never matches.
					System.String filename = StringEx.toLowerCase(name);
					if (excluded == null || !StringEx.startsWith(filename, excluded)) {
						FileConnection fc_dest = (FileConnection) javax.microedition.io.Connector.open(dest.getURL() + filename, MODE_WRITE);
						FileConnection fc_src = (FileConnection) javax.microedition.io.Connector.open(src.getURL() + name, MODE_READ);
						copyDirectory(fc_src, fc_dest, excluded, progressListener);
					}
				}
			} else {
				java.io.InputStream istream = null;
				java.io.OutputStream ostream = null;
				try {
					if (dest.exists()) {
						dest.delete();
					}
					dest.create();
					istream = src.openInputStream();
					ostream = dest.openOutputStream();
					int aCount;
					long srcFileSize = src.fileSize();
					// Progress inside a single file is shown only for files of at least 1,000,000
					// bytes, and onePercent is actually a tenth of the size. Example: for
					// 2,000,000 bytes the step is 200,000. After the first 4096-byte chunk "(0%)"
					// is reported, and "(10%)" follows once more than 200,000 bytes have been
					// copied.
					bool displayProgress = srcFileSize >= 1000000;
					long aTotalCopied = 0;
					long onePercent = srcFileSize / 10;
					int display = 0;
					while ((aCount = istream.read(mBuffer)) >= 0) {
						if (progressListener != null && progressListener.isCanceled()) {
							// Interrupt copying. Note no exception is thrown, so the dest file will
							// probably be missing!!!!
							break;
						}
						if (aCount > 0) {
							ostream.write(mBuffer, 0, aCount);
						}
						if (displayProgress) {
							if (aTotalCopied > (onePercent * display)) {
								if (progressListener != null) {
									progressListener.updateProgress(" kopiert:" + mCount + "(" + display*10 + "%)");
								}
								display++;
							}
							aTotalCopied += aCount;
						}
					}
					// mCount counts copied files; every 10th one is reported. A cancelled file
					// still counts.
					mCount++;
					if (progressListener != null && mCount % 10 == 0) {
						progressListener.updateProgress(" kopiert:" + mCount);
					}
				} catch (java.io.IOException) {
					// The message names both the source and the destination URL.
					java.io.IOException ioe2 = new java.io.IOException("copyFiles: Unable to copy file: " + src.getURL() + " to " + dest.getURL());
					throw ioe2;
				} finally {
					// Close failures are ignored, so the original exception, if there was one, is
					// the one that propagates.
					if (ostream != null) {
						try {
							ostream.flush();
							ostream.close();
						} catch (System.Exception) {
						}
					}
					if (istream != null) {
						try {
							istream.close();
						} catch (System.Exception) {
						}
					}

					if (dest != null) {
						try {
							dest.close();
						} catch (System.Exception) {
						}
					}
					if (src != null) {
						try {
							src.close();
						} catch (System.Exception) {
						}
					}
				}
			}
		}

		/// <summary>
		/// A single trailing slash is removed first, so "/a/b/c/" gives "c". A path without a slash
		/// is returned whole.
		/// </summary>
		public static System.String getFileFromPath(System.String path) {
			// Remove "/" at end if existing.
			if (StringEx.endsWith(path, "/")) {
				path = StringEx.substring(path, 0, StringEx.Length(path) - 1);
			}
			int i = StringEx.lastIndexOf(path, '/');
			if (i < 0) {
				return path;
			} else {
				return StringEx.substring(path, i + 1);
			}
		}

		/// <summary>
		/// Cuts at the last dot, so "a/b.tar.gz" becomes "a/b.tar". Null and names without a dot
		/// come back unchanged.
		/// </summary>
		public static System.String removeExt(System.String fileName) {
			if (fileName == null) {
				return fileName;
			}
			int i = StringEx.lastIndexOf(fileName, '.');
			if (i >= 0) {
				return StringEx.substring(fileName, 0, i);
			}
			return fileName;
		}
		/// <summary>
		/// return .ext
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static System.String getExt(System.String fileName) {
			// Null stays null, a name without a dot gives "", and "b.tar.gz" gives ".gz".
			if (fileName == null) {
				return fileName;
			}
			int i = StringEx.lastIndexOf(fileName, '.');
			if (i >= 0) {
				return StringEx.substring(fileName, i);
			}
			return "";
		}

		public static System.String getFileFromPathNoExt(System.String path) {
			return removeExt(getFileFromPath(path));
		}

		/// <summary>
		/// The folder that holds a file or folder: "/a/b/c" and "/a/b/c/" both give "/a/b".
		/// </summary>
		public static System.String getParentDirectory(System.String path) {
			if (StringEx.endsWith(path, "/")) {
				path = StringEx.substring(path, 0, StringEx.Length(path) - 1);
			}
			return getDirectoryFromPath(path);
		}

		/// <summary>
		/// No trailing-slash handling here, so "/a/b/" gives "/a/b", and getParentDirectory exists
		/// for that case.
		/// </summary>
		public static System.String getDirectoryFromPath(System.String path) {
			// Remove directory name from given path.
			// e.g. from "/MyDir/MySubDir/Test" create "/MyDir/MySubDir"
			int i = StringEx.lastIndexOf(path, '/');
			if (i < 0) {
				return "";
			} else {
				return StringEx.substring(path, 0, i);
			}
		}

		/**
		 * @return true if "filename" directory did not exist and was created, false otherwise.
		 * */
		public static bool createDirectory(System.String filename) {
			// A cache hit, or an existing directory found through the new connection, returns
			// false. mkdir creates only this one level. Any exception returns false. On success
			// the name is cached as existing.
			if (exists(filename)) return false;

			FileConnection fc = null;
			try {
				fc = (FileConnection) javax.microedition.io.Connector.open(filename, MODE_WRITE);
				if (exists(filename, fc) && fc.isDirectory()) {
					return false;
				} else {
					fc.mkdir();
					setExists(StringEx.toLowerCase(filename), true);
				}
			} catch (System.Exception) {
				return false;
			} finally {
				if (fc != null) {
					try {
						fc.close();
					} catch (System.Exception) {
					}
				}
			}
			return true;
		}

		/// <summary>
		/// One leading slash is stripped from file and exactly one separator is put between the
		/// parts. Example: "dir/" with "/x" gives "dir/x", and "dir" with "x" gives "dir/x".
		/// </summary>
		public static System.String combinePath(System.String path, System.String file) {
            if (StringEx.startsWith(file, "/"))
            {
                file = StringEx.substring(file, 1);
            }
            if (StringEx.endsWith(path, "/"))
            {
                return path + file;
            }
            else
            {
                return path + "/" + file;
            }
        }

        /// <summary>
        /// The whole exists cache is cleared first, because both names change state. newname goes
        /// straight to FileConnection.rename. A missing source throws WmException.
        /// </summary>
        public static void rename(System.String filename, System.String newname) {
		    deleteCache();
			FileConnection fc = (FileConnection) javax.microedition.io.Connector.open(filename, MODE_WRITE);
			try {
				if (!fc.exists()) {
					throw new WmException(shared.valderen.langjava.StringTable.mError_0051, filename);
				} else {
					fc.rename(newname);
					fc.getPath();
				}
			} catch (System.Exception e) {
				throw e;
			} finally {
				if (fc != null) {
					fc.close();
				}
			}
		}

		/// <summary>
		/// Copies until read returns a negative count. More than 100 zero-length reads in a row
		/// throw an exception, and any data resets that count. The callback gets the chunk size and
		/// a running total; if it returns true, the copy stops with
		/// InterruptedByProgressHandlerException. The streams are neither flushed nor closed here.
		/// </summary>
		public static void  copyStreamContent(java.io.InputStream srcStream, java.io.OutputStream dstStream, IDataProcessedCb dataProcessedCb) {
			byte[] buffer = new byte[4096];
			long transferred=0;
		    int backoff = 0; // If read returns 0 too often in a row we give up.
			while (true) {
				int bytesRead = srcStream.read(buffer);
				if (bytesRead == 0) {
					backoff++;
					if (backoff > 100) {
						throw new System.Exception("Read 0 bytes for too long!");
					}
				    continue;
			    } else if (bytesRead < 0) {
					break;
				}
				backoff = 0;
				dstStream.write(buffer, 0, bytesRead);
				if (dataProcessedCb != null) {
					transferred += bytesRead;
					if (dataProcessedCb.onDataProcessed(bytesRead, transferred)) {
						//
						// Canceled/Interrupted
						//
						throw new FileIo.InterruptedByProgressHandlerException();
					}
				}
			}
		}

		public static void copyStreamContent(java.io.InputStream srcStream, java.io.OutputStream dstStream) {
			copyStreamContent(srcStream, dstStream, null);
		}

		/// <summary>
		/// The source is opened in MODE_READ. Its process opens the destination in MODE_WRITE and
		/// copies from the still-open source stream, so the destination is finished and closed
		/// before the source.
		/// </summary>
		public static void copyFile(System.String srcfile, System.String dstfile) {
			new CopyFileSourceIo(srcfile, dstfile).process();
		}

		/// <summary>
		/// Copies without overwriting: when dstfile exists, the copy goes to "name_1.ext",
		/// "name_2.ext", ... instead. Returns the file written.
		/// </summary>
		public static System.String copyFileChecked(System.String srcfile, System.String dstfile) {
			// Never overwrites. Example: if "x/a.txt" exists it tries "x/a_1.txt", then
			// "x/a_2.txt", and so on. It checks through existsDirect, so stale cache entries
			// cannot hide a file.
			System.String dest = dstfile;
			for (int i = 1; existsDirect(dest); i++) {
				dest = removeExt(dstfile) + "_" + i + getExt(dstfile);
			}
			copyFile(srcfile, dest);
			return dest;
		}

		/// <summary>
		/// False for missing paths, plain files and any error.
		/// </summary>
		public static bool isDirectory(System.String filename) {
			FileConnection fc = null;
			try {
				fc = (FileConnection)javax.microedition.io.Connector.open(filename);
				return fc.exists() && fc.isDirectory();
			} catch (System.Exception) {
				return false;
			} finally {
				if (fc != null) {
					try {
						fc.close();
					} catch (System.Exception) {
					}
				}
			}
		}

		/// <summary>
		/// Source half of copyFile; all its work happens inside the nested destination worker.
		/// </summary>
		public class CopyFileSourceIo : FileIo {
			private System.String dstfile;

			public CopyFileSourceIo(System.String srcfile, System.String dstfile) : base(srcfile) {
				this.dstfile = dstfile;
			}

			public override void process(java.io.InputStream src_istream, java.io.OutputStream src_ostream, System.Object src_context) {
				new CopyFileDestinationIo(dstfile, FileIo.MODE_WRITE, src_istream).process();
			}

			public class CopyFileDestinationIo : FileIo {
				private java.io.InputStream src_istream;

				public CopyFileDestinationIo(System.String dstfile, int mode, java.io.InputStream src_istream) : base(dstfile, mode) {
					this.src_istream = src_istream;
				}

				/// <summary>
				/// Copies in 2048-byte chunks until read returns -1; zero-length reads just repeat
				/// the loop.
				/// </summary>
				public override void process(java.io.InputStream dst_istream, java.io.OutputStream dst_ostream, System.Object dst_context) {
					byte[] data = new byte[2048];
					int cnt = 0;
					while (true) {
						cnt = src_istream.read(data);
						if (cnt > 0) {
							dst_ostream.write(data, 0, cnt);
						} else {
							if (cnt == -1) break;
						}
					}
				}
			}
		}

		/// <summary>
		/// The one-element array lets the nested worker hand back the buffer it allocates.
		/// </summary>
		public static byte[] file2buffer(System.String file_path) {
			byte[][] result = new byte[1][];
			new FileToBufferIo(file_path, result).process();
			return result[0];
		}

		public class FileToBufferIo : FileIo {
			private byte[][] result;

			public FileToBufferIo(System.String file_path, byte[][] result) : base(file_path) {
				this.result = result;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, System.Object context) {
				java.io.DataInputStream di = new java.io.DataInputStream(istream);
				// The buffer size comes from the connection's file size; resources and pk files
				// have no connection and are read until the end of the stream.
				if (getFileConnection() != null) {
					// The file size is cast to int and readFully expects exactly that many bytes.
					result[0] = new byte[(int)getFileSize()];
					di.readFully(result[0]);
				} else {
					java.io.ByteArrayOutputStream bos = new java.io.ByteArrayOutputStream();
					copyStreamContent(di, bos);
					result[0] = bos.toByteArray();
				}
			}
		}

		/// <summary>
		/// Collects every listed name, with f passed through as the second list argument. It
		/// returns the second array given to MathUtil.mergeSort along with orderMode.
		/// </summary>
		public static System.Object[] listFilesSorted(FileConnection fc, System.String filter, bool f, IComparator orderMode) {
			java.util.Enumeration<object> inumerator = fc.list(filter, f);
			VectorNS<object> list = new VectorNS<object>();
			while (inumerator.hasMoreElements()) {
				System.Object name = inumerator.nextElement();
				list.addElement(name);
			}
			list.trimToSize();
			System.Object[] allelements = list.getAllElements();
			System.Object[] tmp_result = new System.Object[allelements.Length];
			shared.valderen.util.MathUtil.mergeSort(allelements, tmp_result, 0, orderMode);
			return tmp_result;
		}
		
		public static IComparator OrderAscending = new AscendingComparator();
		
		public class AscendingComparator : IComparator {
			
			
			public AscendingComparator() {
			}
			
			/// <summary>
			/// Compares the entries' string forms; DescendingComparator swaps the two arguments.
			/// </summary>
			public virtual int compare(object o1, object o2) {
				System.String str1 = o1.ToString();
				System.String str2 = o2.ToString();
				return StringEx.compareTo(str1, str2);
			}
		}
		public static IComparator OrderDescending = new DescendingComparator();
		
		public class DescendingComparator : IComparator {
			
			public DescendingComparator() {
			}
			
			public virtual int compare(object o1, object o2) {
				System.String str1 = o1.ToString();
				System.String str2 = o2.ToString();
				return StringEx.compareTo(str2, str1);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns>
		/// raw content of file 
		/// </returns>
		public static byte[] getFileData(System.String fileName) {
			// Reads the whole stream with copyStreamContent, so zero-length reads get the retry
			// limit.
			java.io.ByteArrayOutputStream bos = new java.io.ByteArrayOutputStream();
			new FileDataIo(fileName, bos).process();
			return bos.toByteArray();
		}

		public class FileDataIo : FileIo {
			private java.io.ByteArrayOutputStream bos;

			public FileDataIo(System.String fileName, java.io.ByteArrayOutputStream bos) : base(fileName) {
				this.bos = bos;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, System.Object context) {
				copyStreamContent(istream, bos);
			}
		}

		/// <summary>
		/// Each line is assumed to be about 150 bytes. Example: 20 lines give a window of the last
		/// 3000 bytes.
		/// </summary>
		public static java.util.Vector<string> file2LinesFromEnd(System.String fileName, int maxLines) {
			long offsetFromEnd = maxLines * 150;
			java.util.Vector<string> ret = new java.util.Vector<string>();
			//NOTE: Assume each line contains 150 chars.
			new LinesFromEndIo(fileName, maxLines, ret, offsetFromEnd).process();
			return ret;
		}

		public class LinesFromEndIo : FileIo {
			private int maxLines;
			private java.util.Vector<string> ret;
			private long offsetFromEnd;

			public LinesFromEndIo(System.String fileName, int maxLines, java.util.Vector<string> ret, long offsetFromEnd) : base(fileName) {
				this.maxLines = maxLines;
				this.ret = ret;
				this.offsetFromEnd = offsetFromEnd;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, System.Object context) {

				long len = getFileSize();
				// Example: a 10,000-byte file with a 3000-byte window skips 7000 bytes. If the
				// file is shorter than the window, skip is negative and the whole file is read.
				// maxLines 0 gives a window of 0, which skips to the end and returns no lines.
				long skip = offsetFromEnd < 0 ? 0 : len - offsetFromEnd;
				if (skip > 0) {
					istream.skip(skip);
				}
			    string str = null;
				BufferedReader2 br = new BufferedReader2(new java.io.InputStreamReader(istream));
				if (skip > 0) {
					// After a skip, the first line is usually a fragment, so it is discarded.
					br.readLine();
				}
				while ((str = br.readLine()) != null) {
					ret.addElement(str);
				}
				br.close();
				// Drops lines from the front so only the last maxLines remain. Zero or negative
				// maxLines keeps all of them.
				if (maxLines > 0) {
					int diff = ret.size() - maxLines;
					if (diff > 0) {
						for (int i = 0; i < diff; i++) {
							ret.removeElementAt(0);
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads in 1024-byte chunks and stops at the first read that returns 0 or less, with no
		/// retry.
		/// </summary>
		public static byte[] file2Data(System.String fileName) {
			java.io.ByteArrayOutputStream data = new java.io.ByteArrayOutputStream();
			byte[] buffer = new byte[1024];
			new FileToDataIo(fileName, buffer, data).process();
			return data.toByteArray();
		}

		public class FileToDataIo : FileIo {
			private byte[] buffer;
			private java.io.ByteArrayOutputStream data;

			public FileToDataIo(System.String fileName, byte[] buffer, java.io.ByteArrayOutputStream data) : base(fileName) {
				this.buffer = buffer;
				this.data = data;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, System.Object context) {
				while (true) {
					int count = istream.read(buffer);
					if (count <= 0) {
						break;
					}
					data.write(buffer, 0, count);
				}
			}
		}

		/// <summary>
		/// Uses MODE_WRITE, so an existing file is deleted and recreated before the data is
		/// written.
		/// </summary>
		public static void data2File(byte[] data, System.String fileName) {
			new DataToFileIo(fileName, FileIo.MODE_WRITE, data).process();
		}

		public static void setFileData(System.String fileName, byte[] data) {
			data2File(data, fileName);
		}

		public class DataToFileIo : FileIo {
			private byte[] data;

			public DataToFileIo(System.String fileName, int mode, byte[] data) : base(fileName, mode) {
				this.data = data;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, System.Object context) {
				ostream.write(data);
			}
		}

		
		// Keep cache of files we asked already if they exist.
		// To avoid getting fileconnection which is really slow, especially for USB devices.
		// Note sometimes first request is fast and all following are slow. BAD BAD BAD BAD BAD BAD ANDROID!!
		public static java.util.Hashtable mFileNameCache1 = new java.util.Hashtable(301);
		/// <summary>
		/// Second, newer generation of the exists cache; setExists promotes it to cache 1 when both
		/// are full.
		/// </summary>
		public static java.util.Hashtable mFileNameCache2 = new java.util.Hashtable(301);
		
		
		/// <summary>
		/// One of the MODE_ constants; process() reads its low byte for Connector and its whole
		/// value for the switch.
		/// </summary>
		public int mMode;
		public System.String mFilename; // Current file we read.
		public System.Object mContext;

		/// <summary>
		/// Bitmask; only FLAG_NO_ERROR_IF_NOT_EXISTS is tested, in processRead.
		/// </summary>
		public int mOperationFlags;

		/// <summary>
		/// The low byte is the Connector access mode, and the upper bits (256, 512, 1024) tell the
		/// write variants apart.
		/// </summary>
		public const int MODE_READ = 1;
		public const int MODE_WRITE = 3;
		public const int MODE_APPEND = 515;
		public const int MODE_WRITE_IF_NOT_EXISTS = 259;
		public const int MODE_READ_DELETE = 1027;
		public const int FLAG_NO_ERROR_IF_NOT_EXISTS = 1;

		private void  initMembers() {
			mPkReadAllowed = true;
		}

		/// <summary>
		/// Appended to mFilename while writing when the temp-and-rename option is enabled.
		/// </summary>
		public const System.String TEMP_EXT = ".temp";

		/// <summary>
		/// Cached the exists query for performance. This is really slow on file connections.
		/// This belongs together with existsDirect()
		/// </summary>
		public static int mCacheCount = 0;
		/// <summary>
		/// Shared counter for delete and copy progress; each top-level delete or copy resets it to
		/// 0.
		/// </summary>
		public static int mCount = 0;

		/// <summary>
		/// The recursive copyDirectory overload reads into this buffer, so it must be allocated
		/// before that overload is called directly.
		/// </summary>
		public static byte[] mBuffer;

		
		public bool mWriteToTempAndRenameWhenFinished;
		
		public bool mPkReadAllowed; //Whether to read from .pk resource files, disabled by isOriginalReadable() in ImageEx.
		/// <summary>
		/// Set by process() and left null for resource and pk reads. getFileConnection and
		/// setLastModified work only after it is set.
		/// </summary>
		public javax.microedition.io.Connection mConnection;
	}
}
