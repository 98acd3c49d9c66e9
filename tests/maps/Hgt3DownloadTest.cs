/*
 * Zips two SRTM tiles into a Eurasia folder and serves that folder with fileserver.exe under mono
 * on a local port. It then points the server/srtm3 setting there and runs Hgt3DownloadTask for a
 * map around N47, E011 to E013. The second test checks that getHgt3Files cuts an area of 40 by 40
 * degrees down to 11 by 11 tiles around the position.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using dradevex;
using dradevex.CheckedTasks;
using NUnit.Framework;

[TestFixture]
public class Hgt3DownloadTest
{
	[Test]
	public void srtm3TilesOfAMapAreaComeFromTheServerIntoTheHgt3Folder()
	{
		string served = Path.Combine(AppDirectorySetUp.AppDir, "srtm-server");
		Directory.CreateDirectory(Path.Combine(served, "Eurasia"));
		// Only E011 and E012 exist on the server, while the task also asks for E013.
		foreach (string tile in new[] { "N47E011.hgt", "N47E012.hgt" })
		{
			using (ZipArchive zip = ZipFile.Open(Path.Combine(served, "Eurasia", tile + ".zip"), ZipArchiveMode.Create))
			using (StreamWriter w = new StreamWriter(zip.CreateEntry(tile).Open()))
				w.Write("heights of " + tile);
		}
		int port = services.StandIns.freePort();
		string exe = Path.Combine(TestContext.CurrentContext.TestDirectory, "fileserver.exe");
		using (Process server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + served + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
		{
			try
			{
				// Blocks until the server prints its first line, so the requests start only after
				// that.
				server.StandardOutput.ReadLine();
				Properties.inst().setString("server", "srtm3", "http://127.0.0.1:" + port + "/");
				// The map covers N47 E011..E013; the server has no E013 tile.
				Hgt3DownloadTask task = new Hgt3DownloadTask(null, new Coordinate(47.5, 12.5, 0),
					new Coordinate(47.9, 11.2, 0), new Coordinate(47.1, 13.4, 0), "Höhendaten laden?");
				bool finished = false;
				task.TaskFinished += t => finished = true;
				// Longitudes 11.2 to 13.4 at latitude 47 give three tiles: E011, E012 and E013.
				Assert.AreEqual(3, task.Files.Count);
				// run gives 2, because the E013 tile is missing on the server.
				Assert.AreEqual(2, task.run());
				Assert.IsTrue(finished);
				string hgt3 = Path.Combine(AppDirectorySetUp.AppDir, "hgt3");
				Assert.AreEqual("heights of N47E012.hgt", File.ReadAllText(Path.Combine(hgt3, "N47E012.hgt")));
				Assert.IsFalse(File.Exists(Path.Combine(hgt3, "N47E013.hgt")));
				Assert.AreEqual(0, task.run(), "tiles already there are not fetched again");
			}
			finally
			{
				// The server is killed even when an assertion fails.
				server.Kill();
			}
		}
	}

	[Test]
	public void aTooLargeAreaIsCutToElevenByElevenDegreesAroundThePosition()
	{
		bool reduced;
		// The area spans latitudes -20 to 20 and longitudes -20 to 20, and reduced comes back
		// true.
		var files = Hgt3DownloadTask.getHgt3Files(new Coordinate(-0.5, -0.5, 0), new Coordinate(20, -20, 0), new Coordinate(-20, 20, 0), out reduced);
		Assert.IsTrue(reduced);
		Assert.AreEqual(121, files.Count);
		// This gives 11 latitudes from S06 to N04 by 11 longitudes from W006 to E004, 121 names in
		// all; the first and the last are checked.
		Assert.AreEqual("S06W006.hgt", files[0]);
		Assert.AreEqual("N04E004.hgt", files[120]);
	}
}
