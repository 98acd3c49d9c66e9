using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using dradevex;
using dradevex.Directories;
using NUnit.Framework;

namespace phones
{
	/// <summary>
	/// Phone folders for the tests: a folder at the top of a mounted drive holding navbr, as a
	/// phone mounted as a drive shows it, with or without the app's navbr.info.
	/// </summary>
	public static class TestPhones
	{
		public static string create(bool withInfo)
		{
			string dir = Path.Combine(Path.GetPathRoot(Path.GetTempPath()), "phone-test-" + Guid.NewGuid().ToString("N"));
			string navbr = Directory.CreateDirectory(Path.Combine(dir, "navbr")).FullName;
			Directory.CreateDirectory(Path.Combine(navbr, "tracks"));
			if (withInfo)
				File.WriteAllLines(Path.Combine(navbr, "navbr.info"), new[] { "deviceid=" + Guid.NewGuid().ToString("N"), "microedition.platform=Testphone" });
			return navbr;
		}

		public static void remove(string navbr)
		{
			try { Directory.Delete(Path.GetDirectoryName(navbr), true); } catch (IOException) { }
		}
	}

	public class PhoneSearchTest
	{
		/// <summary>
		/// A navbr folder with its navbr.info at the top of a drive is a phone, named with its
		/// platform; one without navbr.info is not. The device manager reports the same phones.
		/// </summary>
		[Test]
		public void phoneFoldersAreFoundOnlyWithTheirInfo()
		{
			string phone = TestPhones.create(true);
			string noInfo = TestPhones.create(false);
			var manager = new ApemapDeviceManager();
			try
			{
				IApemapDevice[] found = ApemapDriveManagement.getApemapDirectories(ApemapDriveManagement.SearchMode.eNavbr);
				IApemapDevice dev = found.Single(d => d.getRootDir() == phone);
				Assert.AreEqual(phone + " (Testphone)", dev.ToString());
				Assert.AreEqual(Path.Combine(phone, "tracks"), dev.getTrackDir());
				Assert.IsFalse(found.Any(d => d.getRootDir() == noInfo));

				var ready = new ManualResetEvent(false);
				List<IApemapDevice> reported = null;
				manager.DevicesChanged = (state, devices) =>
				{
					if (state == DevicChangedState.Ready) { reported = devices; ready.Set(); }
				};
				manager.start();
				Assert.IsTrue(ready.WaitOne(20000));
				CollectionAssert.Contains(reported, dev);
			}
			finally
			{
				manager.stop();
				TestPhones.remove(phone);
				TestPhones.remove(noInfo);
			}
		}
	}
}
