/*
 * NUnit tests that drive file access through Connector.open with file URLs inside a fresh
 * temporary folder that each test makes the default root. They check creating, appending, filtered
 * and unfiltered listing, renaming onto an existing file, deleting, the root listing and a
 * directory copy; setUp and tearDown bracket every test, so no test sees another's files.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using javax.microedition.io;
using javax.microedition.io.file;
using NUnit.Framework;

namespace tests.javax
{
	/// <summary>
	/// Files written, listed, renamed and deleted through Connector.open("file:...").
	/// </summary>
	public class FileConnectionTest
	{
		private string mRoot;
		private string mRootUrl;

		[SetUp]
		public void setUp()
		{
			// A GUID in the name keeps each test's folder apart; tearDown removes it with its
			// contents.
			mRoot = Path.Combine(Path.GetTempPath(), "jio-fc-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(mRoot);
			FileSystemRegistry.DefaultRoot = mRoot;
			// The trailing slash lets the tests append names straight onto the root URL.
			mRootUrl = FileSystemRegistry.toUrl(mRoot) + "/";
		}

		[TearDown]
		public void tearDown()
		{
			Directory.Delete(mRoot, true);
		}

		private static FileConnection open(string url)
		{
			return (FileConnection)Connector.open(url, Connector.READ_WRITE);
		}

		private static List<string> names(java.util.Enumeration<string> e)
		{
			// Drains the enumeration into a list so CollectionAssert compares the entries and
			// their order.
			List<string> list = new List<string>();
			while (e.hasMoreElements())
			{
				list.Add(e.nextElement());
			}
			return list;
		}

		[Test]
		public void fileIsWrittenListedRenamedAndDeleted()
		{
			FileConnection dir = open(mRootUrl + "tracks");
			Assert.IsFalse(dir.exists());
			Assert.IsTrue(dir.mkdir());
			Assert.AreEqual(mRootUrl + "tracks/", dir.getURL());

			FileConnection fc = open(dir.getURL() + "a.trk");
			fc.create();
			java.io.OutputStream os = fc.openOutputStream();
			os.write(Encoding.ASCII.GetBytes("track"));
			os.close();
			// Opening at offset fileSize (5) appends "+more" after "track": 5 + 5 = 10 bytes, as
			// checked next.
			os = fc.openOutputStream(fc.fileSize());
			os.write(Encoding.ASCII.GetBytes("+more"));
			os.close();
			Assert.AreEqual(10, fc.fileSize());
			Assert.AreEqual("a.trk", fc.getName());
			// getPath gives the parent folder, so with the scheme it equals the directory URL.
			Assert.AreEqual(dir.getURL(), "file://" + fc.getPath());

			open(dir.getURL() + "b.gpx").create();
			open(dir.getURL() + "sub/").mkdir();
			// Directories are listed with a trailing slash.
			CollectionAssert.AreEqual(new[] { "a.trk", "b.gpx", "sub/" }, names(dir.list()));
			// "*.TRK" matches "a.trk", so the filter ignores case.
			CollectionAssert.AreEqual(new[] { "a.trk" }, names(dir.list("*.TRK", false)));

			// A rename onto an existing file replaces it, as writing to a temporary name needs.
			fc.rename("b.gpx");
			Assert.AreEqual(dir.getURL() + "b.gpx", fc.getURL());
			CollectionAssert.AreEqual(new[] { "b.gpx", "sub/" }, names(dir.list()));
			Assert.AreEqual("track+more", new StreamReader(fc.openInputStream().getNetStream()).ReadToEnd());

			fc.delete();
			Assert.IsFalse(fc.exists());
			Assert.AreEqual(-1, fc.fileSize());
			// The folder still holds sub/, so deleting it throws.
			Assert.Throws<java.io.IOException>(() => dir.delete());
			Assert.Throws<java.io.IOException>(() => fc.openInputStream());
		}

		[Test]
		public void defaultRootIsTheFirstRoot()
		{
			java.util.Enumeration<shared.valderen.io.IRootCandidate> roots = FileSystemRegistry.listRoots();
			shared.valderen.io.IRootCandidate root = roots.nextElement();
			Assert.AreEqual(shared.valderen.io.RootCandidateType.TYPE_INTERN, root.getType());
			Assert.IsTrue(open(root.getUrl()).isDirectory());
			Assert.AreEqual(mRoot.Replace('\\', '/'), FileSystemRegistry.RemoveFileUrlPraefix("file:///" + mRoot.Replace('\\', '/')));
		}

		[Test]
		public void directoryCopyReadsUpperCaseNames()
		{
			Directory.CreateDirectory(Path.Combine(mRoot, "old", "Sub"));
			File.WriteAllText(Path.Combine(mRoot, "old", "Sub", "Tour.GPX"), "track");
			global::pelvabex.io.FileIo.copyDirectory(mRootUrl + "old/", mRootUrl + "new/", null, null);
			// The copy is expected to write lower-case names: Sub/Tour.GPX arrives as
			// sub/tour.gpx.
			Assert.AreEqual("track", File.ReadAllText(Path.Combine(mRoot, "new", "sub", "tour.gpx")));
		}
	}
}
