/*
 * Keeps the form's items in a list and, after every insert, replace or delete, rebuilds the panel
 * from all item controls in list order; the Display shows that panel as this screen. Each item in
 * the list has its owner set to this form, and removed items have it cleared, which
 * Display.setCurrentItem relies on to find the form.
 */
namespace javax.microedition.lcdui {
	using javax.microedition.lcdui.impl;

	/// <summary>
	/// A screen of items stacked top to bottom in a scrolling panel.
	/// </summary>
	public class FormLegacy : Displayable, shared.valderen.util.IElementAppender<Item> {

		private System.Collections.Generic.List<Item> mItems = new System.Collections.Generic.List<Item>();
		private ItemStateListener mItemStateListener;
		private FormPanel mPanel = new FormPanel();

		public FormLegacy(string title) : base(title) {
		}

		/// <summary>
		/// A form opening with the text (none when null).
		/// </summary>
		public FormLegacy(string title, string text) : base(title) {
			if (text != null) {
				append(text);
			}
		}

		public FormLegacy(string title, Item[] items) : base(title) {
			if (items != null) {
				foreach (Item item in items) {
					append(item);
				}
			}
		}

		public override System.Windows.Forms.Control Control { get { return mPanel; } }

		public virtual int append(Item item) {
			insert(mItems.Count, item);
			// The new item is last, so its index is the old count: a form with 2 items returns 2.
			return mItems.Count - 1;
		}

		public virtual int append(string text) {
			return append(new StringItem(null, text));
		}

		public virtual int append(Image img) {
			return append(new ImageItem(null, img, Item.LAYOUT_DEFAULT, null));
		}

		public virtual void insert(int itemNum, Item item) {
			if (item == null) {
				throw new java.lang.NullPointerException();
			}
			// List.Insert throws for an index below 0 or above the count, before the owner or
			// panel change.
			mItems.Insert(itemNum, item);
			item.mOwner = this;
			mPanel.setItems(controls());
		}

		public virtual void set(int itemNum, Item item) {
			// Clearing the old owner first makes setCurrentItem on the replaced item throw instead
			// of showing this form.
			mItems[itemNum].mOwner = null;
			mItems[itemNum] = item;
			item.mOwner = this;
			mPanel.setItems(controls());
		}

		public virtual void delete(int itemNum) {
			mItems[itemNum].mOwner = null;
			mItems.RemoveAt(itemNum);
			mPanel.setItems(controls());
		}

		public virtual void deleteAll() {
			foreach (Item item in mItems) {
				item.mOwner = null;
			}
			mItems.Clear();
			mPanel.setItems(controls());
		}

		public virtual Item get(int itemNum) {
			return mItems[itemNum];
		}

		public virtual int size() {
			return mItems.Count;
		}

		public virtual void setItemStateListener(ItemStateListener l) {
			mItemStateListener = l;
		}

		/// <summary>
		/// alreadyTold is skipped so a listener that was notified already is not notified twice for
		/// one change.
		/// </summary>
		internal void itemStateChanged(Item item, ItemStateListener alreadyTold) {
			ItemStateListener l = mItemStateListener;
			if (l != null && l != alreadyTold) {
				l.itemStateChanged(item);
			}
		}

		internal void relayout() {
			mPanel.relayout();
		}

		/// <summary>
		/// One control per item, in the same order as mItems.
		/// </summary>
		private System.Windows.Forms.Control[] controls() {
			System.Windows.Forms.Control[] result = new System.Windows.Forms.Control[mItems.Count];
			for (int i = 0; i < result.Length; i++) {
				result[i] = mItems[i].Control;
			}
			return result;
		}
	}
}
