using System;
using System.Windows.Forms;
using dradevex.CheckedTasks;
using dradevex.map;

namespace dradevex.gui
{
	/// <summary>
	/// The main window's map jobs: the map menu and the export messages other programs send
	/// (WM_COPYDATA or the remoting call), which open the export to a phone.
	/// </summary>
	public partial class Ralrivel
	{
		public MobilephoneExportMapForm mMobilePhoneSelection = new MobilephoneExportMapForm();

		private readonly MapView mMapView = new MapView() { Dock = DockStyle.Fill };

		/// <summary>
		/// The map view, through which the hosted core (J2meApplicationContext.getMap/getTrack)
		/// reaches the map and the opened track.
		/// </summary>
		public MapView getMapView()
		{
			return mMapView;
		}

		/// <summary>
		/// The map library (maps.xml) on the left, the map view beside it.
		/// </summary>
		private Control createMapPanes()
		{
			SplitContainer split = new SplitContainer() { Width = 800, SplitterDistance = 250, FixedPanel = FixedPanel.Panel1, Dock = DockStyle.Fill };
			var library = new amgui.map.MapListTreeView() { Dock = DockStyle.Fill };
			library.MapOpened += openMap;
			split.Panel1.Controls.Add(library);
			split.Panel2.Controls.Add(mMapView);
			return split;
		}

		/// <summary>
		/// Shows a map of the library in the map view; a map that can't be read is reported.
		/// </summary>
		private void openMap(MapEntry map)
		{
			try
			{
				mMapView.openMap(map);
			}
			catch (Exception ex)
			{
				Log.logErrorUi("Die Karte kann nicht geöffnet werden: ", ex);
			}
		}

		private ToolStripMenuItem createMapMenu()
		{
			var maps = new ToolStripMenuItem("Karten");
			maps.DropDownItems.Add(new ToolStripMenuItem("Karten Liste (Kompass, Alpenverein)...", null, (s, e) =>
				new MapTree(MapTree.MapVendor_t.eMapVendorKompass | MapTree.MapVendor_t.eMapVendorAlpenverein).Show(this)));
			maps.DropDownItems.Add(new ToolStripMenuItem("Höhendaten (SRTM3) für eine Karte laden...", null, (s, e) => downloadHeights()));
			maps.DropDownItems.Add(new ToolStripMenuItem("3D-Ansicht einer Karte...", null, (s, e) => {
				MapEntry map = chooseMap();
				if (map != null) show3D(map).Show(this);
			}));
			return maps;
		}

		/// <summary>
		/// Loads the elevation tiles that cover a map file's area.
		/// </summary>
		private void downloadHeights()
		{
			MapEntry map = chooseMap();
			if (map != null)
			{
				try
				{
					Coordinate center = new Coordinate((map.TopLeft.getLatitude() + map.BottomRight.getLatitude()) / 2,
						(map.TopLeft.getLongitude() + map.BottomRight.getLongitude()) / 2, 0);
					new Hgt3DownloadTask(this, center, map.TopLeft, map.BottomRight,
						"Sollen die Höhendaten für \"" + map.Name + "\" geladen werden?").Start();
				}
				catch (Exception ex)
				{
					Log.logErrorUi("Höhendaten: ", ex);
				}
			}
		}

		private MapEntry chooseMap()
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = "Karten|*.am8;*.am9;*.pk;*.gvg;*.xol;*.tar;*.mf|Alle Dateien|*.*";
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return null;
				try
				{
					return new MapEntry(dlg.FileName);
				}
				catch (Exception ex)
				{
					Log.logErrorUi("Die Karte kann nicht gelesen werden: ", ex);
					return null;
				}
			}
		}

		/// <summary>
		/// A window with the 3D view of the map; the view gets the map once the window is shown.
		/// </summary>
		public static Form show3D(MapEntry map)
		{
			Form form = new Form() { Text = "3D - " + map.Name, ClientSize = new System.Drawing.Size(640, 480) };
			amgui.map3d.Map3DControl view = new amgui.map3d.Map3DControl() { Dock = DockStyle.Fill };
			amgui.map3d.Map3DMapContext context = new amgui.map3d.Map3DMapContext(map);
			view.SetContext(context);
			form.Controls.Add(view);
			form.Shown += (s, e) => context.open();
			return form;
		}

		/// <summary>
		/// A message from another program, as name=value pairs. "koamexportmap" exports either the
		/// maps it lists ("map", "area") or the one map file it names (map_file_name).
		/// </summary>
		public void OnWmCopyDataMessage(ParameterHash msg)
		{
			try
			{
				if (msg.GetString("name") != "koamexportmap")
				{
					Log.println("Unbekannte Nachricht: " + msg.GetString("name"));
					return;
				}
				KoamMapExportEx_t export;
				if (msg.ContainsKey("map"))
				{
					export = new KoamMapExportEx_t(msg);
				}
				else
				{
					MapEntry map = new MapEntry(msg.GetStringThrow("map_file_name"));
					export = new KoamMapExportEx_t();
					export.mArea = new KoamArea_t(map.TopLeft, map.BottomRight);
					KoamWorldRegion_t region = new KoamWorldRegion_t();
					region.mTopLeft = map.TopLeft;
					region.mBottomRight = map.BottomRight;
					export.mMaps.Add(new KoamMapEntry_t(map.Name, map.getFullFileName(), map.Scale, region));
				}
				mMobilePhoneSelection.ShowDialog(new KoamScaleSteps_t(export).toHash(), -1);
			}
			catch (Exception ex)
			{
				Log.logErrorUi("Die Karte kann nicht exportiert werden: ", ex);
			}
		}
	}
}
