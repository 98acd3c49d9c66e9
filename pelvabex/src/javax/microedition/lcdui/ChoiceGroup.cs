namespace javax.microedition.lcdui {
	using System.Drawing;
	using System.Windows.Forms;
	using javax.microedition.lcdui.impl;

	/// <summary>
	/// A set of elements to choose from inside a form: a drop-down list (POPUP), radio buttons
	/// (EXCLUSIVE) or check boxes (MULTIPLE, and the callers' IMPLICIT). Changes the user makes
	/// go to the form's ItemStateListener.
	/// </summary>
	public class ChoiceGroup : Item {

		public const int EXCLUSIVE = Choice.EXCLUSIVE;
		public const int MULTIPLE = Choice.MULTIPLE;
		public const int IMPLICIT = Choice.IMPLICIT;
		public const int POPUP = Choice.POPUP;

		/// <summary>
		/// Free for the caller, e.g. the row a group stands for.
		/// </summary>
		public int mIndex;

		private class Element {
			public string text;
			public Image image;
			public bool selected;
		}

		private int mType;
		private System.Collections.Generic.List<Element> mElements = new System.Collections.Generic.List<Element>();
		private Panel mButtons;
		private ComboBox mCombo;
		private bool mUpdating;
		private bool mRightAlign;

		public ChoiceGroup(string label, int choiceType) : this(label, choiceType, new string[0], null) {
		}

		/// <summary>
		/// checkBoxes true shows check boxes whatever the kind; rightAlignCheckbox puts the boxes
		/// right of their texts.
		/// </summary>
		public ChoiceGroup(string label, int choiceType, bool checkBoxes, bool rightAlignCheckbox) : this(label, checkBoxes ? MULTIPLE : choiceType, new string[0], null) {
			mRightAlign = rightAlignCheckbox;
		}

		public ChoiceGroup(string label, int choiceType, string[] stringElements, Image[] imageElements) : base(label) {
			mType = choiceType;
			Control content;
			if (mType == POPUP) {
				mCombo = new ComboBox();
				mCombo.DropDownStyle = ComboBoxStyle.DropDownList;
				mCombo.SelectedIndexChanged += (sender, e) => {
					if (mUpdating) return;
					for (int i = 0; i < mElements.Count; i++) {
						mElements[i].selected = i == mCombo.SelectedIndex;
					}
					notifyStateChanged();
				};
				content = mCombo;
			} else {
				mButtons = new Panel();
				mButtons.Height = 0;
				content = mButtons;
			}
			J2meItem frame = new J2meItem(content);
			frame.LabelText = label;
			frame.EnableLabel = !string.IsNullOrEmpty(label);
			Control = frame;
			if (stringElements != null) {
				for (int i = 0; i < stringElements.Length; i++) {
					append(stringElements[i], imageElements != null && i < imageElements.Length ? imageElements[i] : null);
				}
			}
		}

		private bool isMultiple() {
			return mType == MULTIPLE || mType == IMPLICIT;
		}

		public virtual int append(string text, Image image) {
			Element e = new Element { text = text, image = image };
			// An exclusive group always has one element selected.
			e.selected = !isMultiple() && selectedCount() == 0;
			mElements.Add(e);
			rebuild();
			return mElements.Count - 1;
		}

		/// <summary>
		/// An element with a second text, shown after the first in brackets.
		/// </summary>
		public virtual int append(string text, string info, Image image) {
			return append(string.IsNullOrEmpty(info) ? text : text + " (" + info + ")", image);
		}

		public virtual void insert(int elementNum, string text, Image image) {
			Element e = new Element { text = text, image = image };
			e.selected = !isMultiple() && selectedCount() == 0;
			mElements.Insert(elementNum, e);
			rebuild();
		}

		public virtual void set(int elementNum, string text, Image image) {
			mElements[elementNum].text = text;
			mElements[elementNum].image = image;
			rebuild();
		}

		public virtual void delete(int elementNum) {
			bool wasSelected = mElements[elementNum].selected;
			mElements.RemoveAt(elementNum);
			if (wasSelected && !isMultiple() && mElements.Count > 0) {
				mElements[System.Math.Min(elementNum, mElements.Count - 1)].selected = true;
			}
			rebuild();
		}

		public virtual void deleteAll() {
			mElements.Clear();
			rebuild();
		}

		public virtual int size() {
			return mElements.Count;
		}

		public virtual string getString(int elementNum) {
			return mElements[elementNum].text;
		}

		public virtual Image getImage(int elementNum) {
			return mElements[elementNum].image;
		}

		public virtual bool isSelected(int elementNum) {
			return mElements[elementNum].selected;
		}

		/// <summary>
		/// The selected element; for check boxes the first checked one; -1 for none.
		/// </summary>
		public virtual int getSelectedIndex() {
			for (int i = 0; i < mElements.Count; i++) {
				if (mElements[i].selected) return i;
			}
			return -1;
		}

		/// <summary>
		/// Check boxes take selected as given; in the other kinds selecting an element unselects
		/// the rest, and unselecting is ignored.
		/// </summary>
		public virtual void setSelectedIndex(int elementNum, bool selected) {
			if (elementNum < 0 || elementNum >= mElements.Count) {
				throw new java.lang.IndexOutOfBoundsException("" + elementNum);
			}
			if (isMultiple()) {
				mElements[elementNum].selected = selected;
			} else if (selected) {
				for (int i = 0; i < mElements.Count; i++) {
					mElements[i].selected = i == elementNum;
				}
			}
			showSelection();
		}

		/// <summary>
		/// Fills selectedArray with the selection and returns the number selected.
		/// </summary>
		public virtual int getSelectedFlags(bool[] selectedArray) {
			int count = 0;
			for (int i = 0; i < selectedArray.Length; i++) {
				selectedArray[i] = i < mElements.Count && mElements[i].selected;
				if (selectedArray[i]) count++;
			}
			return count;
		}

		/// <summary>
		/// Takes the selection from selectedArray; the kinds with one selection take its first
		/// true entry, or the first element when there is none.
		/// </summary>
		public virtual void setSelectedFlags(bool[] selectedArray) {
			if (isMultiple()) {
				for (int i = 0; i < mElements.Count && i < selectedArray.Length; i++) {
					mElements[i].selected = selectedArray[i];
				}
				showSelection();
			} else if (mElements.Count > 0) {
				int first = System.Array.IndexOf(selectedArray, true);
				setSelectedIndex(first >= 0 && first < mElements.Count ? first : 0, true);
			}
		}

		private int selectedCount() {
			int n = 0;
			foreach (Element e in mElements) {
				if (e.selected) n++;
			}
			return n;
		}

		/// <summary>
		/// Builds the controls for the elements again.
		/// </summary>
		private void rebuild() {
			Display.runOnUi(Control, () => {
				mUpdating = true;
				try {
					if (mCombo != null) {
						mCombo.Items.Clear();
						foreach (Element e in mElements) {
							mCombo.Items.Add(e.text ?? "");
						}
					} else {
						mButtons.SuspendLayout();
						mButtons.Controls.Clear();
						int y = 0;
						for (int i = 0; i < mElements.Count; i++) {
							Element e = mElements[i];
							ButtonBase b;
							if (isMultiple()) {
								CheckBox cb = new CheckBox();
								if (mRightAlign) cb.CheckAlign = ContentAlignment.MiddleRight;
								cb.CheckedChanged += (sender, args) => userChanged((ButtonBase)sender, ((CheckBox)sender).Checked);
								b = cb;
							} else {
								RadioButton rb = new RadioButton();
								rb.CheckedChanged += (sender, args) => userChanged((ButtonBase)sender, ((RadioButton)sender).Checked);
								b = rb;
							}
							b.Tag = i;
							b.Text = e.text ?? "";
							if (e.image != null) {
								b.Image = e.image.mBitmap;
								b.ImageAlign = ContentAlignment.MiddleLeft;
								b.TextImageRelation = TextImageRelation.ImageBeforeText;
							}
							b.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
							int h = System.Math.Max(22, e.image != null ? e.image.getHeight() + 4 : 0);
							b.SetBounds(0, y, mButtons.Width, h);
							mButtons.Controls.Add(b);
							y += h;
						}
						mButtons.ResumeLayout();
						mButtons.Height = y;
					}
				} finally {
					mUpdating = false;
				}
				showSelection();
			});
		}

		private void userChanged(ButtonBase b, bool isChecked) {
			if (mUpdating) return;
			int i = (int)b.Tag;
			if (isMultiple()) {
				mElements[i].selected = isChecked;
			} else if (isChecked) {
				for (int k = 0; k < mElements.Count; k++) {
					mElements[k].selected = k == i;
				}
			} else {
				return; // the radio button that lost the check; its partner reports the change
			}
			notifyStateChanged();
		}

		/// <summary>
		/// Shows the selection held in the elements.
		/// </summary>
		private void showSelection() {
			Display.runOnUi(Control, () => {
				mUpdating = true;
				try {
					if (mCombo != null) {
						mCombo.SelectedIndex = getSelectedIndex() < mCombo.Items.Count ? getSelectedIndex() : -1;
					} else {
						foreach (Control c in mButtons.Controls) {
							int i = (int)c.Tag;
							bool sel = i < mElements.Count && mElements[i].selected;
							if (c is CheckBox) ((CheckBox)c).Checked = sel;
							else ((RadioButton)c).Checked = sel;
						}
					}
				} finally {
					mUpdating = false;
				}
			});
		}
	}
}
