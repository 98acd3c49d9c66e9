/*
 * Runs a single shared progress popup with a text line, a 0–100 gauge and a cancel button. Each
 * public method only queues a runnable through GuiMaster.callSerially, and the form and its items
 * are touched only inside those runnables. The constructor queues the form-building runnable
 * first, since every later runnable dereferences the form fields it sets. Cancelling only raises a
 * flag, which the caller must poll with isCanceled.
 */
using java.lang;

using javax.microedition.lcdui;

namespace pelvabex.gui
{
	public class ProgressDlg : java.lang.ObjectJava
	{
		/// <summary>
		/// Created lazily by getInstance; initStatic clears the reference without hiding the
		/// current form.
		/// </summary>
		public static ProgressDlg This;
		public StringItem mText;
		public Gauge mProgress;
		public Form mProgressForm;
		/// <summary>
		/// Cleared by show and set only when the user confirms the cancel prompt.
		/// </summary>
		public bool mIsCanceled;
		/// <summary>
		/// Kept so the cancel listener can restore the ticker after the user declines.
		/// </summary>
		public string mTitle;
		private void initMembers()
		{
			mText = null;
			mProgress = null;
			mProgressForm = null;
		}
		internal ProgressDlg()
		{
			initMembers();
			GuiMaster.callSerially(new CreateFormRunnable(this));
		}
		public static void initStatic()
		{
			This = null;
		}
		public static ProgressDlg getInstance()
		{
			if (This is null)
			{
				This = new ProgressDlg();
			}
			return This;
		}
		public virtual void show(string title)
		{
			// Reset at once on the calling thread, so isCanceled returns false right after show,
			// even before the queued show runs.
			mIsCanceled = false;
			mTitle = title;
			GuiMaster.callSerially(new ShowRunnable(title, this));
		}
		public virtual void hide()
		{
			GuiMaster.callSerially(new HideRunnable(this));
		}
		public virtual bool isCanceled()
		{
			return mIsCanceled;
		}
		public virtual void setText(string text)
		{
			GuiMaster.callSerially(new SetTextRunnable(text, this));
		}
		/// <summary>
		/// The value goes to the gauge unchanged; with the gauge's maximum of 100, setProgress(50)
		/// fills half of it.
		/// </summary>
		public virtual void setProgress(int percent)
		{
			GuiMaster.callSerially(new SetProgressRunnable(percent, this));
		}
		static ProgressDlg()
		{
		}

		public class CreateFormRunnable : java.lang.Runnable
		{
			private ProgressDlg mDlg;
			public CreateFormRunnable(ProgressDlg dlg)
			{
				this.mDlg = dlg;
			}
			public virtual void run()
			{
				mDlg.mProgressForm = new Form("", shared.valderen.microedition.lcdui.VisualisationMode.DisplayAsPopup);
				// The form starts without a ticker; show adds one built from the title.
				mDlg.mProgressForm.setTicker(null);
				mDlg.mText = new StringItem("", "");
				mDlg.mProgressForm.append(mDlg.mText);
				// A non-interactive gauge with a maximum of 100, starting at 0.
				mDlg.mProgress = new Gauge(null, false, 100, 0);
				mDlg.mProgressForm.append(mDlg.mProgress);
				mDlg.mProgressForm.append(new CancelButton(shared.valderen.lang.StringTable.mCancel, mDlg));
			}

			public class CancelButton : shared.valderen.microedition.lcdui.SimpleButton
			{
				private ProgressDlg mDlg;
				public CancelButton(string p0, ProgressDlg dlg) : base(p0)
				{
					this.mDlg = dlg;
				}
				public CancelButton(string p0, string p1, ProgressDlg dlg) : base(p0, p1)
				{
					this.mDlg = dlg;
				}
				public override void onClick()
				{
					AlertBox.showYesNo(shared.valderen.lang.StringTable.mQuestion, shared.valderen.lang.StringTable.mDoYouWantToCancel, new CancelConfirmListener(mDlg));
				}

				public class CancelConfirmListener : CommandListener
				{
					private ProgressDlg mDlg;
					public CancelConfirmListener(ProgressDlg dlg)
					{
						this.mDlg = dlg;
					}
					public virtual void commandAction(Command c, Displayable d)
					{
						// Compares references with AlertBox.YES, so any other command, such as No,
						// takes the else branch.
						if ((object)c == (object)AlertBox.YES)
						{
							mDlg.mIsCanceled = true;
						}
						else
						{
							// Puts back a ticker showing the title saved by show.
							mDlg.mProgressForm.setTicker(new Ticker(mDlg.mTitle));
						}
					}
				}
			}
		}

		public class ShowRunnable : java.lang.Runnable
		{
			private string title;
			private ProgressDlg mDlg;
			public ShowRunnable(string title, ProgressDlg dlg)
			{
				this.title = title;
				this.mDlg = dlg;
			}
			public virtual void run()
			{
				mDlg.mProgressForm.setTitle(title);
				mDlg.mProgressForm.setTicker(new Ticker(title));
				mDlg.mProgressForm.showDisplayable(null);
			}
		}

		public class HideRunnable : java.lang.Runnable
		{
			private ProgressDlg mDlg;
			public HideRunnable(ProgressDlg dlg)
			{
				this.mDlg = dlg;
			}
			public virtual void run()
			{
				// The ticker is removed before the form is hidden.
				mDlg.mProgressForm.setTicker(null);
				mDlg.mProgressForm.hideDisplayable();
			}
		}

		public class SetTextRunnable : java.lang.Runnable
		{
			private string text;
			private ProgressDlg mDlg;
			public SetTextRunnable(string text, ProgressDlg dlg)
			{
				this.text = text;
				this.mDlg = dlg;
			}
			public virtual void run()
			{
				mDlg.mText.setText(text);
			}
		}

		public class SetProgressRunnable : java.lang.Runnable
		{
			private int percent;
			private ProgressDlg mDlg;
			public SetProgressRunnable(int percent, ProgressDlg dlg)
			{
				this.percent = percent;
				this.mDlg = dlg;
			}
			public virtual void run()
			{
				mDlg.mProgress.setValue(percent);
			}
		}
	}
}
