using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using dradevex.gui;
using dradevex.map;
using j2me;
using NUnit.Framework;
using OpenTrackReason = pelvabex.apps.common.OpenTrackReason;
using shared.valderen.track;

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
		MapEntry map = writeLibraryMap("mapview");
		global::valderen.util.LibMain.init(new MyLibInitContext());
		J2meApplicationContext.init();
		using (Ralrivel main = new Ralrivel())
		{
			main.Show();
			MapView view = main.getMapView();
			Assert.IsTrue(view.openMap(map));
			Assert.AreEqual("Rot", view.getOpenedMap().getName());
			Assert.AreEqual(Color.FromArgb(200, 40, 40).ToArgb(), waitForPixel(view, view.Width / 2, view.Height / 2, c => c.R == 200).ToArgb());
		}
	}

	/// <summary>
	/// A track opened through the core (ITrackManagement.openTrackApp) on an opened map is handed
	/// to the map layer's track pane, which draws its line from the first point, now in the
	/// middle of the view, eastwards.
	/// </summary>
	[Test]
	public void trackOpenedOnAnOpenedMapIsDrawnByTheCoresTrackPane()
	{
		MapEntry map = writeLibraryMap("maptrack");
		string gpx = Path.Combine(Path.GetDirectoryName(map.getFullFileName()), "ost.gpx");
		File.WriteAllText(gpx, "<?xml version=\"1.0\"?><gpx version=\"1.1\"><trk><name>Ost</name><trkseg>" +
			"<trkpt lat=\"48.2\" lon=\"16.3\"/><trkpt lat=\"48.2\" lon=\"16.35\"/><trkpt lat=\"48.2\" lon=\"16.4\"/></trkseg></trk></gpx>");
		global::valderen.util.LibMain.init(new MyLibInitContext());
		J2meApplicationContext.init();
		using (Ralrivel main = new Ralrivel())
		{
			main.Show();
			MapView view = main.getMapView();
			Assert.IsTrue(view.openMap(map));
			Track track = Track.loadTrack(TrackParameterFactory.getInstance().getParameters(), javax.microedition.io.file.FileSystemRegistry.toUrl(gpx));
			pelvabex.apps.common.Application.getInstance().getTrack().openTrackApp(track, true, OpenTrackReason.ByUserDirectly);
			Assert.AreSame(track, view.getOpenedTrackApp());
			Color line = waitForPixel(view, view.Width / 2 + 40, view.Height / 2, c => c.B > 200 && c.R < 60);
			Assert.IsTrue(line.B > 200 && line.R < 60, "track colour expected, was " + line);
		}
	}

	private static Color waitForPixel(MapView view, int x, int y, System.Func<Color, bool> done)
	{
		Color pixel;
		int i = 0;
		do
		{
			Application.DoEvents();
			Thread.Sleep(10);
			using (Bitmap shot = new Bitmap(view.Width, view.Height))
			{
				view.DrawToBitmap(shot, new Rectangle(0, 0, view.Width, view.Height));
				pixel = shot.GetPixel(x, y);
			}
		}
		while (!done(pixel) && ++i < 300);
		return pixel;
	}

	private static MapEntry writeLibraryMap(string folder)
	{
		string dir = Path.Combine(AppDirectorySetUp.AppDir, folder);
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
		return MapList.load(Path.Combine(dir, "maps.xml")).findMapByFile(file);
	}
}
