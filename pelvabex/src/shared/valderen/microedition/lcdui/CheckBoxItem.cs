/*
 * Uses a choice group with one entry as a single checkbox. The entry sits at index 0, and
 * selection is read and written there. The item listens to its own state changes and calls two
 * hooks that subclasses can override.
 */
using javax.microedition.lcdui;
using java.util;
using shared.valderen.util;

namespace shared.valderen.microedition.lcdui
{
    public class CheckBoxItem : ChoiceGroup, ItemStateListener
    {
        /// <summary>
        /// Value supplied by the caller and only stored; nothing here reads it.
        /// </summary>
        public object mTag;

        public CheckBoxItem(string text)
            : this(text, null)
        {
        }

        public CheckBoxItem(string text, bool selected)
            : this(text, null)
        {
            setSelectedIndex(selected);
        }

        public CheckBoxItem(string text, object tag)
            : this(text, tag, false)
        {
        }

        public CheckBoxItem(string text, object tag, bool rightAlignCheckbox)
            : base("", 3, true, rightAlignCheckbox)
        {
            // setSelectedIndex(bool) and isSelected() work on this lone element at index 0.
            this.append(text, null);
            this.mTag = tag;
            setItemStateListener(this);
        }

        public virtual void setSelectedIndex(bool f)
        {
            setSelectedIndex(0, f);
        }

        public virtual bool isSelected()
        {
            return isSelected(0);
        }

        public virtual void itemStateChanged(Item item)
        {
            // Subclasses get onSelectedChanged() first, then onSelectedChanged(bool) with the
            // state read after the change.
            if (item == this)
            {
                onSelectedChanged();
                onSelectedChanged(isSelected());
            }
        }

        public virtual void onSelectedChanged()
        {
        }

        public virtual void onSelectedChanged(bool selected)
        {
        }
    }
}
