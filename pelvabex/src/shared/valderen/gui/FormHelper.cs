/*
 * Static helpers for legacy forms. One replaces an item at a position or appends it. The others
 * enable or disable up to four items at once and skip any null item.
 */
using java.lang;
using javax.microedition.lcdui;
namespace shared.valderen.gui
{
	public class FormHelper : ObjectJava
	{
		internal FormHelper()
		{
		}

		/// <returns>final index</returns>
		public static int replace(FormLegacy form, int index, Item item)
		{
			// A negative index means the item is not yet on the form, so it is appended. The index
			// that append returns is the one the caller should keep.
			if (index < 0)
			{
				return form.append(item);
			}
			else
			{
				// Deleting and then inserting at the same index puts the new item at the old
				// item's position, so the other items keep their indices.
				form.delete(index);
				form.insert(index, item);
				return index;
			}
		}

        public static void setEnabled(bool enabled, Item item)
        {
            // Null items are ignored, so callers can pass optional items without checking them
            // first.
            if (item == null)
            {
                return;
            }
            item.setEnabled(enabled);
        }
        public static void setEnabled(bool enabled, Item item1,Item item2)
        {
            setEnabled(enabled,item1);
            setEnabled(enabled,item2);
        }
        public static void setEnabled(bool enabled, Item item1, Item item2, Item item3)
        {
            setEnabled(enabled, item1);
            setEnabled(enabled, item2);
            setEnabled(enabled, item3);
        }
        public static void setEnabled(bool enabled, Item item1, Item item2, Item item3, Item item4)
        {
            setEnabled(enabled, item1);
            setEnabled(enabled, item2);
            setEnabled(enabled, item3);
            setEnabled(enabled, item4);
        }
	}
}
