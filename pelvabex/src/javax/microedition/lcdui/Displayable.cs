namespace javax.microedition.lcdui {
	using shared.valderen.microedition.lcdui;
	using shared.valderen.microedition.lcdui.showparams;

	/// <summary>
	/// A screen: title, ticker and commands, shown by the Display in its window. Screens with a
	/// Windows Forms control (forms, lists) show that control; a screen without one (a canvas)
	/// leaves the desktop window in front.
	/// </summary>
	public abstract class Displayable : java.lang.ObjectJava {

		internal System.Collections.Generic.List<Command> mCommands = new System.Collections.Generic.List<Command>();
		internal CommandListener mCommandListener;
		private string mTitle;
		private Ticker mTicker;
		internal Image mIcon;
		internal bool mCancelable = true;
		private bool mHideableAsWidget = true;
		private VisualisationMode mVisualisationMode;

		/// <summary>
		/// The screen that was current when showDisplayable made this one current.
		/// </summary>
		private Displayable mPrevious;

		protected Displayable() {
		}

		protected Displayable(string title) {
			mTitle = title;
		}

		/// <summary>
		/// The control the Display shows for this screen; null when there is none.
		/// </summary>
		public virtual System.Windows.Forms.Control Control { get { return null; } }

		public virtual void addCommand(Command cmd) {
			if (cmd != null && !mCommands.Contains(cmd)) {
				mCommands.Add(cmd);
				changed();
			}
		}

		public virtual void removeCommand(Command cmd) {
			if (mCommands.Remove(cmd)) {
				changed();
			}
		}

		public virtual void setCommandListener(CommandListener l) {
			mCommandListener = l;
		}

		/// <summary>
		/// Hands cmd to the listener, as a press of the command's button does.
		/// </summary>
		internal virtual void fireCommand(Command cmd) {
			CommandListener l = mCommandListener;
			if (l != null) {
				l.commandAction(cmd, this);
			}
		}

		public virtual void setTitle(string title) {
			mTitle = title;
			changed();
		}

		public virtual string getTitle() {
			return mTitle;
		}

		public virtual void setTicker(Ticker ticker) {
			mTicker = ticker;
			changed();
		}

		public virtual Ticker getTicker() {
			return mTicker;
		}

		/// <summary>
		/// The window icon while this screen is shown.
		/// </summary>
		public virtual void setIcon(Image icon) {
			mIcon = icon;
			changed();
		}

		/// <summary>
		/// false: closing the window does nothing; the screen leaves only through its commands.
		/// </summary>
		public virtual void setCancelable(bool cancelable) {
			mCancelable = cancelable;
		}

		public virtual void setHideableAsWidget(bool hideable) {
			mHideableAsWidget = hideable;
		}

		public virtual int getWidth() {
			System.Windows.Forms.Control c = Control;
			return c != null && c.ClientSize.Width > 0 ? c.ClientSize.Width : Display.screenSize().Width;
		}

		public virtual int getHeight() {
			System.Windows.Forms.Control c = Control;
			return c != null && c.ClientSize.Height > 0 ? c.ClientSize.Height : Display.screenSize().Height;
		}

		public virtual bool isShown() {
			return Display.getDisplay(null).isShowing(this);
		}

		/// <summary>
		/// Called when the Display makes this screen current.
		/// </summary>
		public virtual void showNotify() {
		}

		/// <summary>
		/// Called when the Display replaces this screen.
		/// </summary>
		public virtual void hideNotify() {
		}

		public virtual void sizeChanged(int w, int h) {
		}

		public virtual void setVisualisationMode(VisualisationMode mode) {
			mVisualisationMode = mode;
		}

		public virtual VisualisationMode getVisualisationMode() {
			return mVisualisationMode;
		}

		/// <summary>
		/// The desktop has no widget bar, so no screen runs as a widget.
		/// </summary>
		public virtual IWidget getWidget() {
			return null;
		}

		public virtual string getWidgetId() {
			return null;
		}

		public virtual void onWidgetStatusChanged(WidgetStatus newStatus) {
		}

		public virtual string getIconName() {
			return null;
		}

		/// <summary>
		/// The menu key; false: not handled here.
		/// </summary>
		public virtual bool onMenu() {
			return false;
		}

		public virtual void onSearchTxt(string txt) {
		}

		/// <summary>
		/// Makes this screen current and remembers the one it replaces for hideDisplayable.
		/// </summary>
		public virtual void showDisplayable(ShowDisplayableParameter parameter) {
			Display display = Display.getDisplay(null);
			Displayable current = display.getCurrent();
			if (current != this) {
				mPrevious = current;
			}
			display.setCurrent(this);
		}

		/// <summary>
		/// Goes back to the screen showDisplayable replaced; with none, the window closes and the
		/// desktop is in front again.
		/// </summary>
		public virtual void hideDisplayable() {
			Displayable previous = mPrevious;
			mPrevious = null;
			Display display = Display.getDisplay(null);
			if (display.getCurrent() == this) {
				display.setCurrent(previous);
			}
		}

		/// <summary>
		/// Leaves the screen; subclasses do their own clean-up first.
		/// </summary>
		public virtual void hide() {
			hideDisplayable();
		}

		public virtual void close() {
			hideDisplayable();
		}

		/// <summary>
		/// Shows this screen in front of disp. The desktop has no overlay layer, so it is shown as
		/// a screen of its own; the offset and animation have nothing to move.
		/// </summary>
		public virtual void showTopAnimated(Displayable disp, int topOffset, AnimationParameters parameters) {
			showDisplayable(null);
		}

		public virtual void hideAnimated() {
			hideDisplayable();
		}

		/// <summary>
		/// Lets the window show the new title, ticker or commands.
		/// </summary>
		internal void changed() {
			Display.getDisplay(null).refresh(this);
		}
	}
}
