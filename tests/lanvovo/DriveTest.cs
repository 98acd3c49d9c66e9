using System.IO;
using System.Linq;
using dradevex;
using NUnit.Framework;

namespace lanvovo
{
	public class DriveTest
	{
		/// <summary>
		/// The mounted drives are found with their kind, the one holding the temp folder among them,
		/// and a map folder there is loaded in place, not copied to the cache.
		/// </summary>
		[Test]
		public void mountedDrivesAreFoundAndFixedOnesNeedNoCopy()
		{
			string temp = Path.GetFullPath(Path.GetTempPath());
			var drives = HandyDrive.getDrives().Cast<HandyDrive>().ToList();
			HandyDrive holding = drives.Where(d => temp.StartsWith(d.getDrive())).OrderByDescending(d => d.getDrive().Length).FirstOrDefault();
			Assert.IsNotNull(holding, "no drive for " + temp);
			Assert.AreEqual((int)new DriveInfo(holding.getDrive()).DriveType, (int)holding.getDriveType());
			Assert.AreEqual(holding.getDesc(), holding.ToString());

			string maps = Directory.CreateDirectory(Path.Combine(temp, Path.GetRandomFileName())).FullName;
			File.WriteAllText(Path.Combine(maps, "map1.xol"), "x");
			Assert.IsFalse(FileCache.isCopyingRequired(maps));
			Assert.AreEqual(maps, FileCache.getFolderCached(maps));
		}
	}
}
