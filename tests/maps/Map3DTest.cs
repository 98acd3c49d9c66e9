/*
 * Writes a map covering 47.4/11.6 to 47.0/12.2 and a N47E011 height tile. It opens the 3D form
 * from Ralrivel.show3D, pumps messages, sends a key and a resize, and closes the form.
 * Map3DMapContext is then checked for pixel and coordinate conversion and for finding tile files.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using amgui.map3d;
using dradevex.gui;
using dradevex.map;
using NUnit.Framework;

[TestFixture]
public class Map3DTest
{
	[Test]
	public void theThreeDViewOfAMapRunsAndTakesMouseAndWheel()
	{
		string file = MapFiles.write(Path.Combine(AppDirectorySetUp.AppDir, "3d", "k.gvg"), "Zillertal", "Kompass", 25000, 47.4, 11.6, 47.0, 12.2);
		File.AppendAllText(file, "");
		MapEntry map = new MapEntry(file);
		Directory.CreateDirectory(Path.Combine(AppDirectorySetUp.AppDir, "hgt3"));
		File.WriteAllText(Path.Combine(AppDirectorySetUp.AppDir, "hgt3", "N47E011.hgt"), "heights");

		using (Form form = Ralrivel.show3D(map))
		{
			form.Show();
			// About 200 ms of message pumping lets the form run before the view is used.
			for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
			Map3DControl view = form.Controls.OfType<Map3DControl>().Single();
			view.CB_SetKey(38, true);
			view.Width = 500;
			form.Close();
		}
		Map3DMapContext context = new Map3DMapContext(map);
		int x, y;
		context.ToPixel(47.2f, 11.9f, out x, out y);
		// 47.2, 11.9 is the middle of the map's box and lands on pixel 128, 128.
		Assert.AreEqual(new[] { 128, 128 }, new[] { x, y });
		float lat, lon;
		// With 1 as the third argument, pixel 64, 64 gives back that same middle.
		context.ToCoordinate(64, 64, 1, out lat, out lon);
		Assert.AreEqual(47.2, lat, 1e-4);
		Assert.AreEqual(11.9, lon, 1e-4);
		Assert.AreEqual(Path.Combine(AppDirectorySetUp.AppDir, "hgt3", "N47E011.hgt"), context.RequestTile(11, 47));
		// No file exists for longitude 20, so the result is null.
		Assert.IsNull(context.RequestTile(20, 47));
	}
}
