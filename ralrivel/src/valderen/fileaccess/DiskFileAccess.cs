/*
 * Gives file access on the local disk. The roots are either the one given root or every ready
 * drive, and paths are placed below that root when one is set. Listing turns each item of a folder
 * into a FileEntry with its size and its last write time in milliseconds since the Unix epoch.
 * Upload and download share one copy routine that moves 64 KiB blocks and reports progress after
 * each block. Delete works through folders depth first.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace valderen.fileaccess
{
    /// <summary>
    /// IFileAccess on the local file system. Without a root the drives are the roots; with one,
    /// relative paths are taken below it.
    /// </summary>
    public class DiskFileAccess : IFileAccess
    {
        private const int BufferSize = 64 * 1024;
        /// <summary>
        /// Change times are counted from this UTC instant, so a file last written one second after
        /// it gets 1000.
        /// </summary>
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private readonly String root;

        public DiskFileAccess()
        {
        }

        public DiskFileAccess(String root)
        {
            this.root = root;
        }

        public void Dispose()
        {
        }

        public List<RootEntry> getRoots()
        {
            List<RootEntry> roots = new List<RootEntry>();
            if (root != null)
            {
                roots.Add(new RootEntry(root, true));
                return roots;
            }
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // Drives that are not ready, such as an empty card reader, are left out so that
                // listing them cannot fail.
                if (drive.IsReady) roots.Add(new RootEntry(drive.Name, true));
            }
            return roots;
        }

        public String RemoveRoot(String str)
        {
            // With no root, the drive part is stripped, so "C:\maps\a.am8" becomes "maps\a.am8".
            // Leading separators are then trimmed so the result is always relative.
            String prefix = root ?? Path.GetPathRoot(str);
            if (!String.IsNullOrEmpty(prefix) && str.StartsWith(prefix))
                str = str.Substring(prefix.Length);
            return str.TrimStart('/', '\\');
        }

        private String fullPath(String path)
        {
            // Path.Combine returns its second argument when that is rooted, so absolute paths such
            // as FileEntry.FullPathName pass through unchanged.
            return root == null ? path : Path.Combine(root, path);
        }

        public List<FileEntry> getFiles(String path)
        {
            List<FileEntry> entries = new List<FileEntry>();
            DirectoryInfo dir = new DirectoryInfo(fullPath(path));
            foreach (FileSystemInfo info in dir.GetFileSystemInfos())
            {
                entries.Add(createEntry(info));
            }
            return entries;
        }

        private static FileEntry createEntry(FileSystemInfo info)
        {
            bool isDir = (info.Attributes & FileAttributes.Directory) != 0;
            // Folders report size 0. Every other item is a FileInfo, so the cast holds.
            long size = isDir ? 0 : ((FileInfo)info).Length;
            long changed = (long)(info.LastWriteTimeUtc - Epoch).TotalMilliseconds;
            return new FileEntry(info.Name, isDir, size, changed) { FullPathName = info.FullName };
        }

        /// <summary>
        /// Copies localFile into remoteFolder under its own name. A non-zero sizeOfexistingFile
        /// resumes: the target keeps its first bytes and only the rest of the local file is
        /// written. Progress gives the position in the file and the file's length.
        /// </summary>
        public void upload(String localFile, String remoteFolder, long sizeOfexistingFile, Action<String, long, long> progress)
        {
            String folder = fullPath(remoteFolder);
            Directory.CreateDirectory(folder);
            copy(localFile, Path.Combine(folder, Path.GetFileName(localFile)), sizeOfexistingFile, progress);
        }

        public void download(String remoteFile, String localFolder, Action<String, long, long> progress)
        {
            copy(fullPath(remoteFile), localFolder, 0, progress);
        }

        private static void copy(String source, String target, long offset, Action<String, long, long> progress)
        {
            using (FileStream input = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (FileStream output = new FileStream(target, offset > 0 ? FileMode.OpenOrCreate : FileMode.Create, FileAccess.Write))
            {
                long total = input.Length;
                // A resume point past the end of either file cannot be trusted, so the copy starts
                // over. With input 10000, existing output 4000 and offset 3000, the output is cut
                // to 3000 and reading starts at byte 3000.
                if (offset > total || offset > output.Length) offset = 0;
                input.Position = offset;
                output.SetLength(offset);
                output.Position = offset;

                String name = Path.GetFileName(source);
                byte[] buffer = new byte[BufferSize];
                // Position counts from the offset, so progress reaches the file's total length
                // even when resuming.
                long position = offset;
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    position += read;
                    if (progress != null) progress(name, position, total);
                }
            }
        }

        public void delete(FileEntry fe, Action<String, long, long> progress)
        {
            String path = fullPath(fe.FullPathName);
            if (fe.IsDirectory)
            {
                // Directory.Delete without the recursive flag fails on a folder that is not empty,
                // so the children are removed first.
                getFiles(path).ForEach(f => delete(f, progress));
                Directory.Delete(path);
            }
            else
            {
                File.Delete(path);
                // Progress comes once per deleted file, reporting its whole size. Folders
                // themselves report nothing.
                if (progress != null) progress(fe.Name, fe.FileSize, fe.FileSize);
            }
        }

        public FileEntry createDirectory(FileEntry root, String dirName)
        {
            DirectoryInfo dir = Directory.CreateDirectory(Path.Combine(fullPath(root.FullPathName), dirName));
            return createEntry(dir);
        }

        public void renameEntry(FileEntry fe, String newName)
        {
            String path = fullPath(fe.FullPathName);
            // The new name stays in the entry's own folder, so this call only renames and never
            // moves to another folder.
            String target = Path.Combine(Path.GetDirectoryName(path), newName);
            if (fe.IsDirectory)
                Directory.Move(path, target);
            else
                File.Move(path, target);
        }
    }
}
