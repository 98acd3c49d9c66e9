using System;
using System.IO;
using Microsoft.Win32;
using NUnit.Framework;

/// <summary>
/// Points the program's app directory (registry HKEY_CURRENT_USER\Software\valderen, "folder",
/// where dradevex.Properties finds it) at a fresh folder for the whole test run, with a settings
/// file as a user would have one, and puts the old value back afterwards. Programs the tests
/// start read the same value.
/// </summary>
[SetUpFixture]
public class AppDirectorySetUp
{
	private const string KEY = "HKEY_CURRENT_USER\\Software\\valderen";
	public static string AppDir;
	private object mOld;

	[OneTimeSetUp]
	public void setUp()
	{
		AppDir = Path.Combine(Path.GetTempPath(), "ralrivel-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(AppDir);
		File.WriteAllLines(Path.Combine(AppDir, "properties.ini"), new[] { "[settings]", "mapdir=" + Path.Combine(AppDir, "Karten") });
		mOld = Registry.GetValue(KEY, "folder", null);
		Registry.SetValue(KEY, "folder", AppDir);
	}

	[OneTimeTearDown]
	public void tearDown()
	{
		if (mOld != null) Registry.SetValue(KEY, "folder", mOld);
		else using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\valderen", true)) key?.DeleteValue("folder", false);
		try { Directory.Delete(AppDir, true); } catch (IOException) { }
	}
}
