/*
 * Keeps a list of form items that can be shown or hidden below a toggle button in a form. Visible
 * items always occupy the slots directly after the button, so every insert and delete finds the
 * button by identity and counts from its position. Clicking the button runs ToggleRunnable, which
 * flips mCollapsed and inserts or removes the items. Through onCollapsedChanged it also stores the
 * expanded state under the context key when an ItemStateStorage is set. addToForm restores that
 * stored state before placing the button.
 */
using java.lang;
using java.util;
using javax.microedition.lcdui;
using pelvabex.util;

namespace valderen.microedition.lcdui {
public class CollapsibleItemGroup : java.lang.ObjectJava {
    public const string PropGroupCollapsed = ".collapsed";
    /// <summary>
    /// Starts true, so a new group is collapsed and its button reads "&gt; title" until it is
    /// expanded.
    /// </summary>
    public bool mCollapsed;
    public VectorNS<javax.microedition.lcdui.Item> mItems;
    /// <summary>
    /// Null until addToForm; while it is null, item changes only update mItems.
    /// </summary>
    public javax.microedition.lcdui.Form mForm;
    public string mTitel;
    public SimpleButton mCollapseControlItem;
    public ItemStateStorage mItemStateStorage;
    public string mItemStateStorageContext;
    private void initMembers() {
        mCollapsed = true;
        mItems = new VectorNS<javax.microedition.lcdui.Item>();
    }
    public CollapsibleItemGroup(string titel, javax.microedition.lcdui.Item[] items) {
        initMembers();
        // Replaces the empty vector set by initMembers.
        mItems = pelvabex.util.CollectionHelper.toVectorArray<javax.microedition.lcdui.Item>(items);
        mTitel = titel;
        // Created after mTitel is set, because the button text is built from it.
        mCollapseControlItem = createCollapseControlItem(new CollapsibleItemGroup.ToggleRunnable(this));
    }
    public virtual void setItemStateStorage(string context, ItemStateStorage storage) {
        mItemStateStorageContext = context;
        mItemStateStorage = storage;
    }
    public virtual void updateItems() {
        if (mCollapsed) {
            removeItems();
            return;
        }
        addItems();
    }
    /// <summary>
    /// Does nothing when the state is unchanged. When the state changes, it is stored even if the
    /// group is not on a form yet.
    /// </summary>
    public virtual void setCollapsed(bool f) {
        if (mCollapsed != f) {
            mCollapsed = f;
            if (mForm != null) {
                updateItems();
            }
            onCollapsedChanged(mCollapsed);
        }
    }
    public virtual void addToForm(javax.microedition.lcdui.Form form) {
        if (mItemStateStorage != null) {
            // The stored value is "true" only when the group was expanded, so a missing or any
            // other value leaves it collapsed.
            string state = mItemStateStorage.getItemState(mItemStateStorageContext + PropGroupCollapsed);
            mCollapsed = !"true".Equals(state);
        }
        mForm = form;
        mForm.append((javax.microedition.lcdui.Item)mCollapseControlItem);
        if (!mCollapsed) {
            addItems();
            // The button was labelled while collapsed, so its text is refreshed only when the
            // group starts expanded.
            mCollapseControlItem.setText(createTitle(mTitel));
        }
    }
    public virtual void setTitel(string titel) {
        mTitel = titel;
        if (mCollapseControlItem != null) {
            mCollapseControlItem.setText(createTitle(mTitel));
        }
    }
    public virtual void deleteAll() {
        if (!mCollapsed) {
            removeItems();
        }
        mItems.clear();
    }
    public virtual int size() {
        return mItems.size();
    }
    public virtual void append(javax.microedition.lcdui.Item item) {
        // The new item goes after the current last visible item: with the button at index 2 and
        // three items shown, it is inserted at index 6. This has to happen before addElement,
        // because the offset uses the old count.
        if (!mCollapsed && mForm != null) {
            int ix = getItemIndex(mForm, mCollapseControlItem);
            if (ix >= 0) {
                mForm.insert(ix + 1 + mItems.size(), item);
            }
        }
        mItems.addElement(item);
    }
    public virtual void delete(int itemNr) {
        // Out-of-range item numbers are ignored.
        if (itemNr >= mItems.size() || itemNr < 0) {
            return;
        }
        if (!mCollapsed && mForm != null) {
            int ix = getItemIndex(mForm, mCollapseControlItem);
            if (ix >= 0) {
                mForm.delete(ix + 1 + itemNr);
            }
        }
        mItems.removeElementAt(itemNr);
    }
    public virtual void onCollapsedChanged(bool collapsed) {
        if (mItemStateStorage != null) {
            mItemStateStorage.setItemState(mItemStateStorageContext + PropGroupCollapsed, !collapsed ? "true" : "false");
        }
    }
    /// <summary>
    /// Matches by reference, not by equality; returns -1 when the item is not in the form.
    /// </summary>
    public virtual int getItemIndex(javax.microedition.lcdui.Form form, javax.microedition.lcdui.Item item) {
        for (int i = 0; i < form.size(); i++) {
            javax.microedition.lcdui.Item formItem = form.get(i);
            if ((object)item == (object)formItem) {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// Does nothing when the group is not on a form or the button is no longer in it.
    /// </summary>
    public virtual void addItems() {
        if (mForm == null) {
            return;
        }
        int insertIx = getItemIndex(mForm, mCollapseControlItem);
        if (insertIx < 0) {
            return;
        }
        for (int i = 0; i < mItems.size(); i++) {
            javax.microedition.lcdui.Item item = mItems.elementAt(i);
            mForm.insert(insertIx + 1 + i, item);
        }
    }
    public virtual void removeItems() {
        if (mForm == null) {
            return;
        }
        int deleteIx = getItemIndex(mForm, mCollapseControlItem);
        if (deleteIx < 0) {
            return;
        }
        // Always deletes the slot right after the button, since each deletion shifts the next item
        // up into that slot.
        for (int i = 0; i < mItems.size(); i++) {
            mForm.delete(deleteIx + 1);
        }
    }
    public virtual string createTitle(string titel) {
        if (mCollapsed) {
            return "> " + titel;
        }
        return "< " + titel;
    }
    public virtual SimpleButton createCollapseControlItem(java.lang.Runnable toggleState) {
        SimpleButton conBut = new CollapsibleItemGroup.CollapseButton(createTitle(mTitel), toggleState, this);
        conBut.setItemBackgroundColor(0);
        conBut.enableTransparentButtonStyle();
        return conBut;
    }
    public class ToggleRunnable : java.lang.Runnable {
        private CollapsibleItemGroup mOwner;
        public ToggleRunnable(CollapsibleItemGroup owner) {
            this.mOwner = owner;
        }
        public virtual void run() {
            // Flips the flag directly rather than through setCollapsed, so persistence runs even
            // with no form attached; addItems and removeItems then simply return early.
            mOwner.mCollapsed = !mOwner.mCollapsed;
            mOwner.updateItems();
            mOwner.onCollapsedChanged(mOwner.mCollapsed);
        }
    }
    public class CollapseButton : valderen.microedition.lcdui.SimpleButton {
        private java.lang.Runnable toggleState;
        private CollapsibleItemGroup mOwner;
        public CollapseButton(string text, java.lang.Runnable toggleState, CollapsibleItemGroup owner) : base(text) {
            this.toggleState = toggleState;
            this.mOwner = owner;
        }
        public CollapseButton(string text, string value, java.lang.Runnable toggleState, CollapsibleItemGroup owner) : base(text, value) {
            this.toggleState = toggleState;
            this.mOwner = owner;
        }
        /// <summary>
        /// The title is rebuilt after the toggle so that the arrow shows the new state.
        /// </summary>
        public override void onClick() {
            toggleState.run();
            this.setText(mOwner.createTitle(mOwner.mTitel));
        }
    }
}
}
