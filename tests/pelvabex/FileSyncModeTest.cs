using System;
using System.IO;
using NUnit.Framework;
using pelvabex.plugins.FileSync;
using shared.valderen.io;

namespace tests.pelvabex
{
	/// <summary>
	/// The name on the sync server of a local file the desktop deleted (FileSyncConnector asks
	/// FileSyncMode.TRACKS for it before marking the server's copy deleted).
	/// </summary>
	public class FileSyncModeTest
	{
		private class Folders : IAbsoluteDirectoryPathProvider
		{
			private readonly string mTracks;

			public Folders(string tracks)
			{
				mTracks = tracks;
			}

			public string getDirectory(string folder)
			{
				return folder == "tracks" ? mTracks : "/elsewhere/" + folder;
			}
		}

		[Test]
		public void remoteNameIsTheFolderAndThePathBelowTheLocalFolder()
		{
			FileSyncMode tracks = FileSyncMode.TRACKS;
			Folders unix = new Folders("file:///home/u/Tracks");
			Assert.AreEqual("tracks/2012/tour.gpx", tracks.getRemoteFile(unix, "/home/u/Tracks/2012/tour.gpx"));
			Assert.AreEqual("tracks/tour.gpx", tracks.getRemoteFile(unix, "file:///home/u/Tracks/tour.gpx"));
			// Only whole folder names count: a folder that merely starts alike is outside.
			Assert.IsNull(tracks.getRemoteFile(unix, "/home/u/TracksOld/tour.gpx"));
			Assert.IsNull(tracks.getRemoteFile(unix, "/home/u/tour.gpx"));

			Folders windows = new Folders("file:///C:/Users/u/Tracks/");
			Assert.AreEqual("tracks/a/b.gpx", tracks.getRemoteFile(windows, "C:\\Users\\u\\Tracks\\a\\b.gpx"));
		}

		[Test]
		public void localEndpointGivesAFileItGetsTheSyncedTime()
		{
			string dir = Path.Combine(Path.GetTempPath(), "localsync-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// 2012-06-01 08:00:00 UTC, as FileList entries carry it.
			new LocalFileSyncEndpoint("file:///" + dir.Replace('\\', '/').TrimStart('/')).putFile(
				new java.io.ByteArrayInputStream(new byte[5000]), "tour.gpx", 1338537600000L);
			Assert.AreEqual(new DateTime(2012, 6, 1, 8, 0, 0, DateTimeKind.Utc), File.GetLastWriteTimeUtc(Path.Combine(dir, "tour.gpx")));
			Directory.Delete(dir, true);
		}
	}
}
