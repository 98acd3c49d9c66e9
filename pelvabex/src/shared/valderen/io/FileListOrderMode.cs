/*
 * Defines the two ways a file list can be sorted, by name or by change date, each an OrderMode
 * that pairs an id and a label with a comparator. getAllOrderModes builds the fixed sequence of
 * name then date. Both the serialized-string lookup and getNextOrderMode search that sequence, so
 * its order sets the cycle order.
 */
using System;
using shared.valderen.langjava;
using shared.valderen.util;
using FileList = pelvabex.io.FileList;

namespace shared.valderen.io
{
    public class FileListOrderMode: java.lang.ObjectJava
    {
        public static OrderMode OrderByName = new OrderMode("#OrderByName", StringTable.mSortByName, new NameComparator());
        public class NameComparator: IComparator
        {
            public virtual int compare(object o1, object o2)
            {
                // Lowercasing both texts makes the order ignore case, so "B.txt" and "b.txt"
                // compare as equal.
                var sv1 = o1.ToString().toLowerCase();
                var sv2 = o2.ToString().toLowerCase();

                return sv1.compareTo(sv2);
            }
        }
        public static OrderMode OrderByChangeDate = new OrderMode("#OrderByDate", StringTable.mSortByDate, new ChangeDateComparator());
        public class ChangeDateComparator: IComparator
        {
            public virtual int compare(object o1, object o2)
            {
                // Both arguments must be FileList.FileListEntry objects; anything else fails the
                // cast and throws.
                var fle1 = (FileList.FileListEntry)o1;
                var fle2 = (FileList.FileListEntry)o2;

                if (fle1.mLastModified != fle2.mLastModified)
                {
                    // Older entries sort first: 100 against 200 gives -1.
                    return (fle1.mLastModified >= fle2.mLastModified) ? 1 : -1;
                }

                return 0;
            }
        }


        public static OrderMode[] getAllOrderModes()
        {
            return new OrderMode[] { OrderByName, OrderByChangeDate };
        }

        public static OrderMode getOrderModeFromSerializedString(string serializedOrderMode)
        {
            return OrderMode.getOrderModeFromSerializedString(getAllOrderModes(), serializedOrderMode);
        }

        public static OrderMode getNextOrderMode(OrderMode currentOrderMode)
        {
            OrderMode[] allModes = getAllOrderModes();

            var i = 0;

            for (i = 0; (i < allModes.Length); i++)
            {
                if (allModes[i].getComponentId().Equals(currentOrderMode.getComponentId()))
                {
                    break;
                }
            }
            // Stepping past the match wraps from the last mode back to the first. An unmatched id
            // leaves i at Length, so it also resets to OrderByName.
            i++;
            if (i >= allModes.Length)
            {
                i = 0;
            }

            return allModes[i];
        }
    }
}
