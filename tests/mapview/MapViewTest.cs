using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using dradevex.gui;
using dradevex.map;
using amgui.map.Gui;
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
		global::valderen.util.LibMain.init(new MyLibInitContext());
		J2meApplicationContext.init();
		using (Ralrivel main = new Ralrivel())
		{
			main.Show();
			MapView view = main.getMapView();
			Assert.IsTrue(view.openMap(map));
			string gpx;
			Track track = openEastTrack(map, out gpx);
			Assert.AreSame(track, view.getOpenedTrackApp());
			Color line = waitForPixel(view, view.Width / 2 + 40, view.Height / 2, c => c.B > 200 && c.R < 60);
			Assert.IsTrue(line.B > 200 && line.R < 60, "track colour expected, was " + line);
		}
	}

	/// <summary>
	/// Track > "Track auf der Karte bearbeiten" on an opened track: each click on the map adds the
	/// point under the reticle through the core's TrackBuilder (a drag between them pans the map),
	/// the edit window's back button takes the last one back, and "Editieren Beenden" saves the
	/// named track to its own file, which the view opens again.
	/// </summary>
	[Test]
	public void clicksOnTheMapAddPointsToTheOpenedTrackAndFinishingSavesIt()
	{
		MapEntry map = writeLibraryMap("mapedit", 1200, 1000);
		global::valderen.util.LibMain.init(new MyLibInitContext());
		J2meApplicationContext.init();
		using (Ralrivel main = new Ralrivel())
		{
			main.Show();
			MapView view = main.getMapView();
			Assert.IsTrue(view.openMap(map));
			string gpx;
			Track track = openEastTrack(map, out gpx);
			ToolStripMenuItem menu = (ToolStripMenuItem)main.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Track");
			menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Track auf der Karte bearbeiten").PerformClick();
			TrackEditForm form = Application.OpenForms.OfType<TrackEditForm>().Single();

			press(view, 0, 0);
			Assert.AreEqual(4, waitFor(() => track.getTrackPointCount(), 4));
			press(view, -80, -60);
			press(view, 0, 0);
			Assert.AreEqual(5, waitFor(() => track.getTrackPointCount(), 5));
			Color line = waitForPixel(view, view.Width / 2 - 40, view.Height / 2 - 30, c => c.B > 200 && c.R < 60);
			Assert.IsTrue(line.B > 200 && line.R < 60, "the line to the new point expected, was " + line);
			((Button)form.Controls.Find("BtnBack", true).Single()).PerformClick();
			Assert.AreEqual(4, track.getTrackPointCount());

			((Button)form.Controls.Find("BtnSave", true).Single()).PerformClick();
			Assert.AreEqual(4, waitFor(() => view.getOpenedTrackApp() is Track reopened && reopened != track ? reopened.getTrackPointCount() : 0, 4));
			Assert.AreEqual(gpx, new System.Uri(view.getOpenedTrackApp().getName()).LocalPath);
			Assert.AreEqual(4, Regex.Matches(File.ReadAllText(gpx), "<trkpt ").Count);
		}
	}

	/// <summary>
	/// A map dragged until its top-left corner is in the middle of the view has that corner as
	/// its position there, which is the point a click adds to a track being edited.
	/// </summary>
	[Test]
	public void mapDraggedToItsTopLeftCornerHasThatCornerAsItsPosition()
	{
		MapEntry map = writeLibraryMap("mapcorner", 1200, 1000);
		global::valderen.util.LibMain.init(new MyLibInitContext());
		J2meApplicationContext.init();
		using (Ralrivel main = new Ralrivel())
		{
			main.Show();
			MapView view = main.getMapView();
			Assert.IsTrue(view.openMap(map));
			for (int i = 0; i < 5; i++)
				press(view, 300, 300);
			shared.valderen.location.Coordinate corner = view.getMapLocation();
			Assert.IsNotNull(corner);
			Assert.AreEqual(48.3, corner.getLatitude(), 0.01);
			Assert.AreEqual(16.2, corner.getLongitude(), 0.01);
		}
	}

	/// <summary>
	/// The core's swipeable statistics panel, laid out for the first time, has a page marker for
	/// each of its pages, so swiping to a later page has a region to draw.
	/// </summary>
	[Test]
	public void statisticsPanelHasAMarkerForEachPage()
	{
		global::valderen.util.LibMain.init(new MyLibInitContext());
		J2meApplicationContext.init();
		using (Ralrivel main = new Ralrivel())
		{
			// The statistics icons are not shipped; a blank one stands in.
			foreach (object value in pelvabex.statistic.StatisticProvider.getInstance().getStatistcValues(1).toArray())
				((pelvabex.statistic.AStatisticValue)value).mIcon = javax.microedition.lcdui.Image.createImage(16, 16);
			pelvabex.util.Icons.putImageInCache(pelvabex.util.Icons.mIconStyleSet.StatisticStyle, shared.valderen.util.IconState.Default,
				pelvabex.statistic.gui.StatisticGeneralSettings.getInstance().mCalorieOutputDefinition.getImageName(), javax.microedition.lcdui.Image.createImage(16, 16));
			var panel = new pelvabex.statistic.gui.renderitems.StatisticValueImg(null);
			panel.setFrame(0, 0, 400, 100);
			Assert.Greater(panel.getNumberOfPages(), 1);
			Assert.AreEqual(panel.getNumberOfPages(), panel.mPageMarker.Length);
		}
	}

	/// <summary>
	/// Waits until the core's POI loaders are idle: under Mono an online POI request still running
	/// when the test domain unloads never ends, and the runner hangs.
	/// </summary>
	[TearDown]
	public void waitForThePoiLoaders()
	{
		foreach (pelvabex.util.ExecutorId id in new[] { pelvabex.util.ExecutorId.POI_PROVIDER_TASK_ID, pelvabex.util.ExecutorId.POI_PROVIDER_TASK_NET_ID })
			for (int i = 0; i < 500 && pelvabex.util.Executor.getById(id) != null && !pelvabex.util.Executor.getById(id).mTaskQueue.isEmpty(); i++)
				Thread.Sleep(10);
	}

	/// <summary>
	/// Presses the left button in the middle of the view, drags it by dx, dy and releases it
	/// there, through the view's own mouse handlers: a click where dx and dy are 0.
	/// </summary>
	private static void press(MapView view, int dx, int dy)
	{
		int x = view.Width / 2, y = view.Height / 2;
		mouse(view, "OnMouseDown", x, y);
		for (int i = 1; i <= 4 && (dx != 0 || dy != 0); i++)
			mouse(view, "OnMouseMove", x + dx * i / 4, y + dy * i / 4);
		mouse(view, "OnMouseUp", x + dx, y + dy);
		view.Refresh();
	}

	private static void mouse(MapView view, string handler, int x, int y)
	{
		typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
	}

	private static int waitFor(System.Func<int> value, int expected)
	{
		for (int i = 0; value() != expected && i < 300; i++)
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
		return value();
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

	/// <summary>
	/// Writes ost.gpx beside the map, three points eastwards from its middle, and opens it through
	/// the core (ITrackManagement.openTrackApp) as Track > "Track auf der Karte zeigen..." does.
	/// </summary>
	private static Track openEastTrack(MapEntry map, out string gpx)
	{
		gpx = Path.Combine(Path.GetDirectoryName(map.getFullFileName()), "ost.gpx");
		File.WriteAllText(gpx, "<?xml version=\"1.0\"?><gpx version=\"1.1\"><trk><name>Ost</name><trkseg>" +
			"<trkpt lat=\"48.2\" lon=\"16.3\"/><trkpt lat=\"48.2\" lon=\"16.35\"/><trkpt lat=\"48.2\" lon=\"16.4\"/></trkseg></trk></gpx>");
		Track track = Track.loadTrack(TrackParameterFactory.getInstance().getParameters(), javax.microedition.io.file.FileSystemRegistry.toUrl(gpx));
		pelvabex.apps.common.Application.getInstance().getTrack().openTrackApp(track, true, OpenTrackReason.ByUserDirectly);
		return track;
	}

	private static MapEntry writeLibraryMap(string folder, int width = 600, int height = 500)
	{
		string dir = Path.Combine(AppDirectorySetUp.AppDir, folder);
		Directory.CreateDirectory(dir);
		using (Bitmap picture = new Bitmap(width, height))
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
