namespace javax.microedition.lcdui {
	using System;
	using System.Windows.Forms;
	using javax.microedition.lcdui.impl;

	/// <summary>
	/// The one display of the application. The current screen is shown in a window of its own
	/// (forms, lists, alerts); making a canvas or null current closes that window, leaving the
	/// desktop's own window in front. Work for the screens runs on the thread of the desktop's
	/// windows.
	/// </summary>
	public class Display : java.lang.ObjectJava {

		private static Display sDisplay = new Display();

		private Displayable mCurrent;
		private DisplayWindow mWindow;

		private Display() {
		}

		/// <summary>
		/// The same display for every MIDlet.
		/// </summary>
		public static Display getDisplay(object midlet) {
			return sDisplay;
		}

		/// <summary>
		/// A desktop screen is never a small display.
		/// </summary>
		public static bool hasSmallDisplay() {
			return false;
		}

		public virtual Displayable getCurrent() {
			return mCurrent;
		}

		/// <summary>
		/// Shows next; null closes the screen window.
		/// </summary>
		public virtual void setCurrent(Displayable next) {
			Displayable old = mCurrent;
			mCurrent = next;
			runOnUi(uiControl(), () => show(old, next));
		}

		/// <summary>
		/// Shows the alert; once it is dismissed, next becomes current.
		/// </summary>
		public virtual void setCurrent(Alert alert, Displayable next) {
			alert.mNext = next;
			setCurrent(alert);
		}

		/// <summary>
		/// Queues r to run on the thread of the desktop's windows; with no window open yet it runs
		/// at once on the calling thread.
		/// </summary>
		public virtual void callSerially(java.lang.Runnable r) {
			Control ui = uiControl();
			if (ui != null) {
				ui.BeginInvoke(new Action(r.run));
			} else {
				r.run();
			}
		}

		public const int LIST_ELEMENT = 1;
		public const int CHOICE_GROUP_ELEMENT = 2;
		public const int ALERT = 3;

		public const int COLOR_BACKGROUND = 0;
		public const int COLOR_FOREGROUND = 1;
		public const int COLOR_HIGHLIGHTED_BACKGROUND = 2;
		public const int COLOR_HIGHLIGHTED_FOREGROUND = 3;
		public const int COLOR_BORDER = 4;
		public const int COLOR_HIGHLIGHTED_BORDER = 5;

		/// <summary>
		/// The desktop's colour for the given COLOR_ kind as 0xRRGGBB.
		/// </summary>
		public virtual int getColor(int colorSpecifier) {
			System.Drawing.Color c;
			switch (colorSpecifier) {
				case COLOR_FOREGROUND: c = System.Drawing.SystemColors.WindowText; break;
				case COLOR_HIGHLIGHTED_BACKGROUND: c = System.Drawing.SystemColors.Highlight; break;
				case COLOR_HIGHLIGHTED_FOREGROUND: c = System.Drawing.SystemColors.HighlightText; break;
				case COLOR_BORDER: c = System.Drawing.SystemColors.ControlDark; break;
				case COLOR_HIGHLIGHTED_BORDER: c = System.Drawing.SystemColors.Highlight; break;
				default: c = System.Drawing.SystemColors.Window; break;
			}
			return c.ToArgb() & 0xFFFFFF;
		}

		/// <summary>
		/// The icon size of list and choice entries; for alerts and other kinds the screen width.
		/// </summary>
		public virtual int getBestImageWidth(int imageType) {
			return imageType == LIST_ELEMENT || imageType == CHOICE_GROUP_ELEMENT ? 24 : screenSize().Width;
		}

		public virtual int getBestImageHeight(int imageType) {
			return imageType == LIST_ELEMENT || imageType == CHOICE_GROUP_ELEMENT ? 24 : screenSize().Height;
		}

		/// <summary>
		/// Shows the form holding item and puts the focus on the item.
		/// </summary>
		public virtual void setCurrentItem(Item item) {
			FormLegacy owner = item.mOwner;
			if (owner == null) {
				throw new java.lang.IllegalStateException("item is not in a form");
			}
			setCurrent(owner);
			Control c = item.Control;
			if (c != null) {
				runOnUi(c, () => c.Focus());
			}
		}

		/// <summary>
		/// The desktop has no widget bar to show or hide.
		/// </summary>
		public virtual void showWidgets(int show) {
		}

		internal bool isShowing(Displayable d) {
			return d != null && mCurrent == d && mWindow != null && !mWindow.IsDisposed && mWindow.Visible;
		}

		/// <summary>
		/// Shows the changed title, ticker or commands of d when d is current.
		/// </summary>
		internal void refresh(Displayable d) {
			if (d != mCurrent || mWindow == null) return;
			runOnUi(mWindow, () => {
				if (d == mCurrent && !mWindow.IsDisposed) mWindow.refresh(d);
			});
		}

		private void show(Displayable old, Displayable next) {
			if (next != mCurrent) return; // a later setCurrent has taken over
			if (old != null && old != next) {
				old.hideNotify();
			}
			if (next == null || next.Control == null) {
				if (mWindow != null && !mWindow.IsDisposed) {
					mWindow.Hide();
				}
			} else {
				if (mWindow == null || mWindow.IsDisposed) {
					mWindow = new DisplayWindow(this);
				}
				mWindow.showScreen(next);
			}
			if (next != null && next != old) {
				next.showNotify();
			}
		}

		/// <summary>
		/// The window closing button: the current screen, when it may be cancelled, leaves through
		/// its Back, Cancel or Exit command, or goes back to the screen before it. A screen already
		/// left (the window hidden) is not asked again.
		/// </summary>
		internal void closeRequested(Displayable d) {
			if (d == null || d != mCurrent || !d.mCancelable) return;
			foreach (int type in new int[] { Command.BACK, Command.CANCEL, Command.EXIT }) {
				foreach (Command c in d.mCommands) {
					if (c.getCommandType() == type) {
						d.fireCommand(c);
						return;
					}
				}
			}
			d.hideDisplayable();
			if (mCurrent == d) {
				setCurrent(null);
			}
		}

		/// <summary>
		/// The screen window once it is open, else the desktop's first window; null when there is
		/// no window at all.
		/// </summary>
		private Control uiControl() {
			if (mWindow != null && !mWindow.IsDisposed && mWindow.IsHandleCreated) {
				return mWindow;
			}
			foreach (System.Windows.Forms.Form f in Application.OpenForms) {
				if (f.IsHandleCreated && !f.IsDisposed) return f;
			}
			return null;
		}

		internal static System.Drawing.Size screenSize() {
			return Screen.PrimaryScreen.Bounds.Size;
		}

		/// <summary>
		/// Runs a on the thread that owns c (waiting for it), or at once when there is no such
		/// thread.
		/// </summary>
		internal static void runOnUi(Control c, Action a) {
			if (c != null && c.IsHandleCreated && !c.IsDisposed && c.InvokeRequired) {
				c.Invoke(a);
			} else {
				a();
			}
		}
	}
}
