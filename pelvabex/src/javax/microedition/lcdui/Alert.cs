namespace javax.microedition.lcdui {
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// A message screen. It leaves after its timeout, or when any of its commands is pressed
	/// (after the listener has seen the command), for the screen given to
	/// Display.setCurrent(alert, next). Without commands of its own it offers DISMISS_COMMAND.
	/// </summary>
	public class Alert : Displayable {

		public const int FOREVER = -2;

		public static readonly Command DISMISS_COMMAND = new Command("OK", Command.OK, 0);

		internal Displayable mNext;
		private AlertType mType;
		private int mTimeout = FOREVER;
		private Panel mPanel = new Panel();
		private PictureBox mPicture = new PictureBox();
		private Label mText = new Label();

		public Alert(string title) : this(title, null, null, null) {
		}

		public Alert(string title, string alertText, Image alertImage, AlertType alertType) : base(title) {
			mType = alertType;
			mPicture.SizeMode = PictureBoxSizeMode.AutoSize;
			mPicture.Location = new Point(8, 8);
			mText.Location = new Point(8, 8);
			mText.AutoSize = false;
			mText.Dock = DockStyle.Fill;
			mText.Padding = new Padding(8);
			mPanel.Controls.Add(mText);
			mPanel.Controls.Add(mPicture);
			mPicture.Dock = DockStyle.Top;
			mPicture.Visible = false;
			setString(alertText);
			setImage(alertImage);
			base.addCommand(DISMISS_COMMAND);
		}

		public override Control Control { get { return mPanel; } }

		public virtual void setString(string text) {
			Display.runOnUi(mPanel, () => mText.Text = text ?? "");
		}

		public virtual string getString() {
			return mText.Text;
		}

		public virtual void setImage(Image img) {
			Display.runOnUi(mPanel, () => {
				mPicture.Image = img != null ? img.mBitmap : null;
				mPicture.Visible = img != null;
			});
		}

		public virtual AlertType getType() {
			return mType;
		}

		/// <summary>
		/// Milliseconds; FOREVER, 0 or less keeps the alert until a command is pressed.
		/// </summary>
		public virtual void setTimeout(int time) {
			mTimeout = time;
		}

		public virtual int getTimeout() {
			return mTimeout;
		}

		/// <summary>
		/// The first command of its own replaces DISMISS_COMMAND.
		/// </summary>
		public override void addCommand(Command cmd) {
			if (cmd != null && cmd != DISMISS_COMMAND) {
				base.removeCommand(DISMISS_COMMAND);
			}
			base.addCommand(cmd);
		}

		internal override void fireCommand(Command cmd) {
			if (cmd != DISMISS_COMMAND) {
				base.fireCommand(cmd);
			}
			dismiss();
		}

		/// <summary>
		/// Goes on to the next screen, unless the listener has already shown another one.
		/// </summary>
		internal void dismiss() {
			Display display = Display.getDisplay(null);
			if (display.getCurrent() == this) {
				display.setCurrent(mNext);
			}
		}
	}
}
