/*
 * Keeps the entries in mItems as the model and mirrors the ones not hidden into an owner-drawn
 * ListBox, refilled on the UI thread by rebuild, which changes to entries, fonts and the fit
 * policy call. The selection is held in mSelected as an index into mItems rather than a row of the
 * box, since hidden entries make the two differ; toItemIndex and showSelection translate between
 * them. mUpdating is raised while code sets the box's selection, so the SelectedIndexChanged
 * handler does not write that back into mSelected. Mouse, Enter and right click handlers resolve a
 * row back to its ListItem and hand commands to fireCommand.
 */
namespace javax.microedition.lcdui {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using shared.valderen.microedition.lcdui;

	/// <summary>
	/// A screen listing entries (icon, text and an optional description line) to pick from.
	/// A double click or Enter fires the select command to the command listener; in an
	/// IMPLICIT list a single click does too. A click on the icon of an entry with an icon
	/// command fires that command; the entry's own commands are in its context menu. Hidden
	/// entries are left out, and children of an entry are indented under it.
	/// </summary>
	public class ListLegacy : Displayable {

		public const int EXCLUSIVE = Choice.EXCLUSIVE;
		public const int MULTIPLE = Choice.MULTIPLE;
		public const int IMPLICIT = Choice.IMPLICIT;
		public const int POPUP = Choice.POPUP;
		/// <summary>
		/// A list whose entries are chosen with an explicit action (double click or Enter), as
		/// an EXCLUSIVE one.
		/// </summary>
		public const int EXPLICIT = Choice.EXCLUSIVE;
		public const int TEXT_WRAP_DEFAULT = Choice.TEXT_WRAP_DEFAULT;
		public const int TEXT_WRAP_ON = Choice.TEXT_WRAP_ON;
		public const int TEXT_WRAP_OFF = Choice.TEXT_WRAP_OFF;

		/// <summary>
		/// The command a list fires when an entry is chosen, unless setSelectCommand names another.
		/// </summary>
		public static readonly Command SELECT_COMMAND = new Command("", Command.SCREEN, 0);

		/// <summary>
		/// Width of the icon column: it is also the hit area of an icon command and, plus 4, the
		/// smallest height of a row with an icon (28 pixels).
		/// </summary>
		private const int IconSize = 24;

		private int mType;
		private System.Collections.Generic.List<ListItem> mItems = new System.Collections.Generic.List<ListItem>();
		private System.Collections.Generic.Dictionary<ListItem, Font> mFonts = new System.Collections.Generic.Dictionary<ListItem, Font>();
		private Command mSelectCommand = SELECT_COMMAND;
		private int mFitPolicy;
		private int mSelected = -1;
		private ListBox mList = new ListBox();
		private bool mUpdating;

		/// <summary>
		/// listType is EXCLUSIVE, MULTIPLE or IMPLICIT; higher bits are display flags.
		/// </summary>
		public ListLegacy(string title, int listType) : base(title) {
			// Keeps the low four bits only, so display flags in the higher bits do not change
			// which list type the code sees.
			mType = listType & 0x0F;
			// With variable owner drawing, measureItem gives each row its own height when it is
			// added and drawItem paints it.
			mList.DrawMode = DrawMode.OwnerDrawVariable;
			mList.IntegralHeight = false;
			mList.MeasureItem += measureItem;
			mList.DrawItem += drawItem;
			mList.SelectedIndexChanged += (sender, e) => {
				// Skipped while rebuild or showSelection set the box's selection themselves; a
				// user's pick is mapped from box row to entry index.
				if (!mUpdating) mSelected = toItemIndex(mList.SelectedIndex);
			};
			mList.DoubleClick += (sender, e) => choose();
			mList.KeyDown += (sender, e) => {
				if (e.KeyCode == Keys.Enter) choose();
			};
			mList.MouseClick += mouseClick;
			mList.MouseUp += (sender, e) => {
				if (e.Button == MouseButtons.Right) showItemMenu(e.Location);
			};
			mList.SizeChanged += (sender, e) => {
				// Wrapped row heights depend on the width, and rows are only measured when added,
				// so they are added again to be measured anew.
				if (mFitPolicy == TEXT_WRAP_ON) rebuild();
			};
		}

		public ListLegacy(string title, int listType, string[] stringElements, Image[] imageElements) : this(title, listType) {
			if (stringElements != null) {
				for (int i = 0; i < stringElements.Length; i++) {
					append(stringElements[i], imageElements != null && i < imageElements.Length ? imageElements[i] : null);
				}
			}
		}

		public override Control Control { get { return mList; } }

		public virtual int append(string text, Image image) {
			return append(new ListItem(text, image));
		}

		public virtual int append(ListItem item) {
			insert(mItems.Count, item);
			// insert put the entry last, so its index is the new count minus one.
			return mItems.Count - 1;
		}

		public virtual void insert(int elementNum, string text, Image image) {
			insert(elementNum, new ListItem(text, image));
		}

		public virtual void insert(int elementNum, ListItem item) {
			mItems.Insert(elementNum, item);
			// The first entry of a list that is not MULTIPLE becomes selected; otherwise a
			// selection at or after the insert point moves down, e.g. selected 2, insert at 1,
			// selected 3.
			if (mSelected < 0 && mType != MULTIPLE) {
				mSelected = 0;
			} else if (mSelected >= elementNum) {
				mSelected++;
			}
			rebuild();
		}

		public virtual void set(int elementNum, string text, Image image) {
			ListItem item = mItems[elementNum];
			item.mText = text;
			item.mIcon = image;
			rebuild();
		}

		public virtual void delete(int elementNum) {
			mItems.RemoveAt(elementNum);
			// Keeps mSelected on the same entry or in range: with 5 entries and 4 selected,
			// deleting 4 leaves 3; with 3 selected, deleting 1 leaves 2; deleting the only entry
			// leaves -1.
			if (mSelected >= mItems.Count || (mSelected > elementNum)) {
				mSelected--;
			}
			rebuild();
		}

		public virtual void deleteAll() {
			mItems.Clear();
			mFonts.Clear();
			mSelected = -1;
			rebuild();
		}

		public virtual int size() {
			return mItems.Count;
		}

		public virtual string getString(int elementNum) {
			return mItems[elementNum].mText;
		}

		public virtual Image getImage(int elementNum) {
			return mItems[elementNum].mIcon;
		}

		public virtual ListItem getItem(int elementNum) {
			return mItems[elementNum];
		}

		/// <summary>
		/// The index of the first entry with this text, or -1.
		/// </summary>
		public virtual int getItemIdByItemName(string name) {
			for (int i = 0; i < mItems.Count; i++) {
				if (mItems[i].mText == name) return i;
			}
			return -1;
		}

		public virtual int getSelectedIndex() {
			return mSelected;
		}

		public virtual bool isSelected(int elementNum) {
			return elementNum == mSelected;
		}

		public virtual void setSelectedIndex(int elementNum, bool selected) {
			if (selected) {
				mSelected = elementNum;
			} else if (mSelected == elementNum) {
				mSelected = -1;
			}
			showSelection(false);
		}

		/// <summary>
		/// Selects the entry and scrolls it into view.
		/// </summary>
		public virtual void setFocus(int elementNum, bool exp) {
			mSelected = elementNum;
			showSelection(true);
		}

		/// <summary>
		/// The command fired when an entry is chosen; null: choosing fires nothing.
		/// </summary>
		public virtual void setSelectCommand(Command cmd) {
			mSelectCommand = cmd;
		}

		/// <summary>
		/// TEXT_WRAP_ON breaks long texts over several lines.
		/// </summary>
		public virtual void setFitPolicy(int fitPolicy) {
			mFitPolicy = fitPolicy;
			rebuild();
		}

		public virtual void setFont(int elementNum, Font font) {
			if (font == null) {
				// Fonts are keyed by the entry object, so a font follows its entry when others are
				// inserted or deleted.
				mFonts.Remove(mItems[elementNum]);
			} else {
				mFonts[mItems[elementNum]] = font;
			}
			rebuild();
		}

		/// <summary>
		/// false: closing the window does not leave the list.
		/// </summary>
		public virtual void setPreventDismiss(bool prevent) {
			setCancelable(!prevent);
		}

		/// <summary>
		/// Shows the entries again after their fields were changed in place.
		/// </summary>
		public virtual void updateLayout() {
			rebuild();
		}

		private void choose() {
			// Nothing fires without a selected entry or with the select command set to null.
			if (mSelected >= 0 && mSelectCommand != null) {
				fireCommand(mSelectCommand);
			}
		}

		private void mouseClick(object sender, MouseEventArgs e) {
			int row = mList.IndexFromPoint(e.Location);
			if (row < 0) return;
			ListItem item = (ListItem)mList.Items[row];
			// The box row differs from the entry index when entries are hidden, so the entry is
			// looked up in mItems.
			mSelected = mItems.IndexOf(item);
			// The icon area reaches from the row's left edge to indent + IconSize + 4; at depth 1
			// that is 2 + 16 + 28 = 46 pixels.
			if (item.mIconTabbedCommand != null && item.mIcon != null && e.X < indent(item) + IconSize + 4) {
				fireCommand(item.mIconTabbedCommand);
			} else if (mType == IMPLICIT) {
				choose();
			}
		}

		private void showItemMenu(Point p) {
			int row = mList.IndexFromPoint(p);
			if (row < 0) return;
			ListItem item = (ListItem)mList.Items[row];
			// An entry without commands gets no menu, and the selection stays as it was.
			if (item.mCommands == null || item.mCommands.Length == 0) return;
			mSelected = mItems.IndexOf(item);
			showSelection(false);
			ContextMenuStrip menu = new ContextMenuStrip();
			foreach (Command cmd in item.mCommands) {
				if (cmd == null) continue;
				// Each menu handler captures its own command.
				Command c = cmd;
				menu.Items.Add(c.getLabel()).Click += (s, a) => fireCommand(c);
			}
			menu.Show(mList, p);
		}

		private int toItemIndex(int row) {
			return row >= 0 && row < mList.Items.Count ? mItems.IndexOf((ListItem)mList.Items[row]) : -1;
		}

		private int depth(ListItem item) {
			int d = 0;
			// Counting stops after 16 ancestors, so a parent chain that loops back still ends; the
			// indent is then at most 258 pixels.
			for (ListItem p = item.mParent; p != null && d < 16; p = p.mParent) d++;
			return d;
		}

		private int indent(ListItem item) {
			return 2 + 16 * depth(item);
		}

		private System.Drawing.Font fontOf(ListItem item) {
			Font f;
			return mFonts.TryGetValue(item, out f) ? f.mNativeFont : mList.Font;
		}

		private void rebuild() {
			Display.runOnUi(mList, () => {
				mUpdating = true;
				try {
					mList.BeginUpdate();
					mList.Items.Clear();
					for (int i = 0; i < mItems.Count; i++) {
						// mPos records the index in mItems, counting hidden entries too.
						mItems[i].mPos = i;
						if (!mItems[i].mHidden) mList.Items.Add(mItems[i]);
					}
					mList.EndUpdate();
				} finally {
					mUpdating = false;
				}
				// Clearing the box drops its selection, so it is set again from mSelected after
				// the refill.
				showSelection(false);
			});
		}

		private void showSelection(bool scroll) {
			Display.runOnUi(mList, () => {
				mUpdating = true;
				try {
					// A selected entry that is hidden has no row, so the box then shows nothing
					// selected.
					int row = mSelected >= 0 && mSelected < mItems.Count ? mList.Items.IndexOf(mItems[mSelected]) : -1;
					mList.SelectedIndex = row;
					if (scroll && row >= 0) mList.TopIndex = row;
				} finally {
					mUpdating = false;
				}
			});
		}

		private void measureItem(object sender, MeasureItemEventArgs e) {
			ListItem item = (ListItem)mList.Items[e.Index];
			System.Drawing.Font font = fontOf(item);
			// Room left for text after indent, icon and margins, at least 20: a 300 pixel box at
			// depth 0 leaves 300 - 2 - 24 - 8 = 266.
			int textWidth = System.Math.Max(20, mList.ClientSize.Width - indent(item) - IconSize - 8);
			int h = mFitPolicy == TEXT_WRAP_ON
				? (int)e.Graphics.MeasureString(item.mText ?? "", font, textWidth).Height
				: font.Height;
			if (!string.IsNullOrEmpty(item.mDescriptionText)) {
				h += mList.Font.Height;
			}
			e.ItemHeight = System.Math.Min(255, System.Math.Max(item.mIcon != null ? IconSize + 4 : 0, h + 6));
		}

		private void drawItem(object sender, DrawItemEventArgs e) {
			if (e.Index < 0) return;
			ListItem item = (ListItem)mList.Items[e.Index];
			e.DrawBackground();
			int x = e.Bounds.X + indent(item);
			if (item.mIcon != null) {
				int ih = System.Math.Min(IconSize, item.mIcon.getHeight());
				// The icon is scaled to at most 24 pixels high keeping its aspect: 48x32 becomes
				// 36x24.
				int iw = item.mIcon.getHeight() > 0 ? item.mIcon.getWidth() * ih / item.mIcon.getHeight() : 0;
				e.Graphics.DrawImage(item.mIcon.mBitmap, x, e.Bounds.Y + (e.Bounds.Height - ih) / 2, iw, ih);
				x += IconSize + 4;
			}
			if (item.mRightIcon != null) {
				int ih = System.Math.Min(IconSize, item.mRightIcon.getHeight());
				// The right icon is drawn square at the right edge, centred in the row.
				e.Graphics.DrawImage(item.mRightIcon.mBitmap, e.Bounds.Right - ih - 2, e.Bounds.Y + (e.Bounds.Height - ih) / 2, ih, ih);
			}
			System.Drawing.Font font = fontOf(item);
			// Inset by 3 above and below, matching the 6 pixels measureItem adds to the row
			// height.
			Rectangle text = new Rectangle(x, e.Bounds.Y + 3, System.Math.Max(1, e.Bounds.Right - x - 2), e.Bounds.Height - 6);
			bool hasDescription = !string.IsNullOrEmpty(item.mDescriptionText);
			using (Brush b = new SolidBrush(e.ForeColor)) {
				// With a description, the main text gives up the bottom line, one list font high,
				// to it.
				Rectangle main = hasDescription ? new Rectangle(text.X, text.Y, text.Width, text.Height - mList.Font.Height) : text;
				using (StringFormat fmt = new StringFormat()) {
					if (mFitPolicy != TEXT_WRAP_ON) fmt.FormatFlags |= StringFormatFlags.NoWrap;
					fmt.Trimming = StringTrimming.EllipsisCharacter;
					e.Graphics.DrawString(item.mText ?? "", font, b, main, fmt);
					if (hasDescription) {
						using (Brush gray = new SolidBrush(SystemColors.GrayText)) {
							// A selected row draws the description in the row's fore colour rather
							// than gray.
							e.Graphics.DrawString(item.mDescriptionText, mList.Font, (e.State & DrawItemState.Selected) != 0 ? b : gray,
								new Rectangle(text.X, main.Bottom, text.Width, mList.Font.Height), fmt);
						}
					}
				}
			}
			e.DrawFocusRectangle();
		}
	}
}
