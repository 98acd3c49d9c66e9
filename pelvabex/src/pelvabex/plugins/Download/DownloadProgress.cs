/*
 * Progress screen for one download: a text line and a 0–100 gauge, updated on the UI thread, plus
 * a cancel command that stops the item's download, marks the screen interrupted and puts mPrevious
 * back on the display. DownloadDialog reads isInterrupted to decide whether to announce
 * completion.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.lang;
using pelvabex.gui;
using shared.valderen.microedition.lcdui;
using shared.valderen.microedition.lcdui.showparams;
using shared.valderen.io;

namespace pelvabex.plugins.Download
{
	public class DownloadProgress : FormLegacy, CommandListener
	{
		public static Command CMD_CANCEL = new Command(StringTable.mCancel, Command.CANCEL, 2);

		public StringItem mProgressText;
		public Gauge mProgress;
		public Displayable mPrevious;
		public IDownloadableItem mCurrentItem;
		public bool mIsInterrupted;

		private void initMembers()
		{
			mIsInterrupted = false;
		}

		public DownloadProgress(string name, IDownloadableItem item) : base(name)
		{
			initMembers();
			mCurrentItem = item;

			mProgressText = new StringItem(null, "");
			append(mProgressText);

			// Non-interactive gauge with maximum 100, matching the percent passed to setProgress.
			mProgress = new Gauge(null, false, 100, 0);
			append(mProgress);

			addCommand(CMD_CANCEL);

			setCommandListener(this);
		}

		public virtual void setProgress(int percent, AdditionalProgressData additionalProgress)
		{
			// Posted through callSerially so the widgets change on the UI thread even when the
			// download reports from its own thread.
			GuiMaster.callSerially(new RunnableAnonymousInnerClassHelper(this, percent, additionalProgress));
		}

		public class RunnableAnonymousInnerClassHelper : java.lang.Runnable
		{
			private readonly DownloadProgress outerInstance;

			private int percent;
			private AdditionalProgressData additionalProgress;

			public RunnableAnonymousInnerClassHelper(DownloadProgress outerInstance, int percent, AdditionalProgressData additionalProgress)
			{
				this.outerInstance = outerInstance;
				this.percent = percent;
				this.additionalProgress = additionalProgress;
			}

			public virtual void run()
			{
				// Without extra data only the gauge moves and the text keeps its last value.
				if (additionalProgress != null)
				{
					outerInstance.mProgressText.setText(additionalProgress.getProgressFormated() + " " + additionalProgress.getDownloadSpeedFormated());
				}
				outerInstance.mProgress.setValue(percent);
			}
		}

		public virtual bool isInterrupted()
		{
			return mIsInterrupted;
		}

		public virtual void commandAction(Command c, Displayable d)
		{
			try
			{
				if (c == CMD_CANCEL)
				{
					// With no item there is nothing to stop, and the interrupted flag stays false.
					if (mCurrentItem != null)
					{
						mCurrentItem.stopDownload();
						mIsInterrupted = true;
					}
					setTicker(null);
					GuiMaster.getDefaultDisplay().setCurrent(mPrevious);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
