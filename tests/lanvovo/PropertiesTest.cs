using System;
using System.IO;
using NUnit.Framework;

namespace lanvovo
{
	public class PropertiesTest
	{
		/// <summary>
		/// The settings file in the app directory is read, and a change is written back to it
		/// beside what was there; missing keys give "" or an exception.
		/// </summary>
		[Test]
		public void settingsAreReadFromAndWrittenToTheAppDirectory()
		{
			var props = dradevex.Properties.inst();
			Assert.AreEqual(AppDirectorySetUp.AppDir, props.getAppDirectory());
			Assert.AreEqual(Path.Combine(AppDirectorySetUp.AppDir, "Karten"), props.getString("settings", "mapdir"));

			Assert.AreEqual("", props.getString("settings", "trackdir"));
			Assert.Throws<Exception>(() => props.getStringThrow("values", "last_save_dir"));

			props.setString("values", "last_save_dir", "/home/u/Touren");
			Assert.AreEqual("/home/u/Touren", props.getStringThrow("values", "last_save_dir"));
			string[] lines = File.ReadAllLines(Path.Combine(AppDirectorySetUp.AppDir, "properties.ini"));
			CollectionAssert.IsSubsetOf(new[] { "[settings]", "mapdir=" + Path.Combine(AppDirectorySetUp.AppDir, "Karten"), "[values]", "last_save_dir=/home/u/Touren" }, lines);
			Assert.AreEqual("last_save_dir=/home/u/Touren", lines[Array.IndexOf(lines, "[values]") + 1]);
		}
	}
}
