/*
 * Folder and file transfer helpers built on top of IFileAccess, plus ordering functions for
 * FileEntry lists. Each bulk upload or download first walks the whole tree with
 * getFilesCountAndSizeRecursive to get a total byte count. It then walks the tree again with an
 * upload or download routine that adds finished file sizes to a running total passed by ref.
 * Progress callbacks always take a (name, current, total) triple. A filter that returns true for a
 * path excludes that folder or file. Remote child paths are built with Path.Combine, so they use
 * the local platform's separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace valderen.fileaccess
{
    public static class FileAccessHelpers
    {
        public static IEnumerable<FileEntry> OrderBy_NameAscending(IEnumerable<FileEntry> entries)
        {
            return entries.OrderBy(f => f.Name);
        }

        public static IEnumerable<FileEntry> OrderBy_NameDescending(IEnumerable<FileEntry> entries)
        {
            return entries.OrderByDescending(f => f.Name);
        }

        /// <summary>
        /// Only the first entry is checked: if its LastChangeTimeStamp is 0, the list is assumed to
        /// have no timestamps and is ordered by name instead. The input may be enumerated up to
        /// three times, so it should be a re-enumerable collection.
        /// </summary>
        public static IEnumerable<FileEntry> OrderBy_DateAscending(IEnumerable<FileEntry> entries)
        {
            if (entries.FirstOrDefault() != null && entries.First().LastChangeTimeStamp == 0)
                return OrderBy_NameAscending(entries);

            return entries.OrderBy(f => f.LastChangeTimeStamp);
        }

        /// <summary>
        /// Mirrors OrderBy_DateAscending, falling back to descending name order when the first
        /// entry has timestamp 0.
        /// </summary>
        public static IEnumerable<FileEntry> OrderBy_DateDescending(IEnumerable<FileEntry> entries)
        {
            if (entries.FirstOrDefault() != null && entries.First().LastChangeTimeStamp == 0)
                return OrderBy_NameDescending(entries);

            return entries.OrderByDescending(f => f.LastChangeTimeStamp);
        }

        public static void uploadFolder(this IFileAccess fileAccess, string localFolder, string remoteFolder,
                                        Func<string, bool> filterFunc, Action<string, long, long> progress)
        {
            // The local tree is read through DiskFileAccess so that the counting and upload passes
            // can use the same IFileAccess-based recursion as the remote side.
            DiskFileAccess dfa = new DiskFileAccess();

            int fileCount = 0;
            long totalSize = 0;
            // During this counting pass, progress receives "Dateien gefunden..." with the running
            // file count and 0 as the total, before any bytes are sent.
            getFilesCountAndSizeRecursive(dfa, localFolder, filterFunc, ref fileCount, ref totalSize, progress);

            long totalBytesTransfered = 0;
            uploadFolderInternal(fileAccess, dfa, localFolder, remoteFolder, filterFunc, progress, ref totalBytesTransfered, totalSize);
        }

        /// <summary>
        /// Returns directories first and plain files after them, with orderBy applied to each group
        /// separately. A null orderBy keeps the order returned by getFiles within each group.
        /// </summary>
        public static List<FileEntry> getFilesSorted(this IFileAccess fileAccess, string path, Func<IEnumerable<FileEntry>, IEnumerable<FileEntry>> orderBy)
        {
            List<FileEntry> files = fileAccess.getFiles(path);

            List<FileEntry> dirs = new List<FileEntry>();
            List<FileEntry> plainFiles = new List<FileEntry>();
            files.ForEach(fe => { if(fe.IsDirectory) dirs.Add(fe); else plainFiles.Add(fe); });

            IEnumerable<FileEntry> sortedDirs = orderBy == null ? dirs : orderBy(dirs);
            IEnumerable<FileEntry> sortedFiles = orderBy == null ? plainFiles : orderBy(plainFiles);

            return sortedDirs.Concat(sortedFiles).ToList();
        }

        /// <summary>
        /// localFolders and remoteFolders are paired by index, so remoteFolders needs at least as
        /// many elements as localFolders. An element may be a directory, which is uploaded
        /// recursively, or a single file, where remoteFolders[i] is the file's full remote path.
        /// </summary>
        public static void uploadFolderOrFileMulti(this IFileAccess fileAccess, string[] localFolders, string[] remoteFolders,
                                                Func<string, bool> filterFunc, Action<string, long, long> progress)
        {
            DiskFileAccess dfa = new DiskFileAccess();

            long totalSize = 0;
            // A first pass sums the sizes of every entry so that progress can report against one
            // grand total. fileCount is reset for each folder, so counting-phase progress restarts
            // at 1 per folder.
            foreach (var localFolder in localFolders)
            {
                int fileCount = 0;
                long size = 0;

                if (Directory.Exists(localFolder))
                {
                    getFilesCountAndSizeRecursive(dfa, localFolder, filterFunc, ref fileCount, ref size, progress);
                }
                else
                    size = new FileInfo(localFolder).Length;

                totalSize += size;
            }

            long totalBytesTransfered = 0;

            for (int i = 0; i < localFolders.Length; ++i)
            {
                if(Directory.Exists(localFolders[i]))
                {
                    long folderBytesTransfered = 0;
                    // uploadFolderInternal counts from zero for each folder, so the wrapper adds
                    // the bytes of the entries already finished. For example, 5,000,000 bytes from
                    // earlier entries plus 120,000 in this folder is reported as 5,120,000.
                    uploadFolderInternal(fileAccess, dfa, localFolders[i], remoteFolders[i], filterFunc, (file, cur, total) =>
                    {
                               progress(file, totalBytesTransfered + cur, totalSize);
                    }, ref folderBytesTransfered, totalSize);
                    totalBytesTransfered += folderBytesTransfered;
                }
                else
                {
                    // The remote target is the parent directory of remoteFolders[i]; the uploaded
                    // file keeps its local name there.
                    string remoteFolderToSend = Path.GetDirectoryName(remoteFolders[i]);
                    FileEntry fileToCheck = null;
                    try
                    {
                        // An existing remote file with the same name supplies its size as the
                        // resume offset. Any listing error is swallowed, and the offset stays 0.
                        fileToCheck = fileAccess.getFiles(remoteFolderToSend).Where(entry => entry.Name == Path.GetFileName(localFolders[i])).ElementAtOrDefault(0);
                    }
                    catch (Exception)
                    {

                    }

                    long remotefilesize = fileToCheck != null ? fileToCheck.FileSize : 0;
                    long localtotal = totalBytesTransfered;

                    // localtotal holds the last reported position. If the upload raises no
                    // callbacks, totalBytesTransfered stays unchanged for this file.
                    fileAccess.upload(localFolders[i], remoteFolderToSend, remotefilesize, (file, cur, total) =>
                    {
                        localtotal = totalBytesTransfered + cur;
                        progress(file, localtotal, totalSize);
                    });

                    totalBytesTransfered = localtotal;
                }
            }
        }

        /// <summary>
        /// Copies between two IFileAccess backends by way of a local temporary file. Directories
        /// are recreated under destFolder with the source folder's name and filled recursively.
        /// </summary>
        public static void transferFolderOrFile(IFileAccess source, FileEntry sourceEntry, IFileAccess dest, FileEntry destFolder,
                                                Func<string, string> fileConverter/*rename file while transfering, can be null*/)
        {
            if(sourceEntry.IsDirectory)
            {
                string folderName = Path.GetFileName(sourceEntry.FullPathName);
                FileEntry dir = dest.createDirectory(destFolder, folderName);
                source.getFiles(sourceEntry.FullPathName).ForEach(fe => transferFolderOrFile(source, fe, dest, dir, fileConverter));
            }
            else
            {
                // GetTempFileName creates a file with a unique name. Deleting that file and making
                // a directory of the same name gives a private folder in which the downloaded file
                // keeps its original name.
                string localTempFolder = Path.GetTempFileName();
                File.Delete(localTempFolder);
                Directory.CreateDirectory(localTempFolder);

                string localPath = Path.Combine(localTempFolder, Path.GetFileName(sourceEntry.FullPathName));

                try
                {
                    source.download(sourceEntry.FullPathName, Path.Combine(localTempFolder, Path.GetFileName(sourceEntry.FullPathName)), null);

                    // The converter gets the downloaded path and returns the path that is actually
                    // uploaded, always with resume offset 0.
                    if (fileConverter != null) localPath = fileConverter(localPath);
                    dest.upload(localPath, destFolder.FullPathName, 0, null);
                }
                finally
                {
                    // Runs even if the download, conversion or upload throws, so the temporary
                    // folder is removed on both paths.
                    if (Directory.Exists(localTempFolder)) Directory.Delete(localTempFolder, true);
                }
            }
        }

        /// <summary>
        /// Downloads into the empty file that GetTempFileName creates and returns its path. The
        /// file is not deleted here.
        /// </summary>
        public static string downloadFileToTempfile(this IFileAccess fileAccess, string remoteFile)
        {
            string localTempFolder = Path.GetTempFileName();
            fileAccess.download(remoteFile, localTempFolder, null);

            return localTempFolder;
        }

        public static void downloadFolder(this IFileAccess fileAccess, string remoteFolder, string localFolder, Action<string, long, long> progress)
        {
            int fileCount = 0;
            long totalSize = 0;
            getFilesCountAndSizeRecursive(fileAccess, remoteFolder, null, ref fileCount, ref totalSize, progress);

            long totalBytesRead = 0;
            // The wrapper ignores the per-file byte count and reports the captured totalBytesRead,
            // which downloadFolderInternal advances only after each file completes. Reported
            // progress therefore moves in whole-file steps.
            downloadFolderInternal(fileAccess, remoteFolder, localFolder, (filename, bytesread, total) =>
            {
                if (progress != null) progress(filename, totalBytesRead, totalSize);
            }, ref totalBytesRead, totalSize);
        }

        /// <summary>
        /// filterFunc receives (isDirectory, path) and excludes the item when it returns true. A
        /// negative maxNestingLevel means no depth limit. With 0 nothing is listed, and with 1 only
        /// files directly in remoteFolder are returned.
        /// </summary>
        public static List<FileEntry> getFileListRecursive(this IFileAccess fileAccess, string remoteFolder,
                                               Func<bool, string, bool> filterFunc,
                                               int maxNestingLevel,
                                               Action<string, long, long> progress)
        {
            List<FileEntry> ret_files = new List<FileEntry>();

            getFileListRecursiveInternal(fileAccess, remoteFolder, filterFunc, 0, maxNestingLevel, progress, ret_files);

            return ret_files;
        }

        private static void getFileListRecursiveInternal(IFileAccess fileAccess, string remoteFolder,
                                               Func<bool, string, bool> filterFunc, int nestingLevel, int maxNestingLevel,
                                               Action<string, long, long> progress,
                                               List<FileEntry> ret_files)
        {
            // With maxNestingLevel 2, the root (level 0) and its direct subfolders (level 1) are
            // listed. Their subfolders reach level 2 and return here.
            if(maxNestingLevel >= 0 && nestingLevel >= maxNestingLevel)
            {
                return;
            }
            // The root folder itself also passes through the directory filter, so excluding it
            // yields an empty result.
            if (filterFunc != null && filterFunc(true, remoteFolder))
            {
                return;
            }

            List<FileEntry> remoteEntries = fileAccess.getFiles(remoteFolder);
            foreach (FileEntry entry in remoteEntries)
            {
                if (entry.IsDirectory)
                {
                    getFileListRecursiveInternal(fileAccess, Path.Combine(remoteFolder, entry.Name),
                                                      filterFunc,
                                                      nestingLevel+1, maxNestingLevel,
                                                      progress,
                                                      ret_files);
                }
                else
                {
                    if (filterFunc == null || !filterFunc(false, entry.FullPathName))
                    {
                        ret_files.Add(entry);
                    }

                    // Progress fires for every file seen, including excluded ones, and carries the
                    // count of accepted files.
                    if (progress != null) progress("Dateien gefunden...", ret_files.Count, 0);
                }
            }
        }

        private static void getFilesCountAndSizeRecursive(this IFileAccess fileAccess, string remoteFolder,
                                                          Func<string, bool> filterFunc,
                                                          ref int fileCount, ref long totalSize,
                                                          Action<string, long, long> progress)
        {
            // Both folders and files are tested with the same path-only filter. Only files that
            // pass are counted, and only they add FileSize and trigger progress.
            if (filterFunc != null && filterFunc(remoteFolder))
            {
                return;
            }

            List<FileEntry> remoteEntries = fileAccess.getFiles(remoteFolder);
            foreach (FileEntry entry in remoteEntries)
            {
                if (entry.IsDirectory)
                {
                    getFilesCountAndSizeRecursive(fileAccess, Path.Combine(remoteFolder, entry.Name), filterFunc, ref fileCount, ref totalSize, progress);
                }
                else
                {
                    if (filterFunc == null || !filterFunc(Path.Combine(remoteFolder, entry.Name)))
                    {
                        ++fileCount;
                        totalSize += entry.FileSize;

                        if (progress != null) progress("Dateien gefunden...", fileCount, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Recursively uploads localFolder into remoteFolder and resumes files that already exist
        /// remotely. totalBytesTransfered is shared by ref across the recursion and grows by each
        /// file's full size after its upload returns.
        /// </summary>
        private static void uploadFolderInternal(this IFileAccess fileAccess, DiskFileAccess dfa, string localFolder, string remoteFolder,
                                                 Func<string, bool> filterFunc,
                                                 Action<string, long, long> progress,
                                                 ref long totalBytesTransfered, long totalBytes)
        {
            long lastProgress = 0;
            if (filterFunc != null && filterFunc(localFolder)) return;

            List<FileEntry> remoteEntries = new List<FileEntry>();
            //remote folder may not existent:
            try
            {
                remoteEntries = fileAccess.getFiles(remoteFolder);
            }
            catch (Exception)
            {

            }

            List<FileEntry> localEntries = dfa.getFiles(localFolder);
            foreach (FileEntry fe in localEntries)
            {
                // bytesBefore is fixed per entry so that the callback can add the file's own
                // progress to the bytes finished before it.
                long bytesBefore = totalBytesTransfered;
                if (fe.IsDirectory)
                {
                    uploadFolderInternal(fileAccess, dfa, Path.Combine(localFolder, fe.Name), Path.Combine(remoteFolder, fe.Name), filterFunc,
                                         progress, ref totalBytesTransfered, totalBytes); //subfolder
                }
                else
                {
                    string localPath = Path.Combine(localFolder, fe.Name);
                    if (filterFunc != null && filterFunc(localPath)) continue;

                    // The size of a remote entry with the same name is passed as the offset at
                    // which to continue the upload.
                    FileEntry fceResume = remoteEntries.Where(entry => entry.Name == fe.Name).ElementAtOrDefault(0);
                    long fileSizeToTransfer = fceResume != null ? fceResume.FileSize : 0;

                    fileAccess.upload(localPath, remoteFolder, fileSizeToTransfer, (filename, dataread, totalsize) =>
                    {
                        long totalRead = bytesBefore + dataread;
                        // Progress is throttled to steps of more than 100,000 bytes. For example,
                        // from lastProgress 0, a read of 150,000 reports, and a later read of
                        // 200,000 is skipped because the difference is only 50,000. lastProgress
                        // is local to each folder call.
                        if(totalRead- lastProgress > 100000)
                        {
                            lastProgress = totalRead;
                            if (progress != null) progress(filename, totalRead, totalBytes);
                        }
                    });

                    // The full local size is added even when part of the file was skipped by
                    // resuming, so the total stays consistent with the size computed in the
                    // counting pass.
                    totalBytesTransfered += fe.FileSize;
                }
            }
        }

        /// <summary>
        /// Mirrors uploadFolderInternal for downloads, without filtering or resuming. Every remote
        /// file is downloaded in full, and local folders are created as the recursion reaches them.
        /// </summary>
        private static void downloadFolderInternal(this IFileAccess fileAccess, string remoteFolder, string localFolder, Action<string, long, long> progress,
                                                   ref long totalBytesRead, long totalBytes)
        {
            long lastProgress = 0;
            // CreateDirectory also creates any missing parent folders and does nothing if the
            // folder exists already.
            Directory.CreateDirectory(localFolder);

            List<FileEntry> remoteEntries = fileAccess.getFiles(remoteFolder);
            foreach (FileEntry fe in remoteEntries)
            {
                long bytesBefore = totalBytesRead;
                if (fe.IsDirectory)
                {
                    downloadFolderInternal(fileAccess, Path.Combine(remoteFolder, fe.Name), Path.Combine(localFolder, fe.Name),
                                                 progress, ref totalBytesRead, totalBytes); //subfolder recursive
                }
                else
                {
                    fileAccess.download(Path.Combine(remoteFolder, fe.Name), Path.Combine(localFolder, fe.Name), (filename, dataread, totalsize) =>
                    {
                        long totalRead = bytesBefore + dataread;
                        // Uses the same throttle of more than 100,000 bytes as the upload path,
                        // with lastProgress reset for each folder call.
                        if (totalRead - lastProgress > 100000)
                        {
                            lastProgress = totalRead;
                            if (progress != null) progress(filename, totalRead, totalBytes);
                        }
                    });

                    totalBytesRead += fe.FileSize;
                }
            }
        }
    }
}
