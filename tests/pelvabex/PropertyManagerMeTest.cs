using System.IO;
using javax.microedition.io.file;
using NUnit.Framework;
using pelvabex.util;
using shared.valderen.util;

namespace tests.pelvabex
{
	/// <summary>
	/// The program's settings (PropertyManagerMe, which MyLibInitContext hands the core as its
	/// property manager and item-state storage) are kept on disk: after a restart they read back,
	/// a changed one is overwritten in place, and an emptied one falls back to its default.
	/// </summary>
	public class PropertyManagerMeTest
	{
		private string mRoot;

		[SetUp]
		public void setUp()
		{
			mRoot = Path.Combine(Path.GetTempPath(), "pm-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(mRoot);
			FileSystemRegistry.DefaultRoot = mRoot;
			PropertyManagerMe.initStatic();
		}

		[TearDown]
		public void tearDown()
		{
			PropertyManagerMe.initStatic();
			Directory.Delete(mRoot, true);
		}

		/// <summary>A restart: the next getInstance() reads the store from disk again.</summary>
		private static PropertyManagerMe restart()
		{
			PropertyManagerMe.initStatic();
			return PropertyManagerMe.getInstance();
		}

		[Test]
		public void settingsSurviveARestart()
		{
			PropertyManagerMe pm = PropertyManagerMe.getInstance();
			// The record separator '@' inside a value.
			pm.setProperty("user.mail", "bergfex@example.at");
			pm.setProperty("map.last", "Karwendel");
			pm.setProperty("map.last", "Stubai");
			pm.setPropertyMulti("search.dirs", new[] { "C:\\Karten", "D:\\" });
			pm.setItemState("TrackList.sort", "2");

			pm = restart();
			Assert.AreEqual("bergfex@example.at", pm.getProperty("user.mail"));
			Assert.AreEqual("Stubai", pm.getProperty("map.last"));
			Assert.AreEqual(new[] { "C:\\Karten", "D:\\" }, pm.getPropertyMulti("search.dirs"));
			Assert.AreEqual(2, pm.getPropertyInt("TrackList.sort"));
			Assert.IsNull(pm.getPropertyMulti("never.stored"));

			// Changed after the restart: the record read is overwritten, none is added.
			pm.setProperty("map.last", "Zillertal");
			pm = restart();
			Assert.AreEqual("Zillertal", pm.getProperty("map.last"));
			global::javax.microedition.rms.RecordStore rs = global::javax.microedition.rms.RecordStore.openRecordStore(PropertyManagerMe.RECORD_STORE_NAME, false,
				shared.valderen.microedition.lcdui.rms.RecordStoreMode.KEEP_DURING_UNINTSTALL);
			try
			{
				Assert.AreEqual(6, rs.getNumRecords(), "one record a property");
			}
			finally
			{
				rs.closeRecordStore();
			}

			// Emptied: the registered default counts again, also after a restart.
			pm.setProperty("map.last", "");
			pm = restart();
			pm.setPropertyTypeInfo("map.last", "Tirol", new PropertyTypeInfo(PropertyTypeInfo.GRP_MAP, PropertyTypeInfo.TYPE_STRING, 0, "", ""));
			Assert.AreEqual("Tirol", pm.getProperty("map.last"));
			Assert.AreEqual("fallback", pm.getProperty("map.none", "fallback"));
		}
	}
}
