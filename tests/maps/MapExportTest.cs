/*
 * Each test works in its own folder under the app directory. kompassMap draws an olive PNG of a
 * given size and writes a Kompass .gvg header that names it. entry wraps a file as a
 * KoamMapEntry_t with the same box as the export area. The tests export two scales to a phone's
 * map folder, derive the zoom steps, check how names are cleaned for the phone, and lay tiles out
 * as a folder tree, a zip and one picture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using dradevex;
using dradevex.gui;
using NUnit.Framework;

[TestFixture]
public class MapExportTest
{
	private string mDir;

	[SetUp]
	public void setUp()
	{
		// The test name keeps the files of the tests apart.
		mDir = Path.Combine(AppDirectorySetUp.AppDir, "export-" + TestContext.CurrentContext.Test.Name);
		Directory.CreateDirectory(mDir);
	}

	private string kompassMap(string name, int scale, int width, int height)
	{
		using (Bitmap bmp = new Bitmap(width, height))
		{
			using (Graphics g = Graphics.FromImage(bmp))
				g.Clear(Color.Olive);
			bmp.Save(Path.Combine(mDir, name + ".png"), ImageFormat.Png);
		}
		// The picture is named relative to the .gvg, and both lie in mDir.
		return MapFiles.write(Path.Combine(mDir, name + ".gvg"), name, "Kompass", scale, 47.4, 11.6, 47.0, 12.2, name + ".png");
	}

	private static KoamMapEntry_t entry(string file, string name, long scale)
	{
		KoamWorldRegion_t r = new KoamWorldRegion_t();
		r.mTopLeft = new Coordinate(47.4, 11.6, 0);
		r.mBottomRight = new Coordinate(47.0, 12.2, 0);
		return new KoamMapEntry_t(name, file, scale, r);
	}

	[Test]
	public void aMapOfTwoScalesGoesAsZoomStepsIntoThePhonesMapFolder()
	{
		string detail = kompassMap("Zillertal25", 25000, 600, 400);
		string overview = kompassMap("Zillertal50", 50000, 300, 200);
		KoamMapExportEx_t export = new KoamMapExportEx_t();
		export.mArea = new KoamArea_t(new Coordinate(47.4, 11.6, 0), new Coordinate(47.0, 12.2, 0));
		// The overview map is added first, yet the steps still start with the 1:25.000 map, as the
		// check on the second step's width shows.
		export.mMaps.Add(entry(overview, "Zillertal 1:50.000", 50000));
		export.mMaps.Add(entry(detail, "Zillertal 1:25.000", 25000));
		ParameterHash hash = new KoamScaleSteps_t(export).toHash();

		string phone = Path.Combine(mDir, "phone");
		Directory.CreateDirectory(phone);
		List<ParameterHash> steps = MobilephoneExportMapForm.getSteps(hash);
		// Exports every step as plain folders into navbr/maps/Zillertal on the phone drive.
		MobilephoneExportMapForm.export(hash, steps, "Zillertal", MobilephoneExportMapForm.ContainerKind.Folder, new ApemapDrive(phone));

		string maps = Path.Combine(phone, "navbr", "maps", "Zillertal");
		Assert.AreEqual(steps.Count, Directory.GetDirectories(maps).Length);
		ParameterHash first = new ParameterHash();
		first.FromFile(Path.Combine(maps, "0", "map.mf"));
		Assert.AreEqual("600", first.GetString("MapWidth"));
		// The 600 by 400 picture of step 0 is cut into 3 columns and 2 rows, which are the 6 PNG
		// files counted next.
		Assert.AreEqual("3", first.GetString("TiledColumns"));
		Assert.AreEqual("2", first.GetString("TiledRows"));
		Assert.AreEqual(6, Directory.GetFiles(Path.Combine(maps, "0", "tiles"), "*.png", SearchOption.AllDirectories).Length);
		ParameterHash second = new ParameterHash();
		second.FromFile(Path.Combine(maps, "1", "map.mf"));
		Assert.AreEqual("300", second.GetString("MapWidth"), "the 1:50.000 map is the second step");

		// A phone that takes maps of at most 500 pixels refuses the 1:1 step.
		string small = Path.Combine(mDir, "smallphone");
		Directory.CreateDirectory(Path.Combine(small, "navbr"));
		// navbr.info limits this phone to a map width of 500 pixels, below step 0's 600.
		File.WriteAllText(Path.Combine(small, "navbr", "navbr.info"), "deviceid=42\nrestriction_max_map_width=500\n");
		Assert.Throws<InvalidDataException>(() => MobilephoneExportMapForm.export(hash, steps, "Zillertal", MobilephoneExportMapForm.ContainerKind.Zip, new ApemapDrive(small)));
		// The refused export leaves no maps folder behind.
		Assert.IsFalse(Directory.Exists(Path.Combine(small, "navbr", "maps")));
	}

	[Test]
	public void scaleStepsDoubleTheZoomFromTheMostDetailedMap()
	{
		string detail = kompassMap("Stubai25", 25000, 10, 10);
		string overview = kompassMap("Stubai50", 50000, 10, 10);
		KoamMapExportEx_t export = new KoamMapExportEx_t();
		export.mArea = new KoamArea_t(new Coordinate(47.4, 11.6, 0), new Coordinate(47.0, 12.2, 0));
		export.mMaps.Add(entry(overview, "S50", 50000));
		export.mMaps.Add(entry(detail, "S25", 25000));
		// A map of scale 100000000 and one outside the area are dropped.
		export.mMaps.Add(entry(detail, "World", 100000000));
		KoamMapEntry_t far = entry(detail, "Far", 25000);
		// Moves Far's box to 10 to 9 N and 10 to 11 E, well away from the area.
		far.mBounds.mTopLeft = new Coordinate(10, 10, 0);
		far.mBounds.mBottomRight = new Coordinate(9, 11, 0);
		export.mMaps.Add(far);

		List<ParameterHash> steps = MobilephoneExportMapForm.getSteps(new KoamScaleSteps_t(export).toHash());

		// There are five steps: 1:1 from S25, then zooms that halve each time. From 2x on, S50 is
		// used; at 2x its scale is 1.0, since 1:50.000 already shows half the detail of 1:25.000,
		// and after that it goes 0.5, 0.25 and 0.125.
		Assert.AreEqual(new[] { "1:1", "Zoom(-) 2x", "Zoom(-) 4x", "Zoom(-) 8x", "Zoom(-) 16x" }, steps.Select(s => s.GetString("name")).ToArray());
		Assert.AreEqual(new[] { "S25", "S50", "S50", "S50", "S50" }, steps.Select(s => s.GetString("desc")).ToArray());
		Assert.AreEqual(new[] { 1.0, 1.0, 0.5, 0.25, 0.125 }, steps.Select(s => s.getDouble("scale", -1)).ToArray());
		// The logicalscale for 16x is 1/16 = 0.0625, counted from the detail map.
		Assert.AreEqual(0.0625, steps[4].getDouble("logicalscale", -1));
	}

	[Test]
	public void mapNamesForThePhoneAreCleanedAndCutToTheirLastWords()
	{
		string adapted = "";
		Assert.IsTrue(NameValidator.validateMapName("Zillertal_25", ref adapted));
		Assert.IsFalse(NameValidator.validateMapName("Großglockner-Süd", ref adapted));
		// ß becomes ss, ü becomes ue, and the hyphen is dropped.
		Assert.AreEqual("GrossglocknerSued", adapted);
		Assert.IsTrue(NameValidator.generateMapNameSuggestion("Wien 1:50.000", ref adapted));
		// "1:50.000" becomes "1zu50T", while the word before it stays.
		Assert.AreEqual("Wien 1zu50T", adapted);
		Assert.IsFalse(NameValidator.validateMapName("Karte der Alpen von West nach Ost", ref adapted));
		// The first two words are dropped and the last five are kept.
		Assert.AreEqual("Alpen von West nach Ost", adapted);
		Assert.IsFalse(NameValidator.validateMapName("Kartenblattbezeichnung_sehr_lang", ref adapted));
		// Here the cut name is 22 + 3 = 25 characters long.
		Assert.AreEqual("tbezeichnung_sehr_lang".Length + 3, adapted.Length);
	}

	[Test]
	public void containersLayTilesOutInFoldersOfTwentyAndHundredOrAsZipEntriesOrOnePicture()
	{
		MemoryStream tile = new MemoryStream();
		// One 256 by 256 PNG stream is reused for every tile.
		using (Bitmap b = new Bitmap(256, 256)) b.Save(tile, ImageFormat.Png);

		using (DirectoryTileContainer dir = new DirectoryTileContainer(Path.Combine(mDir, "d", "tiles.png"), 0, 0))
		{
			// For column 250 and row 45, 250/100 = 2 and 45/100 = 0 give folder 2_0, and 250/20 =
			// 12 and 45/20 = 2 give 12_2.
			dir.addTiled(tile, 250, 45);
			dir.addTiled(tile, 3, 7);
			Assert.AreEqual("20", dir.getProperties()["tileddelimiter"]);
			// Columns and rows are the largest index seen plus one: 251 and 46.
			Assert.AreEqual("251", dir.getProperties()["tiledcolumns"]);
			Assert.AreEqual("46", dir.getProperties()["tiledrows"]);
		}
		Assert.IsTrue(File.Exists(Path.Combine(mDir, "d", "tiles", "2_0", "12_2", "map250_45.png")));
		Assert.IsTrue(File.Exists(Path.Combine(mDir, "d", "tiles", "0_0", "0_0", "map3_7.png")));

		Directory.CreateDirectory(Path.Combine(mDir, "z"));
		// The name tiles.png becomes tiles.zip.
		using (XZipTileContainer zip = new XZipTileContainer(Path.Combine(mDir, "z", "tiles.png"), 2, 1))
		{
			zip.addTiled(tile, 0, 0);
			zip.addTiled(tile, 1, 0);
		}
		using (ZipArchive z = ZipFile.OpenRead(Path.Combine(mDir, "z", "tiles.zip")))
			Assert.AreEqual(new[] { "map0_0.png", "map1_0.png" }, z.Entries.Select(e => e.FullName).OrderBy(n => n).ToArray());

		// A 3 by 2 grid of 256-pixel tiles makes a 768 by 512 picture, even though only one tile
		// is added.
		using (SingleImageTileContainer single = new SingleImageTileContainer(Path.Combine(mDir, "one.png"), 3, 2))
			single.addTiled(tile, 2, 1);
		using (Image one = Image.FromFile(Path.Combine(mDir, "one.png")))
			Assert.AreEqual(new Size(768, 512), one.Size);
	}
}
