/*
 * Serves a fresh temp folder over FTP on a free local port and drives the server through the
 * desktop client: listing, downloading and uploading. Each test gets its own folder pair under one
 * GUID-named dir: "app" is the served root and "ape" is reached only through the "tracks"
 * redirect. The nested Server hooks the server's callbacks so setUp can wait for the socket before
 * connecting and the test can see which files were retrieved. tearDown disposes the client, stops
 * the server and then deletes the whole dir.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using NUnit.Framework;
using valderen.fileaccess;
using valderen.ftp.server;

namespace tests.sharedlib
{
	/// <summary>
	/// The phone app's FTP server serving a folder on a port, with the desktop's FtpFileAccess as
	/// its client.
	/// </summary>
	public class FtpServerTest
	{
		private class Server : FtpServer
		{
			/// <summary>
			/// Set once the server socket exists; setUp waits on it for up to 10 seconds so the
			/// client never connects too early.
			/// </summary>
			public readonly ManualResetEvent Listening = new ManualResetEvent(false);
			/// <summary>
			/// Each name the server reports before a retrieval, in order; the test expects exactly
			/// one entry, the downloaded path.
			/// </summary>
			public readonly List<string> Retrieved = new List<string>();

			public override void onServerSocketCreated()
			{
				Listening.Set();
			}

			public override void onBeforeRetr(string filename)
			{
				Retrieved.Add(filename);
			}
		}

		private string mRoot;
		private string mTracks;
		private Server mServer;
		private FtpFileAccess mClient;

		[SetUp]
		public void setUp()
		{
			// Both served folders sit under this one dir, so tearDown removes everything by
			// deleting the parent of mRoot.
			string dir = Path.Combine(Path.GetTempPath(), "ftp-" + System.Guid.NewGuid().ToString("N"));
			mRoot = Path.Combine(dir, "app");
			mTracks = Path.Combine(dir, "ape");
			Directory.CreateDirectory(Path.Combine(mRoot, "maps"));
			Directory.CreateDirectory(mTracks);
			File.WriteAllText(Path.Combine(mRoot, "maps", "alps.txt"), "alpine map");
			File.WriteAllText(Path.Combine(mTracks, "walk.gpx"), "<gpx/>");

			// freePort stops its probe listener before returning, so the port is only known to be
			// free at that moment.
			int port = services.StandIns.freePort();

			FtpConfig config = new FtpConfig(port, mRoot, "");
			// "tracks" does not exist under mRoot, yet the root listing must show it beside
			// "maps", backed by mTracks.
			config.addRedirect("tracks", mTracks);
			mServer = new Server();
			mServer.startAsync(config);
			// startAsync returns at once; without this wait the client could connect before
			// anything listens.
			Assert.IsTrue(mServer.Listening.WaitOne(10000), "server listening");
			mClient = new FtpFileAccess("ftp://" + mServer.getLocalAddress() + ":" + port);
		}

		[TearDown]
		public void tearDown()
		{
			mClient.Dispose();
			mServer.stop();
			Directory.Delete(Path.GetDirectoryName(mRoot), true);
		}

		[Test]
		public void listsDownloadsAndStoresFilesOfTheServedFolderAndItsRedirect()
		{
			List<FileEntry> root = mClient.getFiles("/");
			CollectionAssert.AreEquivalent(new[] { "maps", "tracks" }, root.Select(e => e.Name).ToArray());
			Assert.IsTrue(root.All(e => e.IsDirectory));

			FileEntry map = mClient.getFiles("/maps").Single();
			Assert.AreEqual("alps.txt", map.Name);
			// "alpine map" is 10 ASCII characters, so the file is 10 bytes.
			Assert.AreEqual(10, map.FileSize);

			string local = Path.Combine(Path.GetDirectoryName(mRoot), "fetched.gpx");
			mClient.download("/tracks/walk.gpx", local, null);
			Assert.AreEqual("<gpx/>", File.ReadAllText(local));
			// The recorded name is the client's virtual path, with the redirect name still in it.
			CollectionAssert.AreEqual(new[] { "/tracks/walk.gpx" }, mServer.Retrieved);

			File.WriteAllText(local, "new track");
			// day2 did not exist before; the file keeps its local name and must show up in
			// mTracks, so the upload went through the redirect.
			mClient.upload(local, "/tracks/day2", 0, null);
			Assert.AreEqual("new track", File.ReadAllText(Path.Combine(mTracks, "day2", "fetched.gpx")));
		}
	}
}
