/*
 * Picks and remembers where the application keeps its files, choosing among the device's
 * file-system roots through FileConnection. The constructor makes the newest instance the shared
 * mThis that the static root methods read, so an instance must exist before getFileSystemRoots is
 * called. initRoots settles the app directory in three stages and saves it as the DIR_APP
 * property, which the getters then read. getFileSystemRootsItems lists the roots, and mRoots
 * caches the result.
 */
using System;
using java.io;
using javax.microedition.io;
using javax.microedition.io.file;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.util;
using pelvabex.io;
namespace pelvabex.util
{
	public class DirectoryManager : java.lang.ObjectJava
	{
		public const string DIR_ROOT = "root";
		public const string DIR_APP = "app";
		public const string DIR_ROOT_INT = "intern";
		public static long MIN_SD_SIZE = 512000000L;
		public static DirectoryManager mThis;
		public PropertyManagerMe mProperties;
		public string mAppDir;
		public string mApeDir;
		public string mLastError;
		/// <summary>
		/// Filled on the first getFileSystemRoots call and kept until setFileSystemRoots replaces
		/// it; sorted largest first.
		/// </summary>
		public DirectoryItem[] mRoots;
		public DirectoryItem mInternalRoot;
		/// <summary>
		/// Number of non-read-only roots from the last listing; it sizes the array that
		/// getFileSystemRoots returns when read-only roots are excluded.
		/// </summary>
		public int mWriteDirCount;
		public static string log;

		public DirectoryManager(string app_dir, string ape_dir, PropertyManagerMe property_manager)
		{
			this.mProperties = property_manager;
			this.mAppDir = app_dir;
			this.mApeDir = ape_dir;
			mThis = this;
		}
		public static DirectoryManager getInstance()
		{
			return mThis;
		}
		public static void initStatic()
		{
			mThis = null;
		}

		public virtual string getDirectory(string directory_name)
		{
			return null;
		}

		public static DirectoryItem[] getFileSystemRoots()
		{
			return getFileSystemRoots(false);
		}

		/// <summary>
		/// A failed listing leaves mRoots null and is thrown as an exception carrying mLastError,
		/// and the next call lists again. Without withReadOnly, a new array of writable roots is
		/// built in the same size order.
		/// </summary>
		public static DirectoryItem[] getFileSystemRoots(bool withReadOnly)
		{
			if (mThis.mRoots == null)
			{
				mThis.mRoots = mThis.getFileSystemRootsItems();
			}
			if (mThis.mRoots == null)
			{
				throw new System.Exception(mThis.getLastError());
			}
			if (withReadOnly)
			{
				return mThis.mRoots;
			}
			int c = 0;
			DirectoryItem[] items = new DirectoryItem[mThis.mWriteDirCount];
			foreach (DirectoryItem it in mThis.mRoots)
			{
				if (!it.mReadOnly && c < items.Length)
				{
					items[c++] = it;
				}
			}
			return items;
		}

		public static void setFileSystemRoots(DirectoryItem[] roots)
		{
			mThis.mRoots = roots;
		}

		public virtual string getXxxDirectory(string prop_name, string base_dir, string name, bool store)
		{
			return getXxxDirectory(prop_name, base_dir, null, name, store, false);
		}
		/// <summary>
		/// returns directory under base_dir with ending slash 
		/// </summary>
		/// <param name="prop_name">with key for property </param>
		/// <param name="base_dir">in appdir eg. maps </param>
		/// <param name="base_dir_default">used instead of base_dir if only there the directory exists </param>
		/// <param name="name">yore the name in under appdir eg. maps. like bike  </param>
		/// <param name="store">store the result as property eg. MAP_DIR  </param>
		/// <param name="hidden">mark the directory as hidden   </param>
		/// <returns> </returns>
		public virtual string getXxxDirectory(string prop_name, string base_dir, string base_dir_default, string name, bool store, bool hidden)
		{
			// A stored non-empty property is returned as it is, without checking or creating the
			// directory.
			if (store)
			{
				string map_dir = mProperties.getProperty(prop_name);
				if ((map_dir != null) && (System.StringEx.Length(map_dir) > 0))
				{
					return map_dir;
				}
			}
			string dir = base_dir + name + "/";
			// The default base is used only when the primary directory is missing and the default
			// one already exists; otherwise the primary path is kept and created below.
			if (base_dir_default != null)
			{
				if (!doesDirectoryExist(dir, false))
				{
					string d = base_dir_default + name + "/";
					if (doesDirectoryExist(d, false))
					{
						dir = d;
					}
				}
			}
			if (store)
			{
				mProperties.setProperty(prop_name, dir);
			}
			// Creates the directory when missing and hides it on request; the boolean result is
			// ignored, but a failure to open or create surfaces as IOException.
			doesDirectoryExist(dir, true, hidden);
			return dir;
		}
		/// <summary>
		/// start at /  and search dir appdir in ase
		/// </summary>
		/// <param name="recursion_level"> start with 0    </param>
		/// <returns> or null   </returns>
		public virtual string searchDirectoryWithWriteAccess(string base_dir, int recursion_level)
		{
			// Tries each child of base_dir, hidden ones included, as a parent for mAppDir and
			// returns the first path where doesDirectoryExist(dir, true) does not throw; with
			// recursion_level above zero, a failing child is searched one level deeper. base_dir
			// needs a trailing slash, and a listing failure yields null.
			try
			{
				FileConnection file = (FileConnection) Connector.open(base_dir, Connector.READ);
				java.util.Enumeration<string> contents = file.list("*", true);
				string result = null;
				while (contents.hasMoreElements())
				{
					string entry = StringHelper.ensureSlashAtTheEnd(System.StringEx.trim(contents.nextElement()));
					string dir = base_dir + entry + mAppDir + "/";
					try
					{
						doesDirectoryExist(dir, true);
					    result = dir;
					    break;
					}
					catch (System.Exception)
					{
					}
					if (recursion_level > 0)
					{
						string m = searchDirectoryWithWriteAccess(base_dir + entry, recursion_level - 1);
					    if (m != null)
					    {
					        result = m;
					        break;
					    }
					}
				}
				file.close();
				file = null;
				return result;
			}
			catch (System.Exception)
			{
				return null;
			}
		}
		public virtual string getAppDirectory()
		{
			// A directory reported by the platform takes precedence; only when it is null is the
			// stored DIR_APP property used.
			string app_dir = valderen.platform.Platform.Instance.getAppDirectory();
		    if (app_dir == null)
		    {
		        return mProperties.getProperty(DIR_APP);
		    }
		    return app_dir;
		}
		public virtual void setAppDirectory(string dir)
		{
			mProperties.setProperty(DIR_APP, dir);
		}

		public virtual string getInternalAppDirectory()
		{
			// Cached under DIR_ROOT_INT; on first use it comes from mInternalRoot, which is set
			// only while roots are listed, i.e. when mRoots was still null.
			string root = mProperties.getProperty(DIR_ROOT_INT);
			if (root == null)
			{
				getFileSystemRoots(true);
				if (mInternalRoot != null)
				{
					root = mInternalRoot.mPath;
					mProperties.setProperty(DIR_ROOT_INT, root);
				}
			}
			if (root != null)
			{
				string dir = FileIo.combinePath(root, StringHelper.ensureSlashAtTheEnd(mApeDir));
				FileIo.createDirectoryRecursive(dir);
				return dir;
			}
			return null;
		}

		public virtual bool initRoots(bool usePhoneMem, DirectoryItem newDir)
		{
			try
			{
				// An explicitly chosen directory bypasses the search: its navbr/ subfolder is
				// created and stored as DIR_APP.
				if (newDir != null)
				{
					FileIo.createDirectory(newDir.getPossibleAppPath());
					setAppDirectory(newDir.getPossibleAppPath());
					return true;
				}
				this.mLastError = null;
				bool path_valid = false;
				string app_dir = mProperties.getProperty(DIR_APP);
				DirectoryItem existing_excternal_root = null;
				// 1. try reuse root from properties
				if ((app_dir != null) && (System.StringEx.Length(app_dir) > 1))
				{
					try
					{
						FileConnection file = (FileConnection) Connector.open(app_dir);
						path_valid = file.exists() && file.isDirectory();
						existing_excternal_root = new DirectoryItem(app_dir, file.totalSize());
						file.close();
					}
					catch (System.Exception)
					{
						path_valid = false;
					}
					// A stored path is kept at once only if it is an existing directory on a
					// filesystem larger than MIN_SD_SIZE; a smaller valid path serves only as a
					// fallback below.
					if ((path_valid) && (existing_excternal_root.mSize > MIN_SD_SIZE))
					{
						return true;
					}
				}
				// 2. try reuse root with application
				mRoots = getFileSystemRoots(false);
				// With a single root smaller than the threshold, e.g. 256,000,000 bytes, and
				// usePhoneMem false, no root is searched and the result is whether the stored path
				// was valid.
				if ((mRoots == null) || ((mRoots.Length == 1 && mRoots[0].mSize < MIN_SD_SIZE) && !usePhoneMem))
				{
					return path_valid;
				}
				// Because mRoots is sorted largest first, the first writable root already holding
				// the app folder wins, provided it is the only root or above the threshold.
				for (int i = 0; i < mRoots.Length; i++)
				{
					if ((mRoots[i].mAppPath != null) && !mRoots[i].mReadOnly)
					{
						if ((mRoots.Length == 1) || (mRoots[i].mSize > MIN_SD_SIZE))
						{
							mProperties.setProperty(DIR_APP, mRoots[i].mAppPath);
							return true;
						}
					}
				}
				if (path_valid)
				{
					return true;
				}
				// 3. invent root with application
				string app_path = null;
				for (int i = 0; i < mRoots.Length; i++)
				{
					try
					{
						// Index 0 is the largest root, so internal memory there is skipped
						// whenever another root exists.
						if (mRoots.Length > 1 && i == 0 && mRoots[i].mInternal)
						{
							continue; // skip internal ROM
						}
						app_path = StringHelper.ensureSlashAtTheEnd(mRoots[i].mPath) + this.mAppDir + "/";
						try
						{
							// Creating the folder directly in the root is tried first; if that
							// throws, children and then grandchildren are searched, and a root
							// with no usable spot moves on to the next root.
							doesDirectoryExist(app_path, true); // create in root
						}
						catch (System.Exception)
						{
							app_path = searchDirectoryWithWriteAccess(mRoots[i].mPath, 0); // look with recursion level 0
							if (app_path == null)
							{
								app_path = searchDirectoryWithWriteAccess(mRoots[i].mPath, 1); // look with recursion level 1
							}
							if (app_path != null)
							{
								break; // found something good
							}
							continue; // try next root
						} // now we know the full path to  'App'
						break; // found first root
					}
					catch (System.Exception)
					{
						app_path = null;
					}
				}
				if (app_path == null)
				{
					return false;
				}
				mProperties.setProperty(DIR_APP, app_path);
			}
			catch (System.Exception e)
			{
				// Any exception here, including the one getFileSystemRoots throws when listing
				// fails, ends in false with mLastError set.
				mLastError = StringTable.mError_0104 + " (" + System.ExceptionEx.getMessage(e) + ")";
				return false;
			}
			return true;
		}

		public virtual DirectoryItem[] getFileSystemRootsItems()
		{
			java.util.Enumeration<IRootCandidate> fs_roots = javax.microedition.io.file.FileSystemRegistry.listRoots();
			java.util.Vector<object> roots = new java.util.Vector<object>();
			mWriteDirCount = 0;
			while (fs_roots.hasMoreElements())
			{
				IRootCandidate fs_root = fs_roots.nextElement();
				string root_string = fs_root.ToString();
				FileConnection file = null;
				try
				{
					file = (FileConnection) Connector.open(System.StringEx.startsWith(root_string, "/") ? "file://" + root_string : "file:///" + root_string, 1);
					if (!file.exists() || !file.isDirectory())
					{
						continue;
					}
					DirectoryItem item = new DirectoryItem(file.getURL(), file.totalSize());
					if (fs_root.getType() == RootCandidateType.TYPE_INTERN)
					{
						mInternalRoot = item;
					}
					if (fs_root.getType() == RootCandidateType.TYPE_EXTERN_READONLY)
					{
						item.mReadOnly = true;
					}
					// Duplicates are found through DirectoryItem.Equals; a duplicate whose path
					// has more than one colon replaces the earlier entry at the end.
					int existing_pos = roots.indexOf(item);
					if (existing_pos == -1)
					{
						roots.addElement(item);
					}
					else if (item.mReal)
					{
						roots.removeElementAt(existing_pos);
						roots.addElement(item);
					}
					java.util.Enumeration<string> contents = file.list("*", true);
					while (contents.hasMoreElements())
					{
						// Entries are lowercased before the suffix tests, and that lowercased name
						// goes into mAppPath and mApePath; if several entries match, the last one
						// listed wins.
						string entry = System.StringEx.toLowerCase(contents.nextElement());
						if (System.StringEx.endsWith(entry, mAppDir) || System.StringEx.endsWith(entry, mAppDir + "/"))
						{
							item.mAppPath = StringHelper.ensureSlashAtTheEnd(StringHelper.ensureSlashAtTheEnd(file.getURL()) + entry);
						}
						if (System.StringEx.endsWith(entry, this.mApeDir))
						{
							item.mApePath = StringHelper.ensureSlashAtTheEnd(StringHelper.ensureSlashAtTheEnd(file.getURL()) + entry);
						}
					}
					file.close();
				}
				catch (System.Exception e)
				{
					// One failing root aborts the whole listing: the handle is closed, mLastError
					// is set and null is returned, which getFileSystemRoots turns into an
					// exception.
					System.ExceptionEx.printStackTrace(e);
					try
					{
						if (file != null)
						{
							file.close();
						}
					}
					catch (System.Exception)
					{
					}
					this.mLastError = StringTable.mError_0107 + " (" + System.ExceptionEx.getMessage(e) + ")";
					return null;
				}
			}
			int count = roots.size();
			DirectoryItem[] result = null;
			if (count > 0)
			{
				result = new DirectoryItem[count];
				for (int i = 0; i < count; i++)
				{
					result[i] = (DirectoryItem) roots.elementAt(i);
					if (!result[i].mReadOnly)
					{
						mWriteDirCount++;
					}
				}
				// Bubble sort into descending size order, e.g. sizes 2, 8, 5 become 8, 5, 2; equal
				// sizes keep their listing order.
				for (int j = 1; j < result.Length; j++)
				{
					for (int i = 0; i < result.Length - 1; i++)
					{
						if (result[i].mSize < result[i + 1].mSize)
						{
							DirectoryItem temp = result[i];
							result[i] = result[i + 1];
							result[i + 1] = temp;
						}
					}
				}
			}
			else
			{
				result = new DirectoryItem[0];
			}
			return result;
		}

		public virtual string getLastError()
		{
			return mLastError;
		}
		/// <summary>
		/// Null or one-character paths are rejected without opening anything; an existing path is
		/// then asked whether it is writable, and any exception means false.
		/// </summary>
		public static bool doesWriteableDirExist(string file)
		{
			bool result = false;
			if ((file != null) && (System.StringEx.Length(file) > 1))
			{
				FileConnection fileCon = null;
				try
				{
					fileCon = (FileConnection) Connector.open(file, Connector.READ);
					if (fileCon.exists())
					{
						result = fileCon.checkWriteablePath();
					}
					fileCon.close();
				}
				catch (System.Exception)
				{
					result = false;
				}
			}
			return result;
		}
		public static bool doesFileExist(string file)
		{
			bool result = false;
			if ((file != null) && (System.StringEx.Length(file) > 1))
			{
				try
				{
					FileConnection fileCon = (FileConnection) Connector.open(file, Connector.READ);
					if (fileCon.exists())
					{
						result = true;
					}
					fileCon.close();
				}
				catch (System.Exception)
				{
					result = false;
				}
			}
			return result;
		}
		//If the specified directory does not exist and create is true then the directory will be created.
		public static bool doesDirectoryExist(string dir, bool create)
		{
			return doesDirectoryExist(dir, create, false);
		}
		/// <summary>
		/// An existing non-directory throws inside the try, so, like any failure, it becomes
		/// IOException with the path when create is true and false otherwise. Hiding applies
		/// whether the directory existed or was just created.
		/// </summary>
		public static bool doesDirectoryExist(string dir, bool create, bool hidden)
		{
			bool result = false;
			try
			{
				FileConnection file = (FileConnection) Connector.open(dir);
				if (file.exists())
				{
					if (!file.isDirectory())
					{
						throw new WmException(StringTable.mError_0108, dir);
					}
					result = true;
				}
				else if (create)
				{
					result = file.mkdir();
				}
				if (hidden)
				{
					file.setHidden(true);
				}
				file.close();
			}
			catch (System.Exception e)
			{
				if (create)
				{
					throw new IOException(System.ExceptionEx.getMessage(e) + " " + dir);
				}
				result = false;
			}
			return result;
		}
	}
}
