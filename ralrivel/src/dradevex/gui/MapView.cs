using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using dradevex.map;
using pelvabex.apps.common;
using pelvabex.map;
using pelvabex.map.descriptor;

namespace dradevex.gui
{
	using Coordinate = shared.valderen.location.Coordinate;
	using Track = shared.valderen.track.Track;
	using TrackPoint = shared.valderen.track.TrackPoint;

	/// <summary>
	/// The map view of the main window, as the hosted core reaches it through
	/// J2meApplicationContext.getMap() and getTrack(): the view's position, size, reticle, the opened
	/// track and the destination. An opened map is shown by the core's 2D map layer (MapLayer2D),
	/// which paints into this control; dragging the mouse pans it, the wheel zooms. The desktop has
	/// no GPS, so recording a track is not offered, as J2meApplicationContext's GPS members say.
	/// </summary>
	public class MapView : Panel, IMap, ITrackManagement
	{
		private Coordinate mLocation;
		private bool mReticle;
		private Track mOpenedTrack;
		private Coordinate mDestination;

		private Layer mLayer;
		private GuiLayer mGui;

		public MapView()
		{
			BackColor = System.Drawing.Color.White;
			DoubleBuffered = true;
		}

		/// <summary>
		/// The core's 2D map layer with this control as its surface: it is as large as the view and
		/// its repaints repaint the view (the base constructor asks for the size before the view
		/// is set).
		/// </summary>
		private class Layer : MapLayer2D
		{
			private readonly MapView mView;

			public Layer(MapView view) : base(view.getGui())
			{
				mView = view;
			}

			public override int getWidth()
			{
				return mView != null ? Math.Max(1, mView.getWidth()) : base.getWidth();
			}

			public override int getHeight()
			{
				return mView != null ? Math.Max(1, mView.getHeight()) : base.getHeight();
			}

			public override void repaint()
			{
				if (mView != null)
					mView.changed();
			}
		}

		/// <summary>
		/// The layer over the map: the core's IGui on the desktop. It shows the map-blocked
		/// window; its info pane (the phone's status line with logo and satellite level) is not
		/// shown in the desktop's window.
		/// </summary>
		public IGui getGui()
		{
			if (mGui == null)
			{
				mGui = new GuiLayer();
				mGui.mInfoPane.setEnabled(false);
			}
			return mGui;
		}

		/// <summary>
		/// Opens a map file of the library through the core (IApplication.openMap), as the atlas
		/// of one map the core reads, at the entry's position or the map's centre.
		/// </summary>
		public bool openMap(MapEntry map)
		{
			string dir = writeCoreMap(map);
			MapAtlas atlas = new MapAtlas(javax.microedition.io.file.FileSystemRegistry.toUrl(Path.Combine(dir, MapDescriptorBase.ATLAS_MANIFEST)));
			MapDescriptor desc = new MapDescriptor(javax.microedition.io.file.FileSystemRegistry.toUrl(Path.Combine(dir, MapDescriptorBase.MAP_MANIFEST)), true, atlas);
			MapAtlas.resolveMapnames(new MapDescriptorBase[] { desc }, new MapDescriptorBase[] { atlas });
			Coordinate position = map.Position != null ? new Coordinate(map.Position.getLatitude(), map.Position.getLongitude()) : null;
			return pelvabex.apps.common.Application.getInstance().openMap(atlas, MapLayerState.fromLocation(position), IMapLayerImpl.EMapType.MAP_TYPE_2D);
		}

		/// <summary>
		/// Shows the map in the core's map layer; what IApplication.openMap does on the desktop.
		/// </summary>
		public bool openMap(MapDescriptorBase map, MapLayerState state)
		{
			if (mLayer == null)
			{
				mLayer = new Layer(this);
				mLayer.initSize();
			}
			bool opened = mLayer.open(map, state);
			if (opened && mOpenedTrack != null)
				mLayer.setTrack(mOpenedTrack);
			changed();
			return opened;
		}

		/// <summary>
		/// Writes the map in the core's layout into the folder maps/NAME under the core's root,
		/// which it returns: the picture the map file's header names (MapImage; an entry of the
		/// library keeps no header) cut into tiles of 256
		/// pixels (tiles/map_COL_ROW.npg), their manifest (map.mf) and an atlas of this one map
		/// (atlas.mf).
		/// </summary>
		public static string writeCoreMap(MapEntry map)
		{
			string image;
			MapEntry.readHeader(map.getFullFileName()).TryGetValue("MapImage", out image);
			if (image == null)
				throw new InvalidDataException("Die Karte " + map.getFullFileName() + " nennt kein Kartenbild (MapImage).");
			const int size = 256;
			string dir = Path.Combine(j2me.J2meApplicationContext.getRoot(), "maps", Path.GetFileNameWithoutExtension(map.getFullFileName()));
			Directory.CreateDirectory(Path.Combine(dir, "tiles"));
			using (Bitmap src = new Bitmap(Path.Combine(Path.GetDirectoryName(map.getFullFileName()), image)))
			{
				int cols = (src.Width + size - 1) / size, rows = (src.Height + size - 1) / size;
				for (int y = 0; y < rows; y++)
					for (int x = 0; x < cols; x++)
						using (Bitmap tile = new Bitmap(size, size))
						{
							using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(tile))
							{
								g.Clear(Color.White);
								g.DrawImage(src, new Rectangle(0, 0, size, size), new Rectangle(x * size, y * size, size, size), GraphicsUnit.Pixel);
							}
							tile.Save(Path.Combine(dir, "tiles", "map_" + x + "_" + y + ".npg"), ImageFormat.Png);
						}
				dradevex.Coordinate tl = map.TopLeft, br = map.BottomRight;
				File.WriteAllLines(Path.Combine(dir, MapDescriptorBase.MAP_MANIFEST), new string[] {
					"Version=2",
					"MapNickName=" + map.Name,
					"MapName=" + map.Name,
					"MapPrefix=map",
					"MapPath=tiles",
					"MapWidth=" + src.Width,
					"MapHeight=" + src.Height,
					"RefPointTopLeftLat=" + Coordinate.convert(tl.getLatitude(), Coordinate.DD_MM),
					"RefPointTopLeftLon=" + Coordinate.convert(tl.getLongitude(), Coordinate.DD_MM),
					"RefPointTopRightLat=" + Coordinate.convert(tl.getLatitude(), Coordinate.DD_MM),
					"RefPointTopRightLon=" + Coordinate.convert(br.getLongitude(), Coordinate.DD_MM),
					"RefPointBottomRightLat=" + Coordinate.convert(br.getLatitude(), Coordinate.DD_MM),
					"RefPointBottomRightLon=" + Coordinate.convert(br.getLongitude(), Coordinate.DD_MM),
					"TiledColumns=" + cols,
					"TiledRows=" + rows,
					"TiledWidth=" + size,
					"TiledHeight=" + size,
				});
			}
			File.WriteAllLines(Path.Combine(dir, MapDescriptorBase.ATLAS_MANIFEST), new string[] {
				"Version=2",
				"MapNickName=" + map.Name,
				"MapName=" + map.Name,
				"mapType0=" + (map.Scale > 0 ? "1:" + map.Scale : map.Name),
				"mapName0=" + map.Name,
			});
			return dir;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (mLayer != null)
			{
				javax.microedition.lcdui.Graphics g = new javax.microedition.lcdui.Graphics(e.Graphics, getWidth(), getHeight());
				mLayer.onPaint(g);
				mGui.paint(g);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (mLayer != null)
				mLayer.initSize();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (mLayer != null)
				mLayer.pointerPressed(e.X, e.Y);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (mLayer != null && e.Button == MouseButtons.Left)
				mLayer.pointerDragged(e.X, e.Y);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (mLayer != null)
				mLayer.pointerReleased(e.X, e.Y);
		}

		/// <summary>
		/// The wheel zooms: an atlas opens its next map, a single map is shown larger (up to four
		/// times) or smaller again.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (mLayer == null || !mLayer.isOpen())
				return;
			if (e.Delta < 0)
				mLayer.zoomOut();
			else if (mLayer.getOpenedMap() is MapAtlas)
				mLayer.zoomIn();
			else if (mLayer.getScaleBase() < 4)
				mLayer.setScale(mLayer.getScaleBase() * 2);
			changed();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			Focus();
		}

		private void changed()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(changed));
				return;
			}
			Invalidate();
		}

		#region IMap

		private bool isOpen()
		{
			return mLayer != null && mLayer.isOpen();
		}

		/// <summary>
		/// The opened atlas, or the opened map itself when it is no atlas's; null while no map is
		/// open.
		/// </summary>
		public MapDescriptorBase getOpenedMap()
		{
			return isOpen() ? mLayer.getOpenedMap() ?? mLayer.getOpenedMapZoom() : null;
		}

		public MapDescriptor getOpenedMapZoom()
		{
			return isOpen() ? mLayer.getOpenedMapZoom() : null;
		}

		public MapDescriptorBase getOpenedSkinMap()
		{
			return getOpenedMap();
		}

		public void enableReticle(bool f)
		{
			mReticle = f;
			changed();
		}

		public bool isReticleEnabled()
		{
			return mReticle;
		}

		/// <summary>
		/// The view's position: the opened map's, else the one last set (null until one is).
		/// </summary>
		public Coordinate getLocation()
		{
			return isOpen() ? mLayer.getLocation() : mLocation;
		}

		public Coordinate getMapLocation()
		{
			return isOpen() ? mLayer.getMapLocation() : mLocation;
		}

		/// <summary>
		/// The position is always shown in the middle of the view.
		/// </summary>
		public int[] getLocationPixel()
		{
			return new int[] { getWidth() / 2, getHeight() / 2 };
		}

		/// <summary>
		/// Metres per screen pixel of the opened map; 0 without one.
		/// </summary>
		public float getPixe2MeterFactor()
		{
			return isOpen() ? mLayer.getPixe2MeterFactor() : 0;
		}

		public bool isDetailScale()
		{
			return isOpen() && mLayer.isDetailScale();
		}

		public void repaintApp()
		{
			changed();
		}

		public void refreshPois(bool allowNet)
		{
			changed();
		}

		public void refreshApp()
		{
			changed();
		}

		public void refreshApp(int col, int row)
		{
			changed();
		}

		public void setLocationWithReason(SetLocationReason reason, Coordinate pos)
		{
			mLocation = pos;
			if (isOpen())
				mLayer.setLocationWithReason(reason, pos);
			changed();
		}

		public void setAirway(TrackPoint tp, bool always)
		{
			throw new NotImplementedException();
		}

		public int getWidth()
		{
			return ClientSize.Width;
		}

		public int getHeight()
		{
			return ClientSize.Height;
		}

		#endregion

		#region ITrackManagement

		/// <summary>
		/// Opens the track in the view: the opened map's track pane (the core's) draws it; a
		/// reason that asks for it moves the view to the track's first point.
		/// </summary>
		public void openTrackApp(Track track, bool withInfo, OpenTrackReason reason)
		{
			mOpenedTrack = track;
			if (isOpen())
				mLayer.setTrack(track);
			if (reason != null && reason.shouldCallSetLocation() && track.getPointCount() > 0)
			{
				setLocationWithReason(SetLocationReason.OpenTrack, track.getFirstTrackPoint());
			}
			changed();
		}

		public void openTrackWithOptionalMapSelectionApp(Track track, bool withInfo, OpenTrackReason reason)
		{
			openTrackApp(track, withInfo, reason);
		}

		public void openTrackGuiApp()
		{
			changed();
		}

		public void reopenTrackGuiApp()
		{
			changed();
		}

		public void drawTrackGuiApp()
		{
			changed();
		}

		public void closeTrackApp()
		{
			mOpenedTrack = null;
			if (isOpen())
				mLayer.setTrack(null);
			changed();
		}

		/// <summary>
		/// Edits the opened track, or a new one, on the opened map through the core's TrackBuilder:
		/// a click on the map adds the point under the reticle (the layer's own pointer handling), the
		/// edit window (TrackEditForm) over the main window undoes the edits one by one, routes them
		/// when routing is checked and finishes the edit, which saves the track. A new track is
		/// handed to the layer as the core opens one for drawing, a track of one point (the view's
		/// position), which the track pane clears and draws by hand from the first click.
		/// </summary>
		public void editTrackApp()
		{
			if (!isOpen())
				return;
			Track track = mOpenedTrack;
			if (track == null)
			{
				track = mOpenedTrack = new Track(shared.valderen.track.TrackParameterFactory.getInstance().getParameters(), (string)null);
				track.addTrackPointNativ(new TrackPoint(getMapLocation(), null, null, 0));
			}
			Editor editor = new Editor(this, track);
			mLayer.setTrackEditListener(editor, track);
			amgui.map.Gui.TrackEditForm.ShowEditForm(FindForm(), save => editor.finish(save), null);
			changed();
		}

		/// <summary>
		/// The core's track editing for this view: each edit adds its undo step to the edit window,
		/// and routes when routing is checked there; a finished edit closes the window.
		/// </summary>
		private class Editor : pelvabex.track.TrackBuilder
		{
			private readonly MapView mView;

			public Editor(MapView view, Track track) : base(track)
			{
				mView = view;
			}

			/// <summary>
			/// Finishes the edit; a new track is named first, as a file in the track folder that the
			/// user chooses the way the desktop asks for track file names. Without a name the edit
			/// goes on.
			/// </summary>
			public void finish(bool save)
			{
				if (mTrack != null && mTrack.getName() == null)
				{
					string file = ActionDialog.getSaveFilename(ApemapDirectories.Pc.Working.TrackDir, null, true);
					if (file == null)
						return;
					setTrackNameFullPath(javax.microedition.io.file.FileSystemRegistry.toUrl(file));
				}
				finishTrackEditing(save);
			}

			public override void notifyEdit(Coordinate point)
			{
				setUsedRoutingMode(amgui.map.Gui.TrackEditForm.isRoutingEnabled() ? amgui.map.Gui.TrackEditForm.getRoutingMode() : null);
				base.notifyEdit(point);
				amgui.map.Gui.TrackEditUndoManager.Instance.Add(() => undoOneDrawingStep());
			}

			public override void onEditTrackChanged(TrackPoint tp, bool finish)
			{
				mView.mLayer.onEditTrackChanged(tp, finish);
				if (finish)
					amgui.map.Gui.TrackEditForm.HideEditForm();
			}
		}

		public void pauseRecordTrackApp()
		{
			throw new NotImplementedException();
		}

		public void startRecordTrackApp()
		{
			throw new NotImplementedException();
		}

		public void startRecordTrackApp(Track track, bool add_spur)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Nothing is ever recorded on the desktop.
		/// </summary>
		public int getRecordTrackStateApp()
		{
			return ITrackManagementImpl.RecordingStopped;
		}

		public void stopRecordTrackApp()
		{
		}

		public void stopRecordTrackApp(bool showTrackSavedInfo)
		{
		}

		public Track getRecordingTrackApp()
		{
			return null;
		}

		public Track getSpurTrackApp()
		{
			return null;
		}

		public Track getOpenedTrackApp()
		{
			return mOpenedTrack;
		}

		public int getOpenedTrackCurrentPositionApp()
		{
			throw new NotImplementedException();
		}

		public void setLocationAsDestination(Coordinate c, OpenTrackReason reason, string name)
		{
			mDestination = c;
			if (reason != null && reason.shouldCallSetLocation())
			{
				mLocation = c;
			}
			changed();
		}

		public bool isDestinationPointSet()
		{
			return mDestination != null;
		}

		#endregion
	}
}
