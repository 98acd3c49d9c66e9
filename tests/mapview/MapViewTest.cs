using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using dradevex.gui;
using dradevex.map;
using j2me;
using NUnit.Framework;

[TestFixture, Apartment(ApartmentState.STA)]
public class MapViewTest
{
	/// <summary>
	/// A map of the library (maps.xml) opened in the main window's view goes through the core's open path
	/// (IApplication.openMap): the core reports it opened and its 2D map layer paints the map's
	/// picture into the view.
	/// </summary>
	[Test]
	public void libraryMapOpensInTheCoreAndIsDrawnInTheView()
	{
		string dir = Path.Combine(AppDirectorySetUp.AppDir, "mapview");
		Directory.CreateDirectory(dir);
		using (Bitmap picture = new Bitmap(600, 500))
		{
			using (Graphics g = Graphics.FromImage(picture))
				g.Clear(Color.FromArgb(200, 40, 40));
			picture.Save(Path.Combine(dir, "rot.png"));
		}
		string file = MapFiles.write(Path.Combine(dir, "rot.am8"), "Rot", "apemap", 0, 48.3, 16.2, 48.1, 16.5, "rot.png");
		MapList library = new MapList();
		library.AddMapFile(file, false, null);
		library.save(Path.Combine(dir, "maps.xml"));
		MapEntry map = MapList.load(Path.Combine(dir, "maps.xml")).findMapByFile(file);
		global::valderen.util.LibMain.init(new MyLibInitContext());
		J2meApplicationContext.init();
		using (Ralrivel main = new Ralrivel())
		{
			main.Show();
			MapView view = main.getMapView();
			Assert.IsTrue(view.openMap(map));
			Assert.AreEqual("Rot", view.getOpenedMap().getName());
			Color center = Color.Empty;
			for (int i = 0; i < 300 && center.R != 200; i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
				using (Bitmap shot = new Bitmap(view.Width, view.Height))
				{
					view.DrawToBitmap(shot, new Rectangle(0, 0, view.Width, view.Height));
					center = shot.GetPixel(view.Width / 2, view.Height / 2);
				}
			}
			Assert.AreEqual(Color.FromArgb(200, 40, 40).ToArgb(), center.ToArgb());
		}
	}
}
