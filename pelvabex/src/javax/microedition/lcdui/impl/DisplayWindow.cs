/*
 * Shows one Displayable at a time in a desktop window. showScreen swaps the screen's control into
 * the fill panel and calls refresh, which redraws the title, icon, ticker and one button per
 * command. An Alert with a positive timeout gets a timer that dismisses it if it is still shown,
 * and every showScreen stops any earlier timer first. A user's close is cancelled and passed to
 * the Display.
 */
namespace javax.microedition.lcdui.impl {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// The window the Display shows its current screen in: the ticker on top, the screen's
	/// control in the middle and a button for each of the screen's commands at the bottom.
	/// </summary>
	public class DisplayWindow : Form {

		private Display mDisplay;
		private Displayable mScreen;
		private Label mTicker = new Label();
		private Panel mContent = new Panel();
		private FlowLayoutPanel mCommandBar = new FlowLayoutPanel();
		private Timer mAlertTimer;

		public DisplayWindow(Display display) {
			mDisplay = display;
			Size = new Size(420, 520);
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;

			mTicker.Dock = DockStyle.Top;
			mTicker.AutoSize = false;
			mTicker.Height = 20;
			mTicker.TextAlign = ContentAlignment.MiddleLeft;
			mTicker.Visible = false;

			mContent.Dock = DockStyle.Fill;

			mCommandBar.Dock = DockStyle.Bottom;
			mCommandBar.FlowDirection = FlowDirection.RightToLeft;
			mCommandBar.AutoSize = true;
			mCommandBar.Padding = new Padding(4);

			// Docking works from the last-added control back, so the ticker and the command bar
			// take their edges before the content fills the rest.
			Controls.Add(mContent);
			Controls.Add(mCommandBar);
			Controls.Add(mTicker);

			// The window is owned by the first other live form, so it stays above that form; with
			// none open, it has no owner.
			foreach (Form f in Application.OpenForms) {
				if (f != this && f.IsHandleCreated && !f.IsDisposed) {
					Owner = f;
					break;
				}
			}
		}

		public Displayable Screen { get { return mScreen; } }

		/// <summary>
		/// Puts screen's control in the window and brings the window up.
		/// </summary>
		public void showScreen(Displayable screen) {
			// Keeps an earlier Alert's timer from dismissing whatever is shown now.
			stopAlertTimer();
			if (mScreen != screen) {
				mContent.Controls.Clear();
				Control c = screen.Control;
				c.Dock = DockStyle.Fill;
				mContent.Controls.Add(c);
				mScreen = screen;
			}
			refresh(screen);
			if (!Visible) {
				Show();
			}
			Activate();
			Alert alert = screen as Alert;
			// The timeout is in milliseconds, e.g. 3000 dismisses after three seconds; zero or
			// less sets no timer.
			if (alert != null && alert.getTimeout() > 0) {
				mAlertTimer = new Timer();
				mAlertTimer.Interval = alert.getTimeout();
				mAlertTimer.Tick += (sender, e) => {
					stopAlertTimer();
					if (mScreen == alert) alert.dismiss();
				};
				mAlertTimer.Start();
			}
		}

		/// <summary>
		/// Shows the screen's current title, icon, ticker and commands.
		/// </summary>
		public void refresh(Displayable screen) {
			// Ignored unless screen is the one being shown.
			if (screen != mScreen) return;
			Text = screen.getTitle() ?? "";
			if (screen.mIcon != null) {
				Icon = Icon.FromHandle(screen.mIcon.mBitmap.GetHicon());
			}
			Ticker t = screen.getTicker();
			mTicker.Visible = t != null;
			mTicker.Text = t != null ? t.getString() : "";
			mCommandBar.SuspendLayout();
			mCommandBar.Controls.Clear();
			foreach (Command cmd in screen.mCommands) {
				Command c = cmd;
				Button b = new Button();
				b.Text = c.getLabel();
				b.AutoSize = true;
				b.Click += (sender, e) => screen.fireCommand(c);
				mCommandBar.Controls.Add(b);
			}
			// With no commands the bar is hidden, so the content gets its height.
			mCommandBar.Visible = screen.mCommands.Count > 0;
			mCommandBar.ResumeLayout();
		}

		private void stopAlertTimer() {
			if (mAlertTimer != null) {
				mAlertTimer.Stop();
				mAlertTimer.Dispose();
				mAlertTimer = null;
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e) {
			if (e.CloseReason == CloseReason.UserClosing) {
				e.Cancel = true;
				mDisplay.closeRequested(mScreen);
			}
			base.OnFormClosing(e);
		}
	}
}
