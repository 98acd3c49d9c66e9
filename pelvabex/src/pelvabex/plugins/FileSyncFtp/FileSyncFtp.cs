/*
 * Runs an FTP server on the device so files under the application's "app" directory can be reached
 * from another machine. The static init adds a start-menu item whose callback opens
 * FileSyncFtpDialog through mThis. The dialog shows help text and an address field, makes itself
 * current, and starts FtpServer__1 asynchronously on port 1521. Server callbacks hand their work
 * to GuiMaster.callSerially. Once the socket exists, the address fills the field, and a missing or
 * loopback address raises an alert. hideView, reached from Back or from the alert, restores the
 * display and backlight, marks the dialog removed and stops the server.
 */
using System;
using javax.microedition.lcdui;
using pelvabex.gui;
using pelvabex.track;
using shared.valderen.lang;
using shared.valderen.mainmenu;
using pelvabex.apps.common;
using pelvabex.apps.common;
using shared.valderen.util;
using valderen.platform;
using shared.valderen.util;
using pelvabex.authentication.dto;
using shared.valderen.util;
using pelvabex.track;
using shared.valderen.util;
using shared.valderen.io;
using valderen.ftp.server;





namespace pelvabex.plugins.FileSyncFtp
{
	public class FileSyncFtp : java.lang.ObjectJava
	{
		public static IApplication mApp = null;
		public static FileSyncFtp mThis = null;

		public bool mBusy = false;

		internal FileSyncFtp()
		{
		}



		public static string getPluginName()
		{
			return "FileSyncFtp";
		}

		public static void  init(IApplication app)
		{
			mApp = app;
			mThis = new FileSyncFtp();

			// The detail text differs between platforms; the menu title is the same.
			String helpText = Platform.Instance.isIphone() ? StringTable.mHelpFTPConnectDetailApple : StringTable.mHelpFTPConnectDetailAndroid;
			mApp.getMenuManager().getStartMenu().addItem(new MenuItemDef(StringTable.mHelpFTPConnect, "load.svg", new IMenuCallback__1()).setDescription(helpText), true);



		}


		public class IMenuCallback__1 : IMenuCallback
		{

			public IMenuCallback__1()
			{
			}

			public virtual void  onMenuItemSelected(Object context)
			{
				mThis.showFileSyncFtpDialog();
			}
		}


		public class IMenuCallback__2 : IMenuCallback
		{

			public IMenuCallback__2()
			{
			}

			public virtual void  onMenuItemSelected(Object context)
			{
				mThis.showFileSyncFtpDialog();
			}
		}




		public static void  uninit(IApplication app)
		{
			mApp = null;
			mThis = null;
		}

		public virtual void  showFileSyncFtpDialog()
		{
			try
			{
				new FileSyncFtpDialog().showView();
			}
			catch (System.Exception e)
			{
				System.ExceptionEx.printStackTrace(e);
			}
		}



		public class FileSyncFtpDialog : FormLegacy, CommandListener
		{
			public FileSyncFtpDialog This;

			public static Command CMD_BACK = GuiMaster.BACK_CMD;

			public StringItem mInfoText = null;
			public TextField mFtpUrl = null;

			public FtpServer mFtpServer = null;

			/// <summary>
			/// Set by hideView; Runnable__2 reads it so the no-network alert is not raised for a
			/// dialog already closed.
			/// </summary>
			public bool mWasRemoved = false;

			private void  initMembers()
			{
				This = this;
			}

			/// <summary>
			/// The form is built and made current before startFtp, so the start ticker is visible.
			/// A failed start is only logged and the dialog stays open. The backlight stays enabled
			/// until hideView restores the default.
			/// </summary>
			public virtual void  showView()
			{
				mInfoText = new StringItem(null, StringTable.mHelpFTPConnectDetail);
				append(mInfoText);

				// Shows "-" until the server reports its local address.
				mFtpUrl = new TextField(null, "-", 100, TextField.UNEDITABLE);
				append(mFtpUrl);
				append(new Spacer(10, 10));

				append(StringTable.mHelpFTPConnectHint);

				GuiMaster.getDefaultDisplay().setCurrent(this);

				try
				{
					this.startFtp();
				}
				catch (System.Exception e)
				{
					Log.logError("Start FTP-Server fehlgeschlagen!", e);
				}

				GuiMaster.This.enableBackLight();
			}

			/// <summary>
			/// Marks the dialog removed before switching back to the layer canvas, so a pending
			/// address callback skips its alert, then stops the server.
			/// </summary>
			public virtual void  hideView()
			{
				setTicker(null);
				mWasRemoved = true;
				GuiMaster.This.backLightDefault();
				GuiMaster.getDefaultDisplay().setCurrent(GuiMaster.getInstance().mLayerCanvas);
				this.stopFtp();
			}


			public FileSyncFtpDialog():base(StringTable.mHelpFTPConnect)
			{
				initMembers();



				setTicker(null);

				addCommand(CMD_BACK);
				setCommandListener(this);
			}

			public virtual void  startFtp()
			{

				// This ticker stays until Runnable__2 clears it after the socket is created.
				setTicker(new Ticker(StringTable.mHelpFTPStartServer));

				mFtpServer = new FtpServer__1(this);

				// The port here must match the ":1521" that Runnable__2 writes into the displayed
				// URL.
				FtpConfig config = new FtpConfig(1521, mApp.getDirectory("app"), "");

				// Runs before startAsync, so any change it makes to config is in place when the
				// server receives it.
				TrackDirectoryUtil.requestAddTrackFolderRedirect(config);

				config.mLogInfo = true;
				config.mLogDebug = true;
				mFtpServer.startAsync(config);

			}

			public class FtpServer__1 : FtpServer
			{

				private FileSyncFtpDialog This_xx_FileSyncFtpDialog_0;

				public FtpServer__1(FileSyncFtpDialog This_xx_FileSyncFtpDialog_0)
				{
					this.This_xx_FileSyncFtpDialog_0 = This_xx_FileSyncFtpDialog_0;
				}

				public override void  onBeforeRetr(System.String filename)
				{
					// Matches any name containing this text, including paths, and closes the log
					// before the file is sent.
					if (filename.IndexOf(("navlog.txt")) >= 0)
					{
						System.SystemJava.out2.println("closing logfile!");
						Log.close(false);
					}
				}



				/// <summary>
				/// Listener errors are only logged on the UI side; the server is not restarted
				/// here.
				/// </summary>
				public override void  onListenerError(System.Exception e)
				{
					GuiMaster.callSerially(new Runnable__1(e));
				}

				public class Runnable__1 : java.lang.Runnable
				{
					private System.Exception e;

					public Runnable__1(System.Exception e)
					{
						this.e = e;
					}

					public virtual void  run()
					{
						Log.logError("FTP-Server gestoppt!", e);
					}
				}

				public override void  onServerSocketCreated()
				{
					try
					{
						// If getLocalAddress throws, Runnable__3 logs it and the field keeps "-".
						GuiMaster.callSerially(new Runnable__2(this.getLocalAddress(), This_xx_FileSyncFtpDialog_0));
					}
					catch (System.Exception e)
					{
						GuiMaster.callSerially(new Runnable__3(e));
					}
				}

				public class Runnable__2 : java.lang.Runnable
				{
					private System.String ip;
					private FileSyncFtpDialog This_xx_FileSyncFtpDialog_0;

					public Runnable__2(System.String ip, FileSyncFtpDialog This_xx_FileSyncFtpDialog_0)
					{
						this.ip = ip;
						this.This_xx_FileSyncFtpDialog_0 = This_xx_FileSyncFtpDialog_0;
					}

					public virtual void  run()
					{
						try
						{
							// The one-second pause runs before the ticker is cleared; an
							// interruption is ignored.
							java.lang.Thread.sleep(1000);
						}
						catch (System.Exception)
						{
						}

						This_xx_FileSyncFtpDialog_0.setTicker(null);
						if (This_xx_FileSyncFtpDialog_0.mFtpUrl != null)
						{
							This_xx_FileSyncFtpDialog_0.mFtpUrl.setString("ftp://" + ip + ":1521");
						}
						// No address or a loopback address means no reachable network, so the
						// alert offers help or cancel.
						if (ip == null || ip.Equals("127.0.0.1"))
						{
							if (!This_xx_FileSyncFtpDialog_0.mWasRemoved)
							{
								AlertBox.showXxx(StringTable.mHelpFTPNoNetwork, StringTable.mHelpFTPNoNetworkDetail, new Command[]{AlertBox.HELP, AlertBox.CANCEL}, new CommandListener__1(This_xx_FileSyncFtpDialog_0));
							}
						}
					}

					public class CommandListener__1 : CommandListener
					{
						private FileSyncFtpDialog This_xx_FileSyncFtpDialog_0;

						public CommandListener__1(FileSyncFtpDialog This_xx_FileSyncFtpDialog_0)
						{
							this.This_xx_FileSyncFtpDialog_0 = This_xx_FileSyncFtpDialog_0;
						}

						public virtual void  commandAction(Command c, Displayable d)
						{
							// Both choices close the dialog and stop the server. Help additionally
							// asks the platform to open the help page, and a failure there is
							// logged.
							if (c == AlertBox.HELP)
							{
								try
								{
									This_xx_FileSyncFtpDialog_0.hideView();
									mApp.getMidlet().platformRequest("http://maps.example/mobile_connectwithnetwork.html");
								}
								catch (System.Exception e)
								{
									Log.logError("Fehler beim Öffnen der Hilfe!", e);
								}
							}
							else
							{
								This_xx_FileSyncFtpDialog_0.hideView();
							}
						}
					}
				}

				public class Runnable__3 : java.lang.Runnable
				{
					private System.Exception e;

					public Runnable__3(System.Exception e)
					{
						this.e = e;
					}

					public virtual void  run()
					{
						Log.logError("Finden der ServerIP!", e);
					}
				}
			}




			public virtual void  stopFtp()
			{
				mFtpServer.stop();
			}

			/// <summary>
			/// Example: an "app" directory of "/data/app" gives "/data/app/FileSyncFtp", because
			/// the trailing slash is ensured before appending.
			/// </summary>
			public virtual System.String getPluginDir()
			{
				String pluginName = getPluginName();

				return StringHelper.ensureSlashAtTheEnd(mApp.getDirectory("app")) + pluginName;
			}


			/// <summary>
			/// Only Back is handled; exceptions from hideView, including stopping the server, are
			/// logged.
			/// </summary>
			public virtual void  commandAction(Command c, Displayable d)
			{
				try
				{
					if (c == CMD_BACK)
					{
						hideView();
					}
				}
				catch (System.Exception e)
				{
					Log.logError("Stoppen fehgeschlagen!", e);
				}
			}
		}
	}
}
