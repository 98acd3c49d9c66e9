/*
 * Shows a collapsible section on a form: a clickable header button is appended to the form, and
 * the group's items are inserted into the form rows directly after it when expanded and removed
 * when collapsed. The button's click runs a ToggleRunnable that flips mCollapsed, syncs the form
 * rows and saves the new state, and the button then rebuilds its "> " or "< " label. Every form
 * row position is found from the button's current index, so the items must stay directly after the
 * button. An optional ItemStateStorage keeps the expanded state under a context key, and addToForm
 * reads it back before it first lays out the rows.
 */
using System;
using valderen.microedition.lcdui;
using java.lang;
using shared.valderen.util;
using CollectionHelper = pelvabex.util.CollectionHelper;
using global::valderen;

namespace shared.valderen.microedition.lcdui
{
    public class CollapsibleItemGroup : ObjectJava
    {
        public const String PropGroupCollapsed = ".collapsed";

        public bool mCollapsed;
        /// <summary>
        /// Items in display order; while the group is expanded and on a form, item i sits at form
        /// row buttonIndex + 1 + i.
        /// </summary>
        public VectorNS<javax.microedition.lcdui.Item> mItems;
        /// <summary>
        /// Set only by addToForm; while it is null, toggling and setCollapsed change only the flag
        /// and touch no form rows.
        /// </summary>
        public javax.microedition.lcdui.FormLegacy mForm;
        public String mTitel;
        public SimpleButton mCollapseControlItem;
        public ItemStateStorage mItemStateStorage;
        public String mItemStateStorageContext;

        private void initMembers()
        {
            mCollapsed = true;
            mItems = new VectorNS<javax.microedition.lcdui.Item>();
        }
        
        public CollapsibleItemGroup(String titel, javax.microedition.lcdui.Item[] items)
            : this(titel, items, true)
        {
        }
        
        protected CollapsibleItemGroup(String titel, javax.microedition.lcdui.Item[] items, bool collapsed)
        {
            // Sets defaults that the lines below then overwrite, including the empty vector that
            // mItems is replaced with.
            initMembers();
            this.mCollapsed = collapsed;
            this.mItems = CollectionHelper.toVectorArray(items);
            this.mTitel = titel;
            // mCollapsed and mTitel are assigned first so the button's initial label uses them;
            // since createCollapseControlItem is virtual, an override runs here before any
            // subclass constructor body.
            this.mCollapseControlItem = createCollapseControlItem(new ToggleRunnable(this));
        } 
        
        /// <summary>
        /// Flips the state every time it runs, without setCollapsed's change check, then syncs the
        /// form rows and saves the new state.
        /// </summary>
        public class ToggleRunnable : java.lang.Runnable
        {
            CollapsibleItemGroup This_xx_CollapsibleItemGroup_0;
            
            public ToggleRunnable(CollapsibleItemGroup This_xx_CollapsibleItemGroup_0)
            {
                this.This_xx_CollapsibleItemGroup_0 = This_xx_CollapsibleItemGroup_0;
            }
            
            public virtual void run()
            {
                This_xx_CollapsibleItemGroup_0.mCollapsed = !This_xx_CollapsibleItemGroup_0.mCollapsed;
                This_xx_CollapsibleItemGroup_0.updateItems();
                This_xx_CollapsibleItemGroup_0.onCollapsedChanged(This_xx_CollapsibleItemGroup_0.mCollapsed);
            }
        }

        public virtual void setItemStateStorage(String context, ItemStateStorage storage)
        {
            mItemStateStorageContext = context;
            mItemStateStorage = storage;
        }
        
        /// <summary>
        /// Callers run this only right after mCollapsed changes, since addItems inserts every item
        /// again and removeItems deletes rows after the button no matter what they hold.
        /// </summary>
        public virtual void updateItems()
        {
            if (mCollapsed)
            {
                removeItems();
            }
            else
            {
                addItems();
            }
        }
        
        public virtual void setCollapsed(bool f)
        {
            // Passing the current value does nothing: no form update and nothing saved.
            if (mCollapsed != f)
            {
                mCollapsed = f;
                if (mForm != null)
                {
                    updateItems();
                }
                onCollapsedChanged(mCollapsed);
            }
        }
        
        /// <summary>
        /// A stored value replaces the constructor's flag: only the exact string "true" expands,
        /// any other stored string collapses, and a missing key keeps the current flag; the button
        /// is then appended at the end of the form and the items follow it.
        /// </summary>
        public virtual void addToForm(javax.microedition.lcdui.FormLegacy form)
        {
            if (mItemStateStorage != null)
            {
                String state = mItemStateStorage.getItemState(mItemStateStorageContext + PropGroupCollapsed);
                if (state != null)
                {
                    mCollapsed = !"true".Equals(state);
                }
            }
            mForm = form;
            mForm.append(mCollapseControlItem);
            if (!mCollapsed)
            {
                addItems();
                // Relabels the button, because its text was built in the constructor before any
                // stored state was loaded.
                mCollapseControlItem.setText(createTitle(mTitel));
            }
        }
        
        public virtual void setTitel(String titel)
        {
            mTitel = titel;
            if (mCollapseControlItem != null)
            {
                mCollapseControlItem.setText(createTitle(mTitel));
            }
        }
        
        public virtual void deleteAll()
        {
            if (!mCollapsed)
            {
                // Runs before the clear because removeItems takes its row count from
                // mItems.size().
                removeItems();
            }
            mItems.clear();
        }
        
        public virtual int size()
        {
            return mItems.size();
        }
        
        public virtual void append(javax.microedition.lcdui.Item item)
        {
            // While collapsed or off a form, the item is only recorded and shows up at the next
            // expand.
            if (!mCollapsed && mForm != null)
            {
                int itemIdx = getItemIndex(mForm, mCollapseControlItem);
                if (itemIdx >= 0)
                {
                    // The insert uses mItems.size() before addElement, so the new row lands just
                    // after the last group item; for example, with the button at 3 and two items,
                    // it goes to row 6.
                    mForm.insert(itemIdx + 1 + mItems.size(), item);
                }
            }
            mItems.addElement(item);
        }
        
        public virtual void delete(int itemNr)
        {
            // Out-of-range numbers are ignored without an error.
            if (itemNr >= mItems.size() || itemNr < 0)
            {
                return;
            }
            if (!mCollapsed && mForm != null)
            {
                int itemIdx = getItemIndex(mForm, mCollapseControlItem);
                if (itemIdx >= 0)
                {
                    // The form row is removed here, and the entry is dropped from mItems below.
                    mForm.delete(itemIdx + 1 + itemNr);
                }
            }
            mItems.removeElementAt(itemNr);
        }
        
        public virtual void onCollapsedChanged(bool collapsed)
        {
            if (mItemStateStorage != null)
            {
                // The value is inverted from the flag, so "true" means expanded; addToForm reads
                // it with the same meaning.
                mItemStateStorage.setItemState(mItemStateStorageContext + PropGroupCollapsed, (!collapsed) ? "true" : "false");
            }
        }
        
        /// <summary>
        /// Compares by reference and scans the whole form, returning -1 when the item isn't on it.
        /// </summary>
        public virtual int getItemIndex(javax.microedition.lcdui.FormLegacy form, javax.microedition.lcdui.Item item)
        {
            for (int k = 0; k < form.size(); k++)
            {
                javax.microedition.lcdui.Item i = form.get(k);
                if (item == i)
                {
                    return k;
                }
            }
            return -1;
        }
        
        public virtual void addItems()
        {
            if (mForm == null)
            {
                return;
            }
            int itemIdx = getItemIndex(mForm, mCollapseControlItem);
            // With the button missing from the form, no rows are inserted and the group stays
            // silent.
            if (itemIdx < 0)
            {
                return;
            }
            for (int i = 0; i < mItems.size(); i++)
            {
                javax.microedition.lcdui.Item item = mItems.elementAt(i);
                mForm.insert(itemIdx + 1 + i, item);
            }
        }
        
        public virtual void removeItems()
        {
            if (mForm == null)
            {
                return;
            }
            int itemIdx = getItemIndex(mForm, mCollapseControlItem);
            if (itemIdx < 0)
            {
                return;
            }
            // Each delete shifts the next row up, so the same index is removed mItems.size()
            // times; with the button at 3 and two items, row 4 is deleted twice.
            for (int i = 0; i < mItems.size(); i++)
            {
                mForm.delete(itemIdx + 1);
            }
        }
        
        public virtual String createTitle(String titel)
        {
            if (mCollapsed)
            {
                // The prefix reflects mCollapsed at call time: "> " while collapsed, "< " while
                // expanded.
                return "> " + titel;
            }
            else
            {
                return "< " + titel;
            }
        }
        
        public virtual SimpleButton createCollapseControlItem(java.lang.Runnable toggleState)
        {
            // The button keeps the toggle Runnable and a reference to this group so its click can
            // rebuild the label.
            CollapseButton b = new CollapseButton(createTitle(mTitel), toggleState, this);
            b.setItemBackgroundColor(0);
            b.enableTransparentButtonStyle();
            return b;
        }
        
        public class CollapseButton : SimpleButton
        {
            private java.lang.Runnable toggleState;
            CollapsibleItemGroup This_xx_CollapsibleItemGroup_0;
            
            public CollapseButton(String p0, java.lang.Runnable toggleState, CollapsibleItemGroup This_xx_CollapsibleItemGroup_0)
                : base(p0)
            {
                this.toggleState = toggleState;
                this.This_xx_CollapsibleItemGroup_0 = This_xx_CollapsibleItemGroup_0;
            }
            
            public CollapseButton(String p0, String p1, java.lang.Runnable toggleState, CollapsibleItemGroup This_xx_CollapsibleItemGroup_0)
                : base(p0, p1)
            {
                this.toggleState = toggleState;
                this.This_xx_CollapsibleItemGroup_0 = This_xx_CollapsibleItemGroup_0;
            }
            
            public override void onClick()
            {
                // The toggle runs first, so createTitle below sees the new state and the label
                // shows the right prefix.
                toggleState.run();
                setText(This_xx_CollapsibleItemGroup_0.createTitle(This_xx_CollapsibleItemGroup_0.mTitel));
            }
        }
    }
}
