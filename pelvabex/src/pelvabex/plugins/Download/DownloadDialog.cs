/*
 * Popup form that lists the items of an IDownloadableItemProvider, lets the user tick the ones to
 * fetch, and runs each download in its own task with a DownloadProgress screen. Every
 * showDisplayable call reloads the list through loadItems, which fetches the items in a UITask and
 * appends one row per item, so row i matches mItems[i]. An already-downloaded item gets a
 * disabled, ticked row and a delete button that asks for confirmation and then reloads the list.
 * The download tasks share one counter, so the finished message comes only after the last of them.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.lang;
using pelvabex.gui;
using shared.valderen.microedition.lcdui;
using shared.valderen.microedition.lcdui.showparams;
using shared.valderen.util;
using pelvabex.poi;
using pelvabex.apps.common;
using pelvabex.util;

namespace pelvabex.plugins.Download
{
	public class DownloadDialog : Form, CommandListener
	{
		/// <summary>
		/// Static, so it is shared by every dialog; commandAction tells it from BACK by comparing
		/// references.
		/// </summary>
		public static Command CommandDownload = new Command(StringTable.mMapDownl, Command.SCREEN, 2);

		public IDownloadableItemProvider mProvider;
		public IDownloadableItem[] mItems;
		/// <summary>
		/// ARGB value used as the background of each delete button.
		/// </summary>
		public const int ColorAppleRed = unchecked((int) 0xFFFF0800);

		public DownloadDialog(IDownloadableItemProvider provider) : base(provider.getName(), shared.valderen.microedition.lcdui.VisualisationMode.DisplayAsPopup)
		{
			setTicker(null);
			mProvider = provider;
			addCommand(CommandDownload);
			addCommand(GuiMaster.BACK_CMD);
			setCommandListener(this);
		}

		public override void showDisplayable(ShowDisplayableParameter params2)
		{
			base.showDisplayable(params2);
			// Reloading on every show keeps the rows in step with downloads or deletions made
			// since the last show.
			loadItems();
		}

		public virtual void loadItems()
		{
			setTicker(new Ticker(StringTable.mMapDownl + "..."));
			// Clearing first matters because show appends rows; without it a reload would
			// duplicate them and break the match between row index and mItems.
			deleteAll();

			Executor.exec(new UITaskAnonymousInnerClassHelper(this));
		}

		/// <summary>
		/// init fetches the items from the provider; show then removes the busy ticker and appends
		/// the rows in provider order.
		/// </summary>
		public class UITaskAnonymousInnerClassHelper : UITask
		{
			private readonly DownloadDialog outerInstance;

			public UITaskAnonymousInnerClassHelper(DownloadDialog outerInstance)
			{
				this.outerInstance = outerInstance;
			}

			public UITaskAnonymousInnerClassHelper(DownloadDialog outerInstance, bool p0) : base(p0)
			{
				this.outerInstance = outerInstance;
			}


			public override void init()
			{
				outerInstance.mItems = outerInstance.mProvider.getDownloadableItems();
			}

			public override void show()
			{
				outerInstance.setTicker(null);
				// A null list leaves the form empty and logs the task's error.
				if (outerInstance.mItems == null)
				{
					Log.logError("Error no getDownloadableItems found!", mErr);
					return;
				}

				for (int i = 0; i < outerInstance.mItems.Length; i++)
				{
					outerInstance.append(outerInstance.createItem(outerInstance.mItems[i]));
				}
			}
		}

		/// <summary>
		/// Divides by decimal units (1000, not 1024) and truncates to two places rather than
		/// rounding. Example: 1,234,567 bytes is above 1,000,000, so 1.234567 * 100 = 123.45 is cut
		/// to 123, giving 1.23 with "MB". The bounds are strict, so exactly 1,000,000 bytes comes
		/// out as 1000 KB.
		/// </summary>
		public virtual string getFileSizeHumanReadable(long fileSize)
		{
			if (fileSize > 1000000000L)
			{
				return java.lang.StringJava.valueOf((int)(fileSize / 1E+09 * 100) / 100.0) + "GB";
			}
			if (fileSize > 1000000L)
			{
				return java.lang.StringJava.valueOf((int)(fileSize / 1E+06 * 100) / 100.0) + "MB";
			}
			return java.lang.StringJava.valueOf((int)(fileSize / 1000.0 * 100) / 100.0) + "KB";
		}

		public virtual Item createItem(IDownloadableItem item)
		{
			// One implicit choice with a single entry showing the description and size; its ticked
			// state is what commandAction reads as "download this".
			ChoiceGroup raw = new ChoiceGroup("", ChoiceGroup.IMPLICIT, new string[] {item.getDescription() + " (" + getFileSizeHumanReadable(item.getFileSize()) + ")"}, null);
			if (item.isAlreadyDownloaded())
			{
				// Shown ticked but disabled, so the user can't untick it.
				raw.setSelectedIndex(0, true);
				raw.setEnabled(false);

				// The confirmation text gets the item's name filled in.
				SimpleButtonWithYesNoCheck deleteButton = new SimpleButtonWithYesNoCheckAnonymousInnerClassHelper(this,"X", StringHelper.replaceVariables(StringTable.mDeleteFileQuestion, new string[] {item.getName()}), item);

				deleteButton.setItemBackgroundColor(ColorAppleRed);

				// The grouped row is no ChoiceGroup, so commandAction skips it when downloading.
				return new HorizontalGrouper(new GrouperItem[] {new GrouperItem(raw, 200), new GrouperItem(deleteButton, 1)});
			}
			else
			{
				return raw;
			}
		}

		/// <summary>
		/// Delete button bound to one item; once the user confirms, the local file is deleted, and
		/// its callback reloads the dialog's list.
		/// </summary>
		public class SimpleButtonWithYesNoCheckAnonymousInnerClassHelper : SimpleButtonWithYesNoCheck
		{
			private readonly DownloadDialog outerInstance;

			private IDownloadableItem item;

			public SimpleButtonWithYesNoCheckAnonymousInnerClassHelper(DownloadDialog outerInstance, string p0, string p1, IDownloadableItem item) : base(p0, p1)
			{
				this.outerInstance = outerInstance;
				this.item = item;
			}

			public override void onClickAfterConfirmed()
			{
				PoiProvider.getInstance().deletePoiFile(item.getLocalUrl(), new RunnableAnonymousInnerClassHelper(this));
			}

			public class RunnableAnonymousInnerClassHelper : java.lang.Runnable
			{
				private readonly SimpleButtonWithYesNoCheckAnonymousInnerClassHelper outerInstance;

				public RunnableAnonymousInnerClassHelper(SimpleButtonWithYesNoCheckAnonymousInnerClassHelper outerInstance)
				{
					this.outerInstance = outerInstance;
				}

				public virtual void run()
				{
					outerInstance.outerInstance.loadItems();
				}
			}
		}

		/// <summary>
		/// Posts the local POI refresh to the UI thread; it is called for each item whose progress
		/// reports finished.
		/// </summary>
		public virtual void downloadItemFinished(IDownloadableItem item)
		{
			GuiMaster.callSerially(Application.getRefreshPoisLocalRunnable());
		}

		/// <summary>
		/// BACK closes the dialog. Download counts the ticked ChoiceGroup rows, closes at once when
		/// there are none, and otherwise starts one task per ticked row. Any exception is caught
		/// and dropped.
		/// </summary>
		public virtual void commandAction(Command c, Displayable d)
		{
			try
			{
				if (c == GuiMaster.BACK_CMD)
				{
					hideDisplayable();

				}
				else if (c == CommandDownload)
				{
					setTicker(null);

					int cnt = 0;
					for (int i = 0; i < size(); i++)
					{
						cnt += (get(i) is ChoiceGroup && ((ChoiceGroup)get(i)).isSelected(0)) ? 1 : 0;
					}
					// Element 0 counts finished tasks and element 1 holds the total; it is an
					// array so that every task updates the same counter.
					int[] downloads = new int[] {0, cnt};

					if (cnt == 0)
					{
						hideDisplayable();
						return;
					}

					for (int i = 0; i < size(); i++)
					{
						if (get(i) is ChoiceGroup && ((ChoiceGroup)get(i)).isSelected(0))
						{
							// Row i maps to mItems[i] because loadItems appended exactly one row
							// per item, in order.
							IDownloadableItem item = mItems[i];

							string name = item.getName();
							setTicker(null);
							// Each started download replaces the ticker, so when several items are
							// ticked the last name stays shown.
							setTicker(new Ticker(StringTable.mMapDownl + ": " + name));

							DownloadProgress downloadProgress = new DownloadProgress(StringTable.mMapDownl + ": " + name, item);
							downloadProgress.showDisplayable(null);

							Executor.exec(new UITaskAnonymousInnerClassHelper2(this, item, downloads, downloadProgress));
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Runs one item's download in init and sends its progress to that item's DownloadProgress;
		/// show then closes both screens and either logs the error or counts the completion.
		/// </summary>
		public class UITaskAnonymousInnerClassHelper2 : UITask
		{
			private readonly DownloadDialog outerInstance;

			private IDownloadableItem item;
			private int[] downloads;
			private DownloadProgress mDownloadProgress;

			public UITaskAnonymousInnerClassHelper2(DownloadDialog outerInstance, IDownloadableItem item, int[] downloads, DownloadProgress mDownloadProgress)
			{
				this.outerInstance = outerInstance;
				this.item = item;
				this.downloads = downloads;
				this.mDownloadProgress = mDownloadProgress;
			}

			public UITaskAnonymousInnerClassHelper2(bool p0, DownloadDialog outerInstance, IDownloadableItem item, int[] downloads, DownloadProgress mDownloadProgress) : base(p0)
			{
				this.outerInstance = outerInstance;
				this.item = item;
				this.downloads = downloads;
				this.mDownloadProgress = mDownloadProgress;
			}

			public override void init()
			{
				item.download(new ProgressListenerAnonymousInnerClassHelper(this, mDownloadProgress));
			}

			public class ProgressListenerAnonymousInnerClassHelper : pelvabex.io.ProgressListener
			{
				private readonly UITaskAnonymousInnerClassHelper2 outerInstance;

				private DownloadProgress mDownloadProgress;

				public ProgressListenerAnonymousInnerClassHelper(UITaskAnonymousInnerClassHelper2 outerInstance, DownloadProgress mDownloadProgress)
				{
					this.outerInstance = outerInstance;
					this.mDownloadProgress = mDownloadProgress;
				}

				public virtual bool onStatusChanged(int percent, shared.valderen.io.AdditionalProgressData progressData)
				{
					mDownloadProgress.setProgress(percent, progressData);
					// progressData may be null; only a report marked finished triggers the
					// refresh.
					if (progressData != null && progressData.mFinished)
					{
						outerInstance.outerInstance.downloadItemFinished(outerInstance.item);
					}
					return false;
				}
			}

			public override void show()
			{
				outerInstance.setTicker(null);
				mDownloadProgress.hideDisplayable();

				outerInstance.hideDisplayable();

				if (mErr != null)
				{
					Log.logError(StringTable.mError_0177, mErr);
				}
				else
				{
					// Example: with three ticked items the counter reaches 3 only in the third
					// task's show, and the message appears unless that task's progress screen was
					// cancelled. A task that failed is not counted, so after any error the message
					// never appears.
					if (++downloads[0] == downloads[1] && !mDownloadProgress.isInterrupted())
					{
						AlertBox.showInfo2(StringTable.mInformation, StringTable.mMapDownlFinished);
					}
				}
			}
		}
	}
}
