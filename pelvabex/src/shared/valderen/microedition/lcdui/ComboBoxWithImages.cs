/*
 * A selector widget: a row holding a button labelled with the current value, plus an image item
 * beside it. Clicking the button swaps the screen for a freshly built list of every item in
 * mItems, and picking a row restores the previous screen and selects the item at that position.
 * setSelectedObject is the single place that updates the button text, the image and
 * mSelectedObject. With notification on, it then calls the onSelectedObjectChanged hook, which is
 * empty here for subclasses to override. getItem returns the row for placing in a form.
 */
using System;
using valderen.microedition.lcdui;
using shared.valderen.util;
using java.lang;

namespace shared.valderen.microedition.lcdui
{
    /// <summary>
    /// A button showing the selected value with its image beside it, which opens a full-screen list
    /// to choose a new value.
    /// </summary>
    public class ComboBoxWithImages : java.lang.ObjectJava
    {
        public HorizontalGrouper mGrouper;
        public javax.microedition.lcdui.ImageItem mImageItem;
        public SimpleButton mButton;
        public VectorNS<Object> mItems;
        public ValueExtractor<Object, String> mStringExtractor;
        public ValueExtractor<Object, javax.microedition.lcdui.Image> mImageExtractor;
        public ValueExtractor<Object, String> mDescriptionExtractor;
        public Object mSelectedObject;
        public String mTitle;
        public bool mDisplayImage = true;

        /// <summary>
        /// Delegates to the five-argument constructor with no description extractor, so the list
        /// rows carry no description text.
        /// </summary>
        public ComboBoxWithImages(String title, pelvabex.util.VectorNS items, ValueExtractor<Object, String> stringExtractor, ValueExtractor<Object, javax.microedition.lcdui.Image> imageExtractor)
            : this(title, items, stringExtractor, imageExtractor, null)
        {
        }

        public ComboBoxWithImages(String title, VectorNS<Object> items, ValueExtractor<Object, String> stringExtractor, ValueExtractor<Object, javax.microedition.lcdui.Image> imageExtractor, ValueExtractor<Object, String> descriptionExtractor)
        {
            mTitle = title;
            mStringExtractor = stringExtractor;
            mImageExtractor = imageExtractor;
            mDescriptionExtractor = descriptionExtractor;
            mItems = items;
            // Starts empty; the setSelectedObject call at the end of the constructor fills it from
            // the first item.
            mImageItem = new javax.microedition.lcdui.ImageItem(null, null, 0, null);
            // The empty label is replaced by the first item's text before the constructor returns.
            mButton = new ChooseValueButton("", this);
            // Weights 99 to 1 give the button nearly all of the row's width.
            mGrouper = new HorizontalGrouper(
                new GrouperItem[]{
                    new GrouperItem(mButton, 99),
                    new GrouperItem(mImageItem, 1),
                }
            );
            // The first item is shown straight away without notification, so items must not be
            // empty.
            setSelectedObject(items.elementAt(0), false);
        }

        public class ChooseValueButton : SimpleButton
        {
            /// <summary>
            /// Back reference to the owning combo box, so a click can open its choice list.
            /// </summary>
            ComboBoxWithImages This_xx_ComboBoxWithImages_0;
            
            public ChooseValueButton(String p0, ComboBoxWithImages This_xx_ComboBoxWithImages_0)
                : base(p0)
            {
                this.This_xx_ComboBoxWithImages_0 = This_xx_ComboBoxWithImages_0;
            }
            
            public ChooseValueButton(String p0, String p1, ComboBoxWithImages This_xx_ComboBoxWithImages_0)
                : base(p0, p1)
            {
                this.This_xx_ComboBoxWithImages_0 = This_xx_ComboBoxWithImages_0;
            }
            
            public override void onClick()
            {
                This_xx_ComboBoxWithImages_0.chooseValue();
            }
        }

        public virtual Object getSelectedObject()
        {
            return mSelectedObject;
        }

        public virtual void setSelectedObject(Object value)
        {
            setSelectedObject(value, true);
        }

        public virtual void setSelectedObject(Object value, bool notify)
        {
            // Captured before mSelectedObject is overwritten, so the hook receives the old value
            // and can compare it with getSelectedObject.
            Object previousValue = mSelectedObject;
            // Without a string extractor, ToString is used, so a null value is not allowed then.
            String stringValue = (mStringExtractor != null) ? mStringExtractor.extractValue(value) : value.ToString();
            // When mDisplayImage is false the image is null, so the image item is cleared even if
            // an image extractor exists.
            javax.microedition.lcdui.Image imageValue = (mImageExtractor != null && mDisplayImage) ? mImageExtractor.extractValue(value) : null;
            
            mButton.setButtonText(stringValue);
            mImageItem.setImage(imageValue);
            
            // Stored only after both extractors have run, so if either throws, neither the widgets
            // nor the selection has changed.
            mSelectedObject = value;
            if (notify)
            {
                onSelectedObjectChanged(previousValue);
            }
        }

        public virtual javax.microedition.lcdui.Item getItem()
        {
            return mGrouper;
        }

        /// <summary>
        /// Empty hook; it is called only by setSelectedObject with notify true, which includes
        /// every choice made in the list.
        /// </summary>
        public virtual void onSelectedObjectChanged(Object previousValue)
        {
        }

        /// <summary>
        /// Unlike the button, rows get images whenever an image extractor exists, regardless of
        /// mDisplayImage. Without a string extractor, a null item makes ToString throw.
        /// </summary>
        public virtual RichList createList(VectorNS<Object> items)
        {
            RichList list = new RichList(mTitle, 1);
            foreach (Object item in items)
            {
                String stringValue = (mStringExtractor != null) ? mStringExtractor.extractValue(item) : item.ToString();
                javax.microedition.lcdui.Image imageValue = (mImageExtractor != null) ? mImageExtractor.extractValue(item) : null;
                String descValue = (mDescriptionExtractor != null) ? mDescriptionExtractor.extractValue(item) : null;
                ListItem li = new ListItem(stringValue, imageValue, descValue, -1, false, true);
                list.appendEx(li);
            }
            return list;
        }

        /// <summary>
        /// Static, so every combo box shares these two command objects; the list listener tells
        /// them apart by reference.
        /// </summary>
        public static javax.microedition.lcdui.Command CmdSelect = new javax.microedition.lcdui.Command("#1", javax.microedition.lcdui.Command.OK, 1);
        public static javax.microedition.lcdui.Command CmdBack = new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mBack, javax.microedition.lcdui.Command.BACK, 2);

        /// <summary>
        /// A new list is built on every call, so items added to or removed from mItems since the
        /// last call show up.
        /// </summary>
        public virtual void chooseValue()
        {
            // The current screen is remembered so it can be restored whatever command closes the
            // list.
            javax.microedition.lcdui.Displayable previous = javax.microedition.lcdui.Display.getDisplay(null).getCurrent();
            RichList list;
            list = createList(mItems);
            list.setSelectCommand(CmdSelect);
            list.addCommand(CmdBack);
            // The listener needs the list to read the selected row and the previous screen to
            // return to.
            list.setCommandListener(new ChoiceListCommandListener(previous, list, this));
           javax.microedition.lcdui.Display.getDisplay(null).setCurrent(list);
        }

        public class ChoiceListCommandListener : javax.microedition.lcdui.CommandListener
        {
            private javax.microedition.lcdui.Displayable previous;
            private RichList list;
            ComboBoxWithImages This_xx_ComboBoxWithImages_0;
            
            public ChoiceListCommandListener(javax.microedition.lcdui.Displayable previous, RichList list, ComboBoxWithImages This_xx_ComboBoxWithImages_0)
            {
                this.previous = previous;
                this.list = list;
                this.This_xx_ComboBoxWithImages_0 = This_xx_ComboBoxWithImages_0;
            }
            
            public virtual void commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d)
            {
                // The previous screen is restored before the selection is applied, so listeners
                // run with the form visible again.
                javax.microedition.lcdui.Display.getDisplay(null).setCurrent(previous);
                // Any command other than CmdBack, CmdSelect included, is treated as a selection.
                if (c != CmdBack)
                {
                    // The range check ignores a negative index, for example when no row is
                    // selected.
                    int selIndex = list.getSelectedIndex();
                    // Rows map to mItems by position because createList adds one row per item in
                    // the same order.
                    if (selIndex >= 0 && selIndex < This_xx_ComboBoxWithImages_0.mItems.size())
                    {
                        // This overload notifies, so onSelectedObjectChanged runs even when the
                        // same item is picked again.
                        This_xx_ComboBoxWithImages_0.setSelectedObject(This_xx_ComboBoxWithImages_0.mItems.elementAt(selIndex));
                    }
                }
            }
        }
        
        /// <summary>
        /// Only the button is disabled, which is enough to stop the list from opening; the image
        /// item is unaffected.
        /// </summary>
        public virtual void setEnabled(bool f)
        {
            mButton.setEnabled(f);
        }

        /// <summary>
        /// false shows the selected value by name only; the choice list keeps its images.
        /// </summary>
        public virtual void setDisplayImage(bool displayImage)
        {
            // Setting true does not bring the image back at once; it reappears on the next
            // setSelectedObject call.
            mDisplayImage = displayImage;
            if (!displayImage)
            {
                mImageItem.setImage(null);
            }
        }

        /// <summary>
        /// Exposes the button itself, so callers can change it directly.
        /// </summary>
        public virtual SimpleButton getmButton()
        {
            return mButton;
        }
    }

}
