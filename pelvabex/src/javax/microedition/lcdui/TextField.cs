namespace javax.microedition.lcdui {
	using System.Windows.Forms;
	using javax.microedition.lcdui.impl;

	/// <summary>
	/// An editable text line inside a form. The constraints limit what can be typed (digits for
	/// NUMERIC and PHONENUMBER, a number with a point for DECIMAL), PASSWORD hides the text and
	/// UNEDITABLE makes it read only. Typing goes to the form's ItemStateListener.
	/// </summary>
	public class TextField : Item {

		public const int ANY = 0;
		public const int EMAILADDR = 1;
		public const int NUMERIC = 2;
		public const int PHONENUMBER = 3;
		public const int URL = 4;
		public const int DECIMAL = 5;
		public const int PASSWORD = 0x10000;
		public const int UNEDITABLE = 0x20000;
		public const int SENSITIVE = 0x40000;
		public const int NON_PREDICTIVE = 0x80000;
		public const int INITIAL_CAPS_WORD = 0x100000;
		public const int INITIAL_CAPS_SENTENCE = 0x200000;
		public const int CONSTRAINT_MASK = 0xFFFF;

		private TextBox mTextBox = new TextBox();
		private int mConstraints;
		private bool mUpdating;

		/// <summary>
		/// Up to 255 characters of any kind.
		/// </summary>
		public TextField(string label, string text) : this(label, text, 255, ANY) {
		}

		public TextField(string label, string text, int maxSize, int constraints) : base(label) {
			mTextBox.MaxLength = maxSize;
			mTextBox.KeyPress += (sender, e) => {
				if (!char.IsControl(e.KeyChar) && !accepts(e.KeyChar)) {
					e.Handled = true;
				}
			};
			mTextBox.TextChanged += (sender, e) => {
				if (!mUpdating) notifyStateChanged();
			};
			J2meItem frame = new J2meItem(mTextBox);
			frame.LabelText = label;
			frame.EnableLabel = !string.IsNullOrEmpty(label);
			Control = frame;
			setConstraints(constraints);
			setString(text);
		}

		private bool accepts(char c) {
			switch (mConstraints & CONSTRAINT_MASK) {
				case NUMERIC:
					return char.IsDigit(c) || (c == '-' && mTextBox.SelectionStart == 0);
				case DECIMAL:
					return char.IsDigit(c) || c == '.' || (c == '-' && mTextBox.SelectionStart == 0);
				case PHONENUMBER:
					return char.IsDigit(c) || "+*#pw ".IndexOf(c) >= 0;
				default:
					return true;
			}
		}

		public virtual string getString() {
			return mTextBox.Text;
		}

		public virtual void setString(string text) {
			Display.runOnUi(mTextBox, () => {
				mUpdating = true;
				mTextBox.Text = text ?? "";
				mUpdating = false;
			});
		}

		/// <summary>
		/// A line telling what to enter, shown in the label line while the field has no label of
		/// its own; the text itself stays as it is.
		/// </summary>
		public virtual void setHint(string hint) {
			J2meItem frame = Control as J2meItem;
			if (frame != null && string.IsNullOrEmpty(getLabel())) {
				frame.LabelText = hint;
				frame.EnableLabel = !string.IsNullOrEmpty(hint);
			}
		}

		public virtual int getMaxSize() {
			return mTextBox.MaxLength;
		}

		public virtual int getConstraints() {
			return mConstraints;
		}

		public virtual void setConstraints(int constraints) {
			mConstraints = constraints;
			Display.runOnUi(mTextBox, () => {
				mTextBox.UseSystemPasswordChar = (constraints & PASSWORD) != 0;
				mTextBox.ReadOnly = (constraints & UNEDITABLE) != 0;
			});
		}
	}
}
