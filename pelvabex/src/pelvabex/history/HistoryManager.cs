/*
 * Keeps a bookmark or search history as a two-level tree: a root folder whose list holds plain
 * entries and folders, and each folder holds its own entries, newest first. add puts folders under
 * the root and everything else into the current folder. It also moves an equal existing entry to
 * the front and drops the oldest entry past maxEntries. save writes the root's plain entries, then
 * each folder line followed by that folder's entries. load reads such a file back through add,
 * switches the current folder at each folder line and then reverses every list. add, remove,
 * removeAll and getEntries hold mLock.
 */
using System;

using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.util;
using shared.valderen.location;
using pelvabex.apps.common;
using pelvabex.io;

namespace pelvabex.history {
    public class HistoryManager : java.lang.ObjectJava, IHistoryManager {
        public const string FILENAME_SEARCH_HISTORY = "searchhistory.txt";
        public const string FILENAME_BOOKMARKS = "bookmarks.txt";
        /// <summary>
        /// Each serialized line starts with one of these tokens, and deserializeFromString picks
        /// the entry type by comparing against them.
        /// </summary>
        public const string TOKEN_TOUR = "TourEntry";
        public const string TOKEN_TRACK = "TrackEntry";
        public const string TOKEN_LOCATION = "LocationEntry";
        public const string TOKEN_LASTLOCATION = "LastLocationEntry";
        public const string TOKEN_FOLDER = "FolderEntry";
        /// <summary>
        /// add places every folder here, so folders nest only one level deep.
        /// </summary>
        public FolderEntry mRoot;
        /// <summary>
        /// Folder whose list add uses for non-folder entries, and the one that remove, removeAll
        /// and getEntries act on. It starts as the root and is reset to the root after load.
        /// </summary>
        public FolderEntry mCurrent;
        private void initMembers() {
            mRoot = new FolderEntry(StringTable.mBookMarkRootFolder);
            mCurrent = mRoot;
        }
        public object mLock = new object();
        public string filename;
        /// <summary>
        /// Applies to each list separately: the root's list and each folder's list.
        /// </summary>
        public int maxEntries;
        /// <summary>
        /// When true, replaying an entry moves it to the front of the current folder's list and
        /// saves the file.
        /// </summary>
        public bool changeOrderOnReplay;
        public HistoryManager(string fileName, int maxEntries, bool changeOrderOnReply) {
            // initMembers runs first so that load has a root to fill. filename must also be set
            // before load, because getHistoryFile reads it.
            initMembers();
            this.maxEntries = maxEntries;
            this.filename = fileName;
            changeOrderOnReplay = changeOrderOnReply;
            load();
        }
        /// <summary>
        /// Entries call this after replaying themselves. Re-adding goes through add, so the entry
        /// lands in the current folder, which need not be the folder it was replayed from, and the
        /// file is rewritten.
        /// </summary>
        public virtual void replay(IHistoryEntry entry) {
            if (changeOrderOnReplay) {
                this.add(entry);
            }
        }
        public virtual void add(IHistoryEntry entry) {
            this.add(entry, true);
        }
        public virtual void add(IHistoryEntry entry, bool saveToFile) {
            lock(mLock) {
                // The manager becomes the entry's parent, which LocationEntry.replay uses to call
                // back into replay.
                entry.setParent(this);
                VectorNS<IHistoryEntry> children;
                if (entry.isFolder()) {
                    children = mRoot.getChildren();
                } else {
                    children = mCurrent.getChildren();
                }
                // An entry equal to the new one is looked up and passed to merge, or null is
                // passed when there is none.
                int index = children.indexOf(entry);
                IHistoryEntry foundEntry = null;
                if (index >= 0) {
                    foundEntry = (IHistoryEntry)children.elementAt(index);
                }
                entry.merge(foundEntry);
                // Removing the equal entry and inserting at 0 moves it to the front instead of
                // adding a duplicate. For a new entry removeElement finds nothing, and the list
                // grows by one.
                children.removeElement(entry);
                children.insertElementAt(entry, 0);
                // Only one entry is dropped per add, from the end, so the oldest goes. A
                // maxEntries of 0 or less means no limit. Folders count toward the root's limit but
                // are never dropped with their children; the oldest other entry goes instead.
                if (maxEntries > 0 && children.size() > maxEntries) {
                    // The scan from the end skips folders but never goes below index 1, so the
                    // entry just inserted at 0 is never dropped. Example with maxEntries 3 and
                    // [new, A, F1, F2]: last goes 3, 2, 1, and A is removed. If every entry from
                    // index 1 on is a folder, nothing is removed and the list stays above the
                    // limit.
                    int last = children.size() - 1;
                    while (last > 1 && ((IHistoryEntry)children.elementAt(last)).isFolder()) {
                        last--;
                    }
                    if (!((IHistoryEntry)children.elementAt(last)).isFolder()) {
                        children.removeElementAt(last);
                    }
                }
                // Loading passes false, so the file being read is not rewritten for each line.
                if (saveToFile) {
                    save();
                }
            }
        }
        /// <summary>
        /// Searches only the current folder, so an entry held in another list stays where it is.
        /// The file is saved either way.
        /// </summary>
        public virtual void remove(IHistoryEntry entry) {
            lock(mLock) {
                mCurrent.getChildren().removeElement(entry);
                save();
            }
        }
        /// <summary>
        /// A folder that is neither the root nor already listed under it (by Equals) is added
        /// first, which saves the file.
        /// </summary>
        public virtual void setCurrentFolder(FolderEntry folder) {
            if (folder != mRoot && !mRoot.getChildren().contains(folder)) {
                add(folder);
            }
            mCurrent = folder;
        }
        public virtual FolderEntry getCurrentFolder() {
            return mCurrent;
        }
        public virtual FolderEntry getRootFolder() {
            return mRoot;
        }
        /// <summary>
        /// Clears only the current folder's list. With the root current, this drops its plain
        /// entries and also its folders along with everything in them.
        /// </summary>
        public virtual void removeAll() {
            lock(mLock) {
                mCurrent.getChildren().removeAllElements();
                save();
            }
        }
        /// <summary>
        /// Returns the current folder's list as an array, built while holding mLock.
        /// </summary>
        public virtual IHistoryEntry[] getEntries() {
            lock(mLock) {
                VectorNS<IHistoryEntry> children = mCurrent.getChildren();
                return (IHistoryEntry[])children.toArray(new IHistoryEntry[children.size()]);
            }
        }
        /// <summary>
        /// Lists only folders directly under the root, in the root's newest-first order.
        /// </summary>
        public virtual FolderEntry[] getFolders() {
            VectorNS<FolderEntry> folders = new VectorNS<FolderEntry>();
            foreach (IHistoryEntry entry in mRoot.getChildren()) {
                if (entry.isFolder()) {
                    folders.add((FolderEntry)entry);
                }
            }
            return (FolderEntry[])folders.toArray(new FolderEntry[folders.size()]);
        }
        /// <summary>
        /// A line is token;value, or token;coordinate;name for the two location kinds, matching
        /// each entry's serializeToString. Example: a line TrackEntry;somepath gives a TrackEntry
        /// whose file name is the second field. An unknown token returns null, and the loader skips
        /// null.
        /// </summary>
        public virtual IHistoryEntry deserializeFromString(string line) {
            string[] split = StringHelper.split(line, ';', 3);
            string token = split[0];
            if (token.Equals(TOKEN_TOUR)) {
                return new TourEntry(split[1]);
            }
            if (token.Equals(TOKEN_TRACK)) {
                return new TrackEntry(split[1]);
            }
            if (token.Equals(TOKEN_LOCATION)) {
                return new LocationEntry(split[2], new Coordinate(split[1]));
            }
            if (token.Equals(TOKEN_LASTLOCATION)) {
                return new LastLocationEntry(split[2], new Coordinate(split[1]));
            }
            if (token.Equals(TOKEN_FOLDER)) {
                return new FolderEntry(split[1]);
            }
            return null;
        }
        /// <summary>
        /// Any failure while writing is only logged, without user interface, so callers such as add
        /// never see an exception.
        /// </summary>
        public virtual void save() {
            try {
                new SaveHistoryIo(getHistoryFile(), FileIo.MODE_WRITE, this).process();
                return;
            } catch (Exception e) {
                Log.logErrorNoUi("save History failed!", e);
                return;
            }
        }
        public class SaveHistoryIo : FileIo {
            private HistoryManager This_xx_HistoryManager_0;
            public SaveHistoryIo(string p0, HistoryManager This_xx_HistoryManager_0) : base(p0) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public SaveHistoryIo(string p0, int p1, HistoryManager This_xx_HistoryManager_0) : base(p0, p1) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public SaveHistoryIo(string p0, int p1, int p2, HistoryManager This_xx_HistoryManager_0) : base(p0, p1, p2) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public SaveHistoryIo(string p0, int p1, object p2, HistoryManager This_xx_HistoryManager_0) : base(p0, p1, p2) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public override void process(java.io.InputStream istream, java.io.OutputStream os, object context) {
                java.io.PrintStream printStream = new java.io.PrintStream(os, true, "ISO-8859-1");
                // This layout is what load expects. Plain root entries come first, so they are
                // filed before any folder line is read. After them comes each folder line followed
                // by its own entries, which load files into that folder. Output is ISO-8859-1
                // encoded.
                foreach (IHistoryEntry entry in This_xx_HistoryManager_0.mRoot.getChildren()) {
                    if (!(entry is FolderEntry)) {
                        printStream.println(entry.serializeToString());
                    }
                }
                foreach (IHistoryEntry entry in This_xx_HistoryManager_0.mRoot.getChildren()) {
                    if (entry is FolderEntry) {
                        FolderEntry folderEntry = (FolderEntry)entry;
                        printStream.println(entry.serializeToString());
                        foreach (IHistoryEntry historyEntry in folderEntry.getChildren()) {
                            printStream.println(historyEntry.serializeToString());
                        }
                    }
                }
                printStream.flush();
            }
        }
        public class FileIo__2 : FileIo {
            private HistoryManager This_xx_HistoryManager_0;
            public FileIo__2(string p0, HistoryManager This_xx_HistoryManager_0) : base(p0) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public FileIo__2(string p0, int p1, HistoryManager This_xx_HistoryManager_0) : base(p0, p1) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public FileIo__2(string p0, int p1, int p2, HistoryManager This_xx_HistoryManager_0) : base(p0, p1, p2) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public FileIo__2(string p0, int p1, object p2, HistoryManager This_xx_HistoryManager_0) : base(p0, p1, p2) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public override void process(java.io.InputStream istream, java.io.OutputStream os, object context) {
                java.io.PrintStream printStream = new java.io.PrintStream(os, true, "ISO-8859-1");
                foreach (IHistoryEntry plainEntry in This_xx_HistoryManager_0.mRoot.getChildren()) {
                    if (!(plainEntry is FolderEntry)) {
                        printStream.println(plainEntry.serializeToString());
                    }
                }
                foreach (IHistoryEntry folderCandidate in This_xx_HistoryManager_0.mRoot.getChildren()) {
                    if (folderCandidate is FolderEntry) {
                        FolderEntry folder = (FolderEntry)folderCandidate;
                        printStream.println(folderCandidate.serializeToString());
                        foreach (IHistoryEntry child in folder.getChildren()) {
                            printStream.println(child.serializeToString());
                        }
                    }
                }
                printStream.flush();
            }
        }
        public virtual void load() {
            try {
                string historyFile = getHistoryFile();
                // With no file, nothing is read and the lists stay as they are.
                if (!FileIo.exists(historyFile)) {
                    return;
                }
                long fileSize = FileIo.getFileSize(historyFile);
                // 1MB limit
                if (fileSize > 1048576L) {
                    Log.logErrorNoUi("HistoryFile oversize: " + fileSize + "file: " + historyFile);
                    // An oversized file is deleted, so nothing is loaded from it and the next save
                    // writes a new one.
                    FileIo.deleteNoError(historyFile);
                    return;
                }
                new LoadHistoryIo(historyFile, FileIo.MODE_READ, this).process();
                // Reading inserts every entry at the front, so each list is turned back to the
                // file's newest-first order.
                reverseChildren(mRoot);
                foreach (IHistoryEntry entry in mRoot.getChildren()) {
                    if (entry.isFolder()) {
                        reverseChildren((FolderEntry)entry);
                    }
                }
                // Reading leaves the current folder on the last folder line read, so it is set
                // back to the root.
                mCurrent = mRoot;
                return;
            } catch (Exception e) {
                // Entries read before a failure stay in the lists, but in their unreversed order.
                Log.logErrorNoUi("load History failed!", e);
                return;
            }
        }
        /// <summary>
        /// Reverses the list in place by moving the last element to positions 0, 1, and so on in
        /// turn. Example [a, b, c]: i = 0 gives [c, a, b], and i = 1 gives [c, b, a]. Lists of 0 or
        /// 1 elements are left unchanged.
        /// </summary>
        private static void reverseChildren(FolderEntry folder) {
            VectorNS<IHistoryEntry> children = folder.getChildren();
            int size = children.size();
            for (int i = 0; i < size - 1; i++) {
                IHistoryEntry last = (IHistoryEntry)children.elementAt(size - 1);
                children.removeElementAt(size - 1);
                children.insertElementAt(last, i);
            }
        }
        public class LoadHistoryIo : FileIo {
            private HistoryManager This_xx_HistoryManager_0;
            public LoadHistoryIo(string p0, HistoryManager This_xx_HistoryManager_0) : base(p0) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public LoadHistoryIo(string p0, int p1, HistoryManager This_xx_HistoryManager_0) : base(p0, p1) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public LoadHistoryIo(string p0, int p1, int p2, HistoryManager This_xx_HistoryManager_0) : base(p0, p1, p2) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public LoadHistoryIo(string p0, int p1, object p2, HistoryManager This_xx_HistoryManager_0) : base(p0, p1, p2) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public override void process(java.io.InputStream istream, java.io.OutputStream os, object context) {
                BufferedReader2 bufferedReader = new BufferedReader2(istream);
                while (true) {
                    string line = bufferedReader.readLine();
                    if (line == null) {
                        break;
                    }
                    IHistoryEntry entry = This_xx_HistoryManager_0.deserializeFromString(line);
                    if (entry != null) {
                        if (entry.isFolder()) {
                            This_xx_HistoryManager_0.setCurrentFolder(This_xx_HistoryManager_0.mRoot);
                        }
                        // Passing false means no save per line. add still merges equal entries and
                        // trims to maxEntries while reading.
                        This_xx_HistoryManager_0.add(entry, false);
                        // After a folder line, that folder becomes current, so the non-folder
                        // lines that follow are filed into it until the next folder line.
                        if (entry.isFolder()) {
                            This_xx_HistoryManager_0.mCurrent = (FolderEntry)entry;
                        }
                    }
                }
            }
        }
        public class FileIo__4 : FileIo {
            private HistoryManager This_xx_HistoryManager_0;
            public FileIo__4(string p0, HistoryManager This_xx_HistoryManager_0) : base(p0) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public FileIo__4(string p0, int p1, HistoryManager This_xx_HistoryManager_0) : base(p0, p1) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public FileIo__4(string p0, int p1, int p2, HistoryManager This_xx_HistoryManager_0) : base(p0, p1, p2) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public FileIo__4(string p0, int p1, object p2, HistoryManager This_xx_HistoryManager_0) : base(p0, p1, p2) {
                this.This_xx_HistoryManager_0 = This_xx_HistoryManager_0;
            }
            public override void process(java.io.InputStream istream, java.io.OutputStream os, object context) {
                BufferedReader2 bufferedReader = new BufferedReader2(istream);
                while (true) {
                    string line = bufferedReader.readLine();
                    if (line == null) {
                        break;
                    }
                    IHistoryEntry entry = This_xx_HistoryManager_0.deserializeFromString(line);
                    if (entry != null) {
                        if (entry.isFolder()) {
                            This_xx_HistoryManager_0.setCurrentFolder(This_xx_HistoryManager_0.mRoot);
                        }
                        This_xx_HistoryManager_0.add(entry, false);
                        if (entry.isFolder()) {
                            This_xx_HistoryManager_0.mCurrent = (FolderEntry)entry;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The history file lives in the application's "app" directory, under the name given to the
        /// constructor.
        /// </summary>
        public virtual string getHistoryFile() {
            return FileIo.combinePath(Application.getInstance().getDirectory("app"), filename);
        }
    }
}
