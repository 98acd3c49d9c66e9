/*
 * Starts file synchronization between the application's "app" directory and a file-sync server,
 * using the credentials of a verified account. The static init adds a home-menu item and registers
 * a fresh instance as an application-event listener. The IPlugin.init path, used by a
 * host-registered instance, only registers that instance as a listener. Track stop or track edit
 * finished triggers sync(1). An opened track dialog or app start triggers sync(2). Each sync
 * builds a FileSyncClient__1 and hands it to Executor.exec, while createClient returns a
 * configured client for the caller to run. The static mApp and mThis are shared by both paths and
 * cleared by uninit.
 */
using System;
using shared.valderen.mainmenu;
using pelvabex.apps.common;
using pelvabex.apps.common;
using shared.valderen.util;
using shared.valderen.io;
using pelvabex.authentication.dto;

using pelvabex.util;
using pelvabex.license;
using pelvabex.plugins.FileSync.progress;
using ItemStateStorage = shared.valderen.microedition.lcdui.ItemStateStorage;

namespace pelvabex.plugins.FileSync
{
	public class FileSync : java.lang.ObjectJava, IApplicationCallback, IPlugin
	{
		public static IApplication mApp = null;

		/// <summary>
		/// The instance the menu callbacks call and the event manager holds as listener; each init
		/// path replaces it, and uninit clears it.
		/// </summary>
		public static FileSync mThis = null;

		public bool mBusy = false;

		public ItemStateStorage mItemStateStorage;

		/// <summary>
		/// Used by the static init; mItemStateStorage stays null on this path.
		/// </summary>
		internal FileSync()
		{
		}

		/// <summary>
		/// The plugin as a host registers it (PluginManager.registerPlugin); the host watches the
		/// files itself, so it gets no menu item.
		/// </summary>
		public FileSync(ItemStateStorage itemStateStorage)
		{
			mItemStateStorage = itemStateStorage;
		}

		/// <summary>
		/// Points the static fields at this instance instead of creating a new one, and adds no
		/// menu item.
		/// </summary>
		void IPlugin.init(IApplication app)
		{
			mApp = app;
			mThis = this;
			mApp.getApplicationEventManager().addListener(this);
		}

		/// <summary>
		/// Delegates to the static uninit, which removes whatever instance mThis holds at that
		/// moment.
		/// </summary>
		void IPlugin.uninit(IApplication app)
		{
			uninit(app);
		}

		public virtual String getName()
		{
			return getPluginName();
		}

		public virtual ContentIdAndStatus getRequiredLicense()
		{
			return null;
		}


		public static String getPluginName()
		{
			return "FileSync";
		}

		public static void  init(IApplication app)
		{
			mApp = app;
			mThis = new FileSync();

			// The menu callback reaches the dialog through mThis, so it depends on this init
			// having run.
			mApp.getMenuManager().getHomeMenu().addItem(new MenuItemDef("Sync mit PC", "load.svg", new IMenuCallback__1()).setDescription("Daten mit PC Synchronisieren"), true);

			mApp.getApplicationEventManager().addListener(mThis);

		}


		public class IMenuCallback__1 : IMenuCallback
		{

			public IMenuCallback__1()
			{
			}

			public virtual void  onMenuItemSelected(Object context)
			{
				mThis.showFileSyncDialog();
			}
		}





		/// <summary>
		/// The listener is removed only when both statics are set, and both are cleared either way,
		/// so a second call just resets them.
		/// </summary>
		public static void  uninit(IApplication app)
		{
			if (mThis != null && mApp != null)
			{
				mApp.getApplicationEventManager().removeListener(mThis);
			}

			mApp = null;
			mThis = null;
		}

		public virtual void  showFileSyncDialog()
		{
			try
			{
				new FileSyncDialog().showDisplayable();
			}
			catch (System.Exception e)
			{
				System.ExceptionEx.printStackTrace(e);
			}
		}


		public class IMenuCallback__2 : IMenuCallback
		{

			public IMenuCallback__2()
			{
			}

			public virtual void  onMenuItemSelected(Object context)
			{
				mThis.showFileSyncDialog();
			}
		}




		public virtual void  onApplicationEvent(ApplicationEvent appEvent, System.Object context)
		{
			if (appEvent.isAny(pelvabex.apps.common.IApplicationCallbackImpl.EVENT_TRACK_STOP, pelvabex.apps.common.IApplicationCallbackImpl.EVENT_TRACK_EDIT_FINISHED))
			{
				syncLocalToServer();
			}
			else if (appEvent.isAny(pelvabex.apps.common.IApplicationCallbackImpl.EVENT_TRACK_DIALOG_OPENED, pelvabex.apps.common.IApplicationCallbackImpl.EVENT_APP_STARTED))
			{
				syncServerToLocal();
			}
		}


		/// <summary>
		/// Returns null for a missing or unverified account; sync treats that as "do nothing" and
		/// createClient as an error.
		/// </summary>
		public virtual LoginData getLogin()
		{
			AccountSettings account = mApp.getAccouterManager().load();
			if ((account != null) && account.isVerified())
			{
				return new LoginData(account.getCredentials().getUser(), account.getCredentials().getPassword());
			}
			else
			{
				return null;
			}
		}

		public virtual void  syncLocalToServer()
		{
			sync(1);
		}


		public virtual void  syncServerToLocal()
		{
			sync(2);
		}


		/// <summary>
		/// mode is passed unchanged as the client's last constructor argument, the same slot
		/// createClient fills with flag bits. Any exception while building or submitting the client
		/// is logged, not rethrown.
		/// </summary>
		public virtual void  sync(int mode)
		{
			try
			{
				LoginData ld = getLogin();
				if (ld == null)
				{
					return;
				}
				FileSyncClient client = new FileSyncClient__1(ServerUrlManager.getInstance().getUrl(ServerUrlManager.FileSyncServer), pelvabex.apps.common.Application.getInstance().getDirectory("app"), ld.getUsername(), ld.getPassword(), mode);


				// Only the event-driven path sets this; clients from createClient keep the base
				// client's default.
				client.setUseModificationTime(true);
				Executor.exec(client);
			}
			catch (System.Exception e)
			{
				Log.logError("Synch failed! " + System.ExceptionEx.getMessage(e), e);
			}
		}

		/// <summary>
		/// A client of the account's server for the folders and directions of modes (tracks and
		/// overlays; the client knows no others); progress goes to progressHandler when one is
		/// given. Without a verified account there is none.
		/// </summary>
		public virtual FileSyncClient createClient(FileSyncModeCollection modes, IFileSyncProgressHandler progressHandler)
		{
			LoginData ld = getLogin();
			if (ld == null)
			{
				throw new java.lang.IllegalStateException("FileSync: no verified account");
			}
			// Folders are matched by string equality with TRACKS and OVERLAYS, and other folders
			// add nothing. An empty collection gives 0. Example: tracks to server and to client,
			// plus overlays to client only, gives SYNC_TRACKS_TOSRV | SYNC_TRACKS_TOCLT |
			// SYNC_OVERLAYS_TOCLT.
			int flags = 0;
			foreach (FileSyncMode mode in modes.getModes())
			{
				if (mode.getFolder().Equals(FileSyncMode.TRACKS.getFolder()))
					flags |= (mode.isToServer() ? FileSyncClient.SYNC_TRACKS_TOSRV : 0) | (mode.isToClient() ? FileSyncClient.SYNC_TRACKS_TOCLT : 0);
				else if (mode.getFolder().Equals(FileSyncMode.OVERLAYS.getFolder()))
					flags |= (mode.isToServer() ? FileSyncClient.SYNC_OVERLAYS_TOSRV : 0) | (mode.isToClient() ? FileSyncClient.SYNC_OVERLAYS_TOCLT : 0);
			}
			return new FileSyncClient__1(ServerUrlManager.getInstance().getUrl(ServerUrlManager.FileSyncServer), pelvabex.apps.common.Application.getInstance().getDirectory("app"), ld.getUsername(), ld.getPassword(), flags, progressHandler);
		}

		public class FileSyncClient__1 : FileSyncClient
		{
			/// <summary>
			/// Null when built by the five-argument constructor, which is the one sync uses;
			/// progress then falls through to the base class.
			/// </summary>
			public IFileSyncProgressHandler mProgressHandler;

			public FileSyncClient__1(String p0, String p1, String p2, String p3, int p4):base(p0, p1, p2, p3, p4)
			{
			}

			public FileSyncClient__1(String p0, String p1, String p2, String p3, int p4, IFileSyncProgressHandler progressHandler):base(p0, p1, p2, p3, p4)
			{
				mProgressHandler = progressHandler;
			}

			public override void progressCurrentItem(int level, String item)
			{
				// The finished flag is true only for LEVEL_FINISHED, so the handler sees the end
				// of the run in the same call as the last item.
				if (mProgressHandler != null)
					mProgressHandler.progressCurrentItem(new FileSyncProgressInfo(level, item, level == LEVEL_FINISHED));
				else
					base.progressCurrentItem(level, item);
			}

			/// <summary>
			/// A synced folder ("tracks", "overlays") is where the application keeps it; on the
			/// desktop the track folder is the one the user chose, not a folder below "app".
			/// </summary>
			public override String CreateFullPath(String folderOrFile)
			{
				// Only the first slash splits. For example, "tracks" maps to
				// getDirectory("tracks"), and "tracks/a/b.gpx" maps to
				// combinePath(getDirectory("tracks"), "a/b.gpx").
				int slash = folderOrFile.IndexOf('/');
				if (slash < 0)
					return mApp.getDirectory(folderOrFile);
				return pelvabex.io.FileIo.combinePath(mApp.getDirectory(folderOrFile.Substring(0, slash)), folderOrFile.Substring(slash + 1));
			}

			public override void  moveToRecycleBin(System.String filename)
			{
				// Removal goes through the application's recycle instead of deleting the file
				// directly.
				mApp.recycle(filename);
			}
		}
	}
}
