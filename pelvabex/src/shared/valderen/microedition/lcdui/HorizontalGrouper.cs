/*
 * Builds a HorizontalGrouper from GrouperItem entries after dropping any entry that is null or
 * holds no item, then passes the rest to HorizontalGrouperBase. Every create overload goes through
 * the same constructor, so every path is filtered by removeEmptyOnes, which tests each entry with
 * isEmpty.
 */
using valderen.microedition.lcdui;
using shared.valderen.util;
using shared.valderen.microedition.lcdui;
using java.lang;
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui
{
    public class HorizontalGrouper : HorizontalGrouperBase
    {
        /// <summary>
        /// Null entries and entries without an item are removed before layout, so callers can pass
        /// optional items.
        /// </summary>
        public HorizontalGrouper(GrouperItem[] groupedItems)
            : base(removeEmptyOnes(groupedItems))
        {
        }
        
        /// <summary>
        /// Each Item is wrapped in a GrouperItem with the same second argument, 1, so all entries
        /// are built alike.
        /// </summary>
        public static HorizontalGrouper create(Item item0, Item item1)
        {
            return new HorizontalGrouper(new GrouperItem[]{
		  new GrouperItem(item0, 1),
		  new GrouperItem(item1, 1),
		  });
        }
        
        /// <summary>
        /// Either GrouperItem may be null, and the constructor's filtering drops it, so the grouper
        /// can end up with one entry or none.
        /// </summary>
        public static HorizontalGrouper create(GrouperItem item0, GrouperItem item1)
        {
            return new HorizontalGrouper(new GrouperItem[]{
		  item0,
		  item1,
		  });
        }
        
        public static HorizontalGrouper create(Item item0, Item item1, Item item2)
        {
            return new HorizontalGrouper(new GrouperItem[]{
		  new GrouperItem(item0, 1),
		  new GrouperItem(item1, 1),
		  new GrouperItem(item2, 1),
		  });
        }
        
        public static HorizontalGrouper create(Item item0, Item item1, Item item2, Item item3)
        {
            return new HorizontalGrouper(new GrouperItem[]{
		  new GrouperItem(item0, 1),
		  new GrouperItem(item1, 1),
		  new GrouperItem(item2, 1),
		  new GrouperItem(item3, 1),
		  });
        }
        
        public static GrouperItem[] removeEmptyOnes(GrouperItem[] groupedItems)
        {
            bool hasEmpties = false;
            // This first pass only checks whether any entry is empty, and it stops at the first
            // one found.
            foreach (GrouperItem gi in groupedItems)
            {
                if (isEmpty(gi))
                {
                    hasEmpties = true;
                    break;
                }
            }
            // The original array is returned as it is when nothing is empty, so it is only copied
            // when filtering is needed.
            if (hasEmpties)
            {
                VectorNS<GrouperItem> list = new VectorNS<GrouperItem>();
                foreach (GrouperItem gi in groupedItems)
                {
                    if (!isEmpty(gi))
                    {
                        list.add(gi);
                    }
                }
                // The copy keeps the remaining entries in their order, so [a, null, b] becomes [a,
                // b].
                return list.toArray(new GrouperItem[list.size()]);
            }
            return groupedItems;
        }
        
        public static bool isEmpty(GrouperItem grouperItem)
        {
            // An entry counts as empty when it is null or its mItem is null, and every other entry
            // is kept.
            if (grouperItem == null)
                return true;
            if (grouperItem.mItem == null)
                return true;
            return false;
        }
    }
}
