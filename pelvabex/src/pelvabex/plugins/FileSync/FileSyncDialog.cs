/*
 * Shows a form that runs one file synchronisation against the configured sync server and reports
 * its progress. showDisplayable remembers the screen it replaced and then starts a sync. If no
 * valid login data is stored, it first asks for it. The sync runs through Executor as a
 * DialogFileSyncClient. Its progress callbacks become ProgressUpdate objects that edit the form,
 * and the final update records whether local files were modified and clears mCurrentFileSync.
 * While mCurrentFileSync is set, a sync counts as running: Back then asks before cancelling, and
 * the login command is ignored. hide restores the remembered screen and passes the local-change
 * flag to onHide.
 */
using java.lang;
using javax.microedition.lcdui;
using System;
using pelvabex.apps.common;
using pelvabex.gui;
using shared.valderen.util;
using shared.valderen.io;
using shared.valderen.lang;
using pelvabex.util;

namespace pelvabex.plugins.FileSync
{
	public class FileSyncDialog : FormLegacy, CommandListener, ItemStateListener, Runnable
	{
		public static Command CMD_BACK = pelvabex.gui.GuiMaster.BACK_CMD;
		public static Command CmdLogin = new Command("Anmelden", Command.ITEM, 2);

		public int mOffset;
		public static object mResItem;
		public StringItem mText;
		public StringItem mTextCurrent;
		public FileSyncDialog mThis;
		public int mSyncMode;
		public Displayable mPreviousDisplayable;

		private void initMembers()
		{
			mOffset = 0;
			mCurrentFileSync = null;
		}

		public virtual void showDisplayable()
		{
			// The current screen has to be read before setCurrent(this) below, otherwise hide
			// would return to this form itself.
			mPreviousDisplayable = GuiMaster.getDefaultDisplay().getCurrent();

			deleteAll();
			GuiMaster.getDefaultDisplay().setCurrent(this);
			GuiMaster.This.enableBackLight();

			try
			{
				// Exceptions from starting are logged here and the form stays visible. These
				// include the one startSync(LoginData) throws for invalid data.
				startSync();
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
				Log.logError("Daten Abgleich fehlgeschlagen!" + e, e);
			}
		}

		public override void hide()
		{
			setTicker(null);
			GuiMaster.This.backLightDefault();
			GuiMaster.getDefaultDisplay().setCurrent(mPreviousDisplayable);

			// mLocalFileChanges starts as false and is only set when a sync reaches its finished
			// update.
			onHide(hadLocalChanges());
		}

		/// <summary>
		/// Hook for subclasses. It is called on every hide with whether the last finished sync
		/// found locally modified files.
		/// </summary>
		public virtual void onHide(bool localfileModifications)
		{
		}

		/// <summary>
		/// Uses FileSyncClient.SYNC_DEFAULT as the sync mode.
		/// </summary>
		public FileSyncDialog() : this(FileSyncClient.SYNC_DEFAULT)
		{
		}

		public FileSyncDialog(int syncSteps) : base("Synchronisieren")
		{
			initMembers();
			mSyncMode = syncSteps;
			setTicker(null);
			addCommand(CMD_BACK);
			addCommand(CmdLogin);
			setCommandListener(this);
			setItemStateListener(this);
			// mThis always refers to this same instance, and ProgressUpdate reaches the form
			// through it.
			mThis = this;
		}

		public virtual void itemStateChanged(Item item)
		{
		}

		public virtual int getPriority()
		{
			return 1;
		}

		public virtual String getPluginDir()
		{
			return StringHelper.ensureSlashAtTheEnd(FileSync.mApp.getDirectory("app")) + FileSync.getPluginName();
		}


		public String mLastText = null;
		public String mLastTextOk = null;
		public String mLastPercent = null;
		public int mLastPercentInt = 0;
		public const int LEVEL_PERCENT = 5;
		public FileSyncClient mCurrentFileSync;
		/// <summary>
		/// Copies mLastText and mLastPercent into the top StringItem, creating it and inserting it
		/// at position 0 on first use. When mLastText is null, it only clears the ticker.
		/// </summary>
		public virtual void run()
		{
			if (mLastText != null)
			{
				if (mText == null)
				{
					mText = new StringItem(null, null);
					insert(0, mText);
					mTextCurrent = mText;
				}

				mTextCurrent.setLabel(mLastText);
				mTextCurrent.setText(mLastPercent);
			}
			else
			{
				setTicker(null);
			}
		}
		public bool mLocalFileChanges;
		public virtual bool hadLocalChanges()
		{
			return mLocalFileChanges;
		}

		public virtual void startSyncWithLogin()
		{
			new SyncLoginDataDialog(this, this).showDisplayable();
		}

		/// <summary>
		/// Uses stored login data when it is present and valid. Otherwise it opens the login
		/// dialog, which starts the sync itself once valid data is entered.
		/// </summary>
		public virtual void startSync()
		{
			LoginData login = LoginData.load();
			if (login == null || login.isValid() == false)
			{
				startSyncWithLogin();
				return;
			}
			startSync(login);
		}

		public virtual void startSync(LoginData loginData)
		{
			String FileSyncServer = ServerUrlManager.getInstance().getUrl(ServerUrlManager.FileSyncServer);
			deleteAll();
			setTicker(new Ticker("Synchronisiere"));

			if (loginData == null || loginData.isValid() == false)
			{
				throw new Exception("Invalid LoginData!");
			}

			String User = loginData.getUsername();
			String Password = loginData.getPassword();

			// The client gets the app directory as its local root and this dialog for its progress
			// callbacks. Storing it in mCurrentFileSync marks the sync as running until the
			// finished update clears it.
			this.mCurrentFileSync = new DialogFileSyncClient(FileSyncServer, Application.getInstance().getDirectory("app"), User, Password, mSyncMode, this);
			Executor.exec(mCurrentFileSync);
		}

		public virtual void commandAction(Command c, Displayable d)
		{
			try
			{
				// While a sync is running, Back only asks for confirmation through
				// CancelSyncListener. With no sync running, it leaves the form.
				if (c == CMD_BACK)
				{
					if (mCurrentFileSync != null)
					{
						//a Thread wird noch ausgeführt, evtl rückfragen ob abbrechen...
						AlertBox.showYesNo(StringTable.mQuestion, StringTable.mDatenAbgleichAbbruch, new CancelSyncListener(this, this));
					}
					else
					{
						hide();
						setTicker(null);
					}
				}
				else if (c == CmdLogin && mCurrentFileSync == null)
				{
					// The login command is only acted on while no sync is running, so a second
					// client is not started on top of the first.
					startSyncWithLogin();
				}
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
			}
		}

		/// <summary>
		/// Login dialog that, once valid data is confirmed, shows the sync form again and starts
		/// the sync with the entered data instead of the stored data.
		/// </summary>
		public class SyncLoginDataDialog : LoginDataDialog
		{
			private FileSyncDialog mDialog;
			private FileSyncDialog mOwner;

			public SyncLoginDataDialog(FileSyncDialog dialog, FileSyncDialog owner)
			{
				mDialog = dialog;
				mOwner = owner;
			}

			public override void hideDisplayable(LoginData login)
			{
				if (login != null && login.isValid())
				{
					GuiMaster.getDefaultDisplay().setCurrent(mDialog);
					try
					{
						mOwner.startSync(login);
					}
					catch (Exception e)
					{
						Log.logError("#startSync failed!", e);
					}
				}
				else
				{
					// Without valid data, only this login dialog's own hide runs and no sync
					// starts.
					hide();
				}
			}
		}

		public class DialogFileSyncClient : FileSyncClient
		{
			private FileSyncDialog mDialog;

			public DialogFileSyncClient(String serverUrl, String appDir, String user, String password, int syncMode, FileSyncDialog dialog)
				: base(serverUrl, appDir, user, password, syncMode)
			{
				mDialog = dialog;
			}

			/// <summary>
			/// Hands each progress report to GuiMaster.callSerially as a ProgressUpdate instead of
			/// changing the form from the caller's thread.
			/// </summary>
			public override void progressCurrentItem(int level, String item)
			{
				GuiMaster.callSerially(new ProgressUpdate(this, item, level, mDialog));
			}

			public override void progressCurrentItemFinished()
			{
				// Level 2 with an empty text marks the end of one item.
				progressCurrentItem(2, "");
			}

			public class ProgressUpdate : Runnable
			{
				private FileSyncClient mClient;
				private String mItem;
				private int mLevel;
				private FileSyncDialog mDialog;

				public ProgressUpdate(FileSyncClient client, String item, int level, FileSyncDialog dialog)
				{
					mClient = client;
					mItem = item;
					mLevel = level;
					mDialog = dialog;
				}

				/// <summary>
				/// Dispatches on level. Level 2 drops the reference to the current StringItem, so
				/// the next item gets a new line at the top while the old line stays on the form.
				/// Level 3 ends the sync with a result line. Levels 0 and 1 set the current line's
				/// text, creating the line on demand. Example: levels 0, 2, 0 produce two lines,
				/// newest first.
				/// </summary>
				public virtual void run()
				{
					if (mLevel == 2 && mDialog.mThis.mText != null)
					{
						mDialog.mThis.mText = null;
						return;
					}

					if (mLevel == 3)
					{
						mDialog.mThis.setTicker(null);
						String Message = "Erfolgreich abgeschlossen.";
						// mLastAsyncResult holds the client's stored failure. When it is set, the
						// failure is logged and the result line reports the abort.
						if (mClient.mLastAsyncResult != null)
						{
							Log.logError("Fehler beim Daten Abgleichen.\n\n", mClient.mLastAsyncResult);
							Message = "Fehler, Vorgang abgebrochen!";
						}
						mDialog.mThis.insert(0, new StringItem(null, Message));
						// The local-change flag is read from the finishing client before
						// mCurrentFileSync is cleared. Clearing it re-enables the login command
						// and makes Back leave directly.
						mDialog.mLocalFileChanges = mDialog.mCurrentFileSync.getLocalModifiedFileCount() > 0;
						mDialog.mCurrentFileSync = null;
						return;
					}

					if (mDialog.mThis.mText == null)
					{
						mDialog.mThis.mText = new StringItem(null, null);
						mDialog.mThis.insert(0, mDialog.mThis.mText);
					}

					if (mLevel == 0 || mLevel == 1)
					{
						mDialog.mThis.mText.setText(mItem);
					}
				}
			}
		}

		public class CancelSyncListener : CommandListener
		{
			private FileSyncDialog mDialog;
			private FileSyncDialog mOwner;

			public CancelSyncListener(FileSyncDialog dialog, FileSyncDialog owner)
			{
				mDialog = dialog;
				mOwner = owner;
			}

			public virtual void commandAction(Command c, Displayable d)
			{
				// Only Yes cancels, and only if a sync is still running. Either answer returns to
				// the sync form.
				if (c == AlertBox.YES && mOwner.mCurrentFileSync != null)
				{
					mOwner.mCurrentFileSync.cancel();
				}
				GuiMaster.getDefaultDisplay().setCurrent(mDialog);
			}
		}
	}


}
