namespace javax.microedition.lcdui {
	using System.Windows.Forms;
	using javax.microedition.lcdui.impl;

	/// <summary>
	/// A picture inside a form. A click on it fires the item click command (or the default
	/// command) to the item's command listener.
	/// </summary>
	public class ImageItem : Item {

		private PictureBox mPicture = new PictureBox();
		private Image mImage;
		private Command mClickCommand;

		public ImageItem(string label, Image img, int layout, string altText) : base(label) {
			mPicture.SizeMode = PictureBoxSizeMode.CenterImage;
			mPicture.Click += (sender, e) => fireCommand(mClickCommand ?? mDefaultCommand);
			J2meItem frame = new J2meItem(mPicture);
			frame.LabelText = label;
			frame.EnableLabel = !string.IsNullOrEmpty(label);
			Control = frame;
			setLayout(layout);
			setImage(img);
		}

		public virtual Image getImage() {
			return mImage;
		}

		public virtual void setImage(Image img) {
			mImage = img;
			Display.runOnUi(mPicture, () => {
				mPicture.Image = img != null ? img.mBitmap : null;
				mPicture.Height = img != null ? img.getHeight() : 0;
			});
		}

		/// <summary>
		/// The command a click on the picture fires.
		/// </summary>
		public virtual void setItemClickCommand(Command cmd) {
			mClickCommand = cmd;
		}
	}
}
