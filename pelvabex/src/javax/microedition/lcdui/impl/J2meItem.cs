namespace javax.microedition.lcdui.impl {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Frame of one form row: an optional label above, the content control, and buttons to its
	/// right (item commands, or the property editor's "..." button). Its height follows the
	/// label and the content; its width is set by the container and passed on to the content.
	/// </summary>
	public class J2meItem : UserControl {

		private Control mContent;
		private Label mLabel = new Label();
		private bool mEnableLabel = true;
		private System.Collections.Generic.List<Button> mButtons = new System.Collections.Generic.List<Button>();
		private bool mLayingOut;

		public J2meItem(Control content) {
			mContent = content;
			mLabel.AutoSize = true;
			Controls.Add(mLabel);
			if (content != null) {
				Controls.Add(content);
				content.SizeChanged += (sender, e) => layoutRow();
			}
			Width = content != null ? content.Width : 100;
			layoutRow();
		}

		/// <summary>
		/// The control this frame holds.
		/// </summary>
		public Control Content { get { return mContent; } }

		/// <summary>
		/// Whether the label line is shown.
		/// </summary>
		public bool EnableLabel {
			get { return mEnableLabel; }
			set {
				mEnableLabel = value;
				layoutRow();
			}
		}

		public string LabelText {
			get { return mLabel.Text; }
			set {
				mLabel.Text = value ?? "";
				layoutRow();
			}
		}

		/// <summary>
		/// Adds a button right of the content that runs onClick.
		/// </summary>
		public void enableButton(string text, Action onClick) {
			enableButton(text, onClick, null);
		}

		/// <summary>
		/// As the two-argument form; tag names the button for removeButton.
		/// </summary>
		public void enableButton(string text, Action onClick, object tag) {
			Display.runOnUi(this, () => {
				Button b = new Button();
				b.Text = text;
				b.Tag = tag;
				b.Click += (sender, e) => onClick();
				mButtons.Add(b);
				Controls.Add(b);
				layoutRow();
			});
		}

		public void removeButton(object tag) {
			Display.runOnUi(this, () => {
				for (int i = mButtons.Count - 1; i >= 0; i--) {
					if (mButtons[i].Tag == tag) {
						Controls.Remove(mButtons[i]);
						mButtons[i].Dispose();
						mButtons.RemoveAt(i);
					}
				}
				layoutRow();
			});
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			layoutRow();
		}

		private void layoutRow() {
			if (mLayingOut) return;
			mLayingOut = true;
			try {
				int top = 0;
				bool showLabel = mEnableLabel && mLabel.Text.Length > 0;
				mLabel.Visible = showLabel;
				if (showLabel) {
					mLabel.Location = new Point(0, 0);
					top = mLabel.PreferredHeight + 2;
				}
				int right = Width;
				int rowHeight = mContent != null ? mContent.Height : 0;
				foreach (Button b in mButtons) {
					Size s = b.GetPreferredSize(Size.Empty);
					rowHeight = Math.Max(rowHeight, s.Height);
				}
				for (int i = mButtons.Count - 1; i >= 0; i--) {
					Button b = mButtons[i];
					int w = Math.Max(30, b.GetPreferredSize(Size.Empty).Width);
					right -= w;
					b.SetBounds(right, top, w, rowHeight);
					right -= 2;
				}
				if (mContent != null) {
					mContent.SetBounds(0, top, Math.Max(10, right), mContent.Height);
				}
				Height = top + rowHeight;
			} finally {
				mLayingOut = false;
			}
		}
	}
}
