using System;
using java.net;
using shared.valderen.mainmenu;
using pelvabex.apps.common;
using pelvabex.apps.common;
using shared.valderen.util;
using shared.valderen.io;
using pelvabex.authentication.dto;

using pelvabex.util;

namespace pelvabex.plugins.FileSync
{
	public class FileSync : java.lang.ObjectJava, IApplicationCallback
	{
		public static IApplication mApp = null;

		public static FileSync mThis = null;

		public bool mBusy = false;

		internal FileSync()
		{
		}


		public static String getPluginName()
		{
			return "FileSync";
		}

		public static void  init(IApplication app)
		{
			mApp = app;
			mThis = new FileSync();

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
			else if (appEvent.isAny(pelvabex.apps.common.IApplicationCallbackImpl.EVENT_TRACK_DIALOG_OPENED))
			{
				syncServerToLocal();
			}
		}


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


				client.setUseModificationTime(true);
				Executor.exec(client);
			}
			catch (System.Exception e)
			{
				Log.logError("Synch failed! " + System.ExceptionEx.getMessage(e), e);
			}
		}

		public class FileSyncClient__1 : FileSyncClient
		{
			public FileSyncClient__1(String p0, String p1, String p2, String p3, int p4):base(p0, p1, p2, p3, p4)
			{
			}

			public override void  moveToRecycleBin(System.String filename)
			{
				mApp.recycle(filename);
			}
		}
	}
}
