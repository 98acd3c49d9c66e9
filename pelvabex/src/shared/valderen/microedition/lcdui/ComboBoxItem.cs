/*
 * Puts a popup ChoiceGroup in front of arbitrary objects: each added object is shown by a display
 * name and remembered under the index that append returned, so the selection can be read and set
 * as an object rather than an index. Display names come from INamed.getName() when the object
 * implements it, from ToString() otherwise, and are empty for null.
 */
using System;
using valderen.microedition.lcdui;
using shared.valderen.util;
using java.lang;
using java.util;

namespace shared.valderen.microedition.lcdui
{
    public class ComboBoxItem : javax.microedition.lcdui.ChoiceGroup
    {
        public Hashtable<Integer, object> mIndex2Item;
        
        private void initMembers()
        {
            mIndex2Item = new Hashtable<Integer, object>();
        }

        public ComboBoxItem(String title)
            : base(title, javax.microedition.lcdui.Choice.POPUP)
        {
            initMembers();
        }

        public ComboBoxItem(String title, object[] items)
            : base(title, javax.microedition.lcdui.Choice.POPUP)
        {
            initMembers();
            foreach (object o in items)
            {
                addItem(o);
            }
        }
        
        public ComboBoxItem(String title, IVectorNsRead<object> items)
            : base(title, javax.microedition.lcdui.Choice.POPUP)
        {
            initMembers();
            foreach (object o in items)
            {
                addItem(o);
            }
        }
        
        public virtual void addItem(object object2)
        {
            // append returns the new entry's index, which becomes the map key, so entries are
            // mapped in the order they are added; no image is passed.
            int index = append(toDisplayname(object2), null);
            mIndex2Item.put((Integer)index, object2);
        }
        
        public virtual String toDisplayname(object obj)
        {
            if (obj == null)
            {
                return "";
            }
            if (obj is INamed)
                return (((INamed)obj).getName());
            return (obj.ToString());
        }

        public virtual Object getSelectedObject()
        {
            int idx = getSelectedIndex();
            // Looks up the object stored under the current selected index.
            return mIndex2Item.get((Integer)idx);
        }

        public virtual void setSelectedObject(object obj)
        {
            // Null is ignored; otherwise the first key found whose object is the same reference is
            // selected, in the table's enumeration order, and with no match the selection is left
            // as it was.
            if (obj == null)
                return;
            java.util.Enumeration<Integer> keyEnum = mIndex2Item.keys();
            while (keyEnum.hasMoreElements())
            {
                Integer key = keyEnum.nextElement();
                if (mIndex2Item.get(key) == obj)
                {
                    setSelectedIndex(key.intValue(), true);
                    break;
                }
            }
        }
    }
}
