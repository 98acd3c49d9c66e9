using System;
using System.Windows.Forms;
using dradevex.Directories;
using valderen.filesync;

namespace dradevex.gui
{
	/// <summary>
	/// The main window of the desktop program; other parts reach it through me().
	/// </summary>
	public partial class Ralrivel : Form
	{
		private static Ralrivel instance;

		public static string Version
		{
			get { return typeof(Ralrivel).Assembly.GetName().Version.ToString(); }
		}

		public static Ralrivel me()
		{
			return instance;
		}

		/// <summary>
		/// Keeps searching for connected phones while the program runs.
		/// </summary>
		public IApemapDeviceManager DeviceManager { get; private set; }

		public Ralrivel()
		{
			instance = this;
			Text = "ape@map Desktop";
			Width = 800;
			Height = 600;
			var menu = new MenuStrip();
			var file = new ToolStripMenuItem("Datei");
			file.DropDownItems.Add(new ToolStripMenuItem("Beenden", null, (s, e) => exit()));
			menu.Items.Add(file);
			var track = new ToolStripMenuItem("Track");
			track.DropDownItems.Add(new ToolStripMenuItem("Track öffnen...", null, (s, e) => openTrack()));
			track.DropDownItems.Add(new ToolStripMenuItem("Trackpunkte anzeigen...", null, (s, e) => showTrackPoints()));
			track.DropDownItems.Add(new ToolStripMenuItem("Track auf der Karte zeigen...", null, (s, e) => showTrackOnMap()));
			track.DropDownItems.Add(new ToolStripMenuItem("Track auf der Karte bearbeiten", null, (s, e) => pelvabex.apps.common.Application.getInstance().getTrack().editTrackApp()));
			menu.Items.Add(track);
			var extras = new ToolStripMenuItem("Extras");
			extras.DropDownItems.Add(new ToolStripMenuItem("Einstellungen...", null, (s, e) => new SettingsForm().Show(this)));
			extras.DropDownItems.Add(new ToolStripMenuItem("Orte aus Datei...", null, (s, e) => NamedLocationsForm.openFile(this)));
			extras.DropDownItems.Add(new ToolStripMenuItem("Lizenzserver-Verwaltung...", null, (s, e) => new amgui.ServerAccess.admin.AdminMainPage().Show(this)));
			menu.Items.Add(extras);
			var help = new ToolStripMenuItem("Hilfe");
			help.DropDownItems.Add(new ToolStripMenuItem("Nach Updates suchen", null, (s, e) => dradevex.Update.requestUpdate(true, true)));
			help.DropDownItems.Add(new ToolStripMenuItem("Im Webshop registrieren", null, (s, e) => ShopAccess.registerApemap()));
			help.DropDownItems.Add(new ToolStripMenuItem("Fehlerdaten an den Support senden...", null, (s, e) => LogFileSender.sendInfo()));
			menu.Items.Add(createPhoneMenu());
			menu.Items.Add(createMapMenu());
			menu.Items.Add(help);
			MainMenuStrip = menu;
			Controls.Add(createMapPanes());
			Controls.Add(menu);

			DeviceManager = new ApemapDeviceManager();
			Load += (s, e) => DeviceManager.start();
			FormClosed += (s, e) => DeviceManager.stop();
		}

		private FileSyncServer mSyncServer;

		private ToolStripMenuItem createPhoneMenu()
		{
			var phone = new ToolStripMenuItem("Handy");
			phone.DropDownItems.Add(new ToolStripMenuItem("Datei-Explorer...", null, (s, e) => FileExplorerForm.CreateFileTransferForm().Show(this)));
			var syncServer = new ToolStripMenuItem("SyncServer");
			syncServer.Click += (s, e) => syncServer.Checked = switchSyncServer();
			phone.DropDownItems.Add(syncServer);
			phone.DropDownItems.Add(new ToolStripMenuItem("Sync-Konto...", null, (s, e) => pelvabex.authentication.gui.AccountView.showAccountView(pelvabex.apps.common.Application.getInstance().getAccouterManager())));
			return phone;
		}

		/// <summary>
		/// Asks for a track file; null when the user cancels.
		/// </summary>
		private static string chooseTrackFile()
		{
			using (var open = new OpenFileDialog())
			{
				open.Title = "ape@map - Track öffnen";
				open.Filter = TrackStorageFactory.getTrackExtentionsStr(true, true);
				return open.ShowDialog() == DialogResult.OK ? open.FileName : null;
			}
		}

		/// <summary>
		/// Opens a track file in the dialog of what to do with it (ActionDialog).
		/// </summary>
		private static void openTrack()
		{
			string file = chooseTrackFile();
			if (file != null) new ActionDialog().Show(file);
		}

		/// <summary>
		/// Opens a track file through the core (ITrackManagement.openTrackApp) in the map view,
		/// which draws it on the opened map.
		/// </summary>
		private static void showTrackOnMap()
		{
			string file = chooseTrackFile();
			if (file == null) return;
			try
			{
				var track = shared.valderen.track.Track.loadTrack(shared.valderen.track.TrackParameterFactory.getInstance().getParameters(), javax.microedition.io.file.FileSystemRegistry.toUrl(file));
				pelvabex.apps.common.Application.getInstance().getTrack().openTrackApp(track, true, pelvabex.apps.common.OpenTrackReason.ByUserDirectly);
			}
			catch (Exception ex)
			{
				Log.logErrorUi("Fehler beim laden von \"" + file + "\"!\n\n" + ex.Message);
			}
		}

		/// <summary>
		/// Shows the points of a track file in a table (TrackPointView).
		/// </summary>
		private void showTrackPoints()
		{
			string file = chooseTrackFile();
			if (file == null) return;
			var track = new Track();
			try
			{
				track.load(file);
			}
			catch (Exception ex)
			{
				Log.logErrorUi("Fehler beim laden von \"" + file + "\"!\n\n" + ex.Message);
				return;
			}
			new amgui.track.Gui.TrackPointView(track) { Text = "ape@map - " + file }.Show(this);
		}

		/// <summary>
		/// Starts the SyncServer for the phones in the network at the port of the setting
		/// [syncserver] port (8765 without one), with its progress shown at the bottom right, or
		/// stops it. Returns whether it runs.
		/// </summary>
		private bool switchSyncServer()
		{
			if (mSyncServer != null)
			{
				mSyncServer.stop();
				mSyncServer = null;
				return false;
			}
			int port;
			if (!Int32.TryParse(Properties.inst().getString("syncserver", "port"), out port))
				port = 8765;
			var server = new FileSyncServer(port);
			new FileSyncServerProgressWindow(this, null, server);
			try
			{
				server.start();
			}
			catch (Exception ex)
			{
				Log.logErrorUi("SyncServer an Port " + port + " nicht gestartet: ", ex);
				return false;
			}
			mSyncServer = server;
			return true;
		}

		/// <summary>
		/// Closes the main window, which ends the program.
		/// </summary>
		public static void exit()
		{
			if (instance == null) return;
			if (instance.InvokeRequired)
				instance.BeginInvoke(new MethodInvoker(instance.Close));
			else
				instance.Close();
		}
	}
}
