using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NUnit.Framework;
using valderen.fileaccess;

namespace phones
{
	/// <summary>
	/// The transfer and listing rules of FileAccessHelpers, on folders of this computer.
	/// </summary>
	public class FileAccessHelpersTest
	{
		private string mDir;

		[SetUp]
		public void setUp()
		{
			mDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "fileaccess-" + Guid.NewGuid().ToString("N"))).FullName;
		}

		[TearDown]
		public void tearDown()
		{
			Directory.Delete(mDir, true);
		}

		private string file(string relative, int size, DateTime changed)
		{
			string path = Path.Combine(mDir, relative);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, Enumerable.Range(0, size).Select(i => (byte)(i * 7 + relative.Length)).ToArray());
			File.SetLastWriteTimeUtc(path, changed);
			return path;
		}

		/// <summary>
		/// A file partly there already is resumed at the remote size: the result is the whole file
		/// once, and the progress counts the bytes that were there, up to the file's length.
		/// In a folder the same holds for each file, the total being the sum of all files, counted
		/// first.
		/// </summary>
		[Test]
		public void uploadResumesAtTheRemoteSize()
		{
			string local = file("local/track.gpx", 300000, DateTime.UtcNow);
			string remoteDir = Directory.CreateDirectory(Path.Combine(mDir, "phone")).FullName;
			File.WriteAllBytes(Path.Combine(remoteDir, "track.gpx"), File.ReadAllBytes(local).Take(100000).ToArray());
			var remote = new DiskFileAccess(remoteDir);

			var calls = new List<long[]>();
			remote.uploadFolderOrFileMulti(new[] { local }, new[] { Path.Combine(remoteDir, "track.gpx") }, null,
				(name, cur, total) => calls.Add(new[] { cur, total }));
			CollectionAssert.AreEqual(File.ReadAllBytes(local), File.ReadAllBytes(Path.Combine(remoteDir, "track.gpx")));
			Assert.Greater(calls.First()[0], 100000);
			CollectionAssert.AreEqual(new long[] { 300000, 300000 }, calls.Last());

			file("folder/a.bin", 200000, DateTime.UtcNow);
			string b = file("folder/sub/b.bin", 300000, DateTime.UtcNow);
			Directory.CreateDirectory(Path.Combine(remoteDir, "folder/sub"));
			File.WriteAllBytes(Path.Combine(remoteDir, "folder/sub/b.bin"), File.ReadAllBytes(b).Take(100000).ToArray());
			calls.Clear();
			remote.uploadFolderOrFileMulti(new[] { Path.Combine(mDir, "folder") }, new[] { Path.Combine(remoteDir, "folder") }, null,
				(name, cur, total) => calls.Add(new[] { cur, total }));
			CollectionAssert.AreEqual(File.ReadAllBytes(b), File.ReadAllBytes(Path.Combine(remoteDir, "folder/sub/b.bin")));
			Assert.AreEqual(200000, new FileInfo(Path.Combine(remoteDir, "folder/a.bin")).Length);
			// first the files found while counting (total 0), then the bytes of the whole folder
			CollectionAssert.AreEqual(new[] { new long[] { 1, 0 }, new long[] { 2, 0 } }, calls.Take(2));
			Assert.IsTrue(calls.Skip(2).All(c => c[1] == 500000 && c[0] <= 500000));
			Assert.Greater(calls.Last()[0], 400000);
		}

		/// <summary>
		/// The recursive listing goes as deep as the nesting limit allows, leaves out what the
		/// filter names (folders with true, files with false) and reports the count found.
		/// </summary>
		[Test]
		public void recursiveListingKeepsToDepthAndFilter()
		{
			DateTime now = DateTime.UtcNow;
			file("root/a.gpx", 10, now);
			file("root/skip.tmp", 10, now);
			file("root/one/b.gpx", 10, now);
			file("root/one/two/c.gpx", 10, now);
			file("root/hidden/d.gpx", 10, now);
			var access = new DiskFileAccess();
			string root = Path.Combine(mDir, "root");
			Func<bool, string, bool> filter = (isDir, path) => isDir ? path.EndsWith("hidden") : path.EndsWith(".tmp");

			long lastCount = 0;
			var two = access.getFileListRecursive(root, filter, 2, (msg, count, total) => lastCount = count);
			CollectionAssert.AreEquivalent(new[] { "a.gpx", "b.gpx" }, two.Select(f => f.Name));
			Assert.AreEqual(2, lastCount);

			var all = access.getFileListRecursive(root, filter, -1, null);
			CollectionAssert.AreEquivalent(new[] { "a.gpx", "b.gpx", "c.gpx" }, all.Select(f => f.Name));
			Assert.AreEqual(Path.Combine(root, "one", "two", "c.gpx"), all.Single(f => f.Name == "c.gpx").FullPathName);
			Assert.IsEmpty(access.getFileListRecursive(root, filter, 0, null));
		}

		/// <summary>
		/// Sorted listings give folders first, each group in the chosen order; entries without
		/// dates (time stamp 0, as some servers list them) are sorted by name instead.
		/// </summary>
		[Test]
		public void sortedListingsPutFoldersFirst()
		{
			DateTime now = DateTime.UtcNow;
			file("list/b.gpx", 1, now.AddDays(-2));
			file("list/a.gpx", 1, now.AddDays(-1));
			file("list/c.gpx", 1, now.AddDays(-3));
			Directory.CreateDirectory(Path.Combine(mDir, "list/z"));
			Directory.CreateDirectory(Path.Combine(mDir, "list/y"));
			Directory.SetLastWriteTimeUtc(Path.Combine(mDir, "list/z"), now.AddDays(-5));
			Directory.SetLastWriteTimeUtc(Path.Combine(mDir, "list/y"), now.AddDays(-6));
			var access = new DiskFileAccess(mDir);

			var newest = access.getFilesSorted("list", FileAccessHelpers.OrderBy_DateDescending);
			CollectionAssert.AreEqual(new[] { "z", "y", "a.gpx", "b.gpx", "c.gpx" }, newest.Select(f => f.Name));
			var byName = access.getFilesSorted("list", FileAccessHelpers.OrderBy_NameDescending);
			CollectionAssert.AreEqual(new[] { "z", "y", "c.gpx", "b.gpx", "a.gpx" }, byName.Select(f => f.Name));

			var undated = new[] { new FileEntry("m", false, 1, 0), new FileEntry("k", false, 1, 5), new FileEntry("l", false, 1, 3) };
			CollectionAssert.AreEqual(new[] { "k", "l", "m" }, FileAccessHelpers.OrderBy_DateAscending(undated).Select(f => f.Name));
			CollectionAssert.AreEqual(new[] { "m", "l", "k" }, FileAccessHelpers.OrderBy_DateDescending(undated).Select(f => f.Name));
		}

		/// <summary>
		/// A folder comes down with its subfolders, each file under its own name.
		/// </summary>
		[Test]
		public void downloadFolderCopiesTheTree()
		{
			DateTime now = DateTime.UtcNow;
			string a = file("phone/tracks/a.gpx", 150000, now);
			string b = file("phone/tracks/2023/b.gpx", 20, now);
			var phone = new DiskFileAccess(Path.Combine(mDir, "phone"));
			string target = Path.Combine(mDir, "pc", "tracks");

			phone.downloadFolder("tracks", target, null);
			CollectionAssert.AreEqual(File.ReadAllBytes(a), File.ReadAllBytes(Path.Combine(target, "a.gpx")));
			CollectionAssert.AreEqual(File.ReadAllBytes(b), File.ReadAllBytes(Path.Combine(target, "2023", "b.gpx")));
		}
	}
}
