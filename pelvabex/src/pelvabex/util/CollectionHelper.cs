/*
 * Static, stateless helpers for building, filtering, searching, comparing, grouping and flattening
 * VectorNS collections and plain arrays. Filtering and searching delegate each decision to
 * IEntryFilter.shouldTakeEntry. Grouping keys elements by ValueExtractor through a HashMap.
 * groupByAndMerge chains groupBy with merge, so each group collapses into its own first element.
 */
using valderen.microedition.lcdui;
using shared.valderen.util;
using shared.valderen.collection;

namespace pelvabex.util
{
    public class CollectionHelper : java.lang.ObjectJava
    {
        public static VectorNS<ElementType> toVector<ElementType>(ElementType element) where ElementType : class
        {
            VectorNS<ElementType> v = new VectorNS<ElementType>();
            v.addElement(element);
            return v;
        }

        public static VectorNS<ElementType> toVectorArray<ElementType>(ElementType[] elements) where ElementType : class
        {
            VectorNS<ElementType> v = new VectorNS<ElementType>();
            foreach (ElementType elem in elements)
            {
                v.addElement(elem);
            }
            return v;
        }

        /// <summary>
        /// Returns a new vector with the matching elements in their original order and leaves the
        /// source untouched.
        /// </summary>
        public static VectorNS<ElementType> filter<ElementType>(VectorNS<ElementType> elements, IEntryFilter<ElementType> condition) where ElementType : class
        {
            VectorNS<ElementType> v = new VectorNS<ElementType>();
            foreach (ElementType elem in elements)
            {
                if (condition.shouldTakeEntry(elem))
                {
                    v.addElement(elem);
                }
            }
            return v;
        }

        /// <summary>
        /// Stops at the first match in iteration order and returns null when none matches, which
        /// looks the same as a matching null element.
        /// </summary>
        public static ElementType findFirst<ElementType>(java.util.Collection<ElementType> elements, IEntryFilter<ElementType> condition) where ElementType : class
        {
            foreach (ElementType elem in elements)
            {
                if (condition.shouldTakeEntry(elem))
                {
                    return elem;
                }
            }
            return null;
        }

        public static ElementType findFirst<ElementType>(ElementType[] elements, IEntryFilter<ElementType> condition) where ElementType : class
        {
            foreach (ElementType elem in elements)
            {
                if (condition.shouldTakeEntry(elem))
                {
                    return elem;
                }
            }
            return null;
        }

        public static VectorNS<ElementType> splitTyped<ElementType>(string str, char sep, java.lang.Class elementType) where ElementType : class
        {
            VectorNS<ElementType> v = new VectorNS<ElementType>();

            // The separator char becomes the tokenizer's one-character delimiter string, and each
            // token is converted to elementType by String2ValueConverter.
            StringTokenizer tzer = new StringTokenizer(str, "" + sep);

            while (tzer.hasMoreTokens())
            {
                ElementType elem = String2ValueConverter.convert<ElementType>(tzer.nextToken(), elementType);

                v.addElement(elem);
            }
            return v;
        }

        /// <summary>
        /// A separator is written before an element only when the builder already holds text. As a
        /// result, leading elements whose text is empty get no separator: ["", "a"] joined with ","
        /// gives "a". A null element fails on ToString.
        /// </summary>
        public static string concatValues<ElementType>(java.lang.Iterable<ElementType> v, string sep) where ElementType : class {
            java.lang.StringBuilder sb = new java.lang.StringBuilder();

            foreach (ElementType str in v)
            {
                if (sb.Length() > 0)
                {
                    sb.append(sep);
                }
                sb.append(str.ToString());
            }

            return sb.ToString();

        }

        public static string concatValues<ElementType>(ElementType[] v, string sep) where ElementType : class
        {
            java.lang.StringBuilder sb = new java.lang.StringBuilder();

            foreach (ElementType str in v)
            {
                if (sb.Length() > 0)
                {
                    sb.append(sep);
                }
                sb.append(str.ToString());
            }

            return sb.ToString();

        }

        /// <summary>
        /// Two null vectors are equal, while one null vector is not. Otherwise sizes must match and
        /// elements are compared pairwise by position with Equals, where a null element equals only
        /// a null.
        /// </summary>
        public static bool areEquals<ElementType>(IVectorNsRead<ElementType> v1, IVectorNsRead<ElementType> v2) where ElementType : class {
            if (v1 == null && v2 == null)
                return true;

            if (v1 == null || v2 == null)
                return false;

            int sz = v1.size();
            if (v2.size() != sz)
                return false;

            for (int i = 0; i < sz; i++)
            {
                ElementType e1 = v1.elementAt(i);
                ElementType e2 = v2.elementAt(i);

                if (e1 == null)
                {
                    if (e2 != null)
                        return false;
                }
                else if (!e1.Equals(e2))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The same test as areEquals, for arrays: same length and equal elements in the same
        /// order; two null arrays count as equal.
        /// </summary>
        public static bool areArraysEqual<ElementType>(ElementType[] a1, ElementType[] a2) where ElementType : class {
            // The arrays are wrapped into vectors only once both are known to be non-null.
            if (a1 == null || a2 == null)
                return a1 == a2;
            return areEquals<ElementType>(new VectorNS<ElementType>(a1), new VectorNS<ElementType>(a2));
        }

        /// <summary>
        /// Elements with keys that are equal by Equals/hashCode share one group, created the first
        /// time that key is seen. Each group keeps its elements in input order, but the order of
        /// the groups follows HashMap.values(), not the input.
        /// </summary>
        public static IVectorNsRead<ElementGroup<ElementType, GroupKeyType>> groupBy<ElementType, GroupKeyType>(IVectorNsRead<ElementType> collection, ValueExtractor<ElementType, GroupKeyType> keyExtractor) where ElementType : class where GroupKeyType : class
        {
            java.util.HashMap<GroupKeyType, ElementGroup<ElementType, GroupKeyType>> groupsMap = new java.util.HashMap<GroupKeyType, ElementGroup<ElementType, GroupKeyType>>();

            foreach (ElementType elem in collection)
            {
                GroupKeyType key = keyExtractor.extractValue(elem);
                ElementGroup<ElementType, GroupKeyType> group = groupsMap.@get(key);
                if (group == null)
                {
                    group = new ElementGroup<ElementType, GroupKeyType>(key);
                    groupsMap.put(key, group);
                }
                group.Entries.addElement(elem);
            }

            VectorNS<ElementGroup<ElementType, GroupKeyType>> groups = new VectorNS<ElementGroup<ElementType, GroupKeyType>>();
            foreach (ElementGroup<ElementType, GroupKeyType> grp in groupsMap.values())
            {
                groups.addElement(grp);
            }

            return groups;
        }

        /// <summary>
        /// For keys A, B, A on elements x1, x2, x3, the groups are A:[x1, x3] and B:[x2]. The
        /// result holds x1, after apply(x1, x3), and x2, in group order. The first element of each
        /// group is changed in place.
        /// </summary>
        public static IVectorNsRead<ElementType> groupByAndMerge<ElementType, GroupKeyType>(IVectorNsRead<ElementType> collection, ValueExtractor<ElementType, GroupKeyType> keyExtractor, IAction2<ElementType, ElementType> mergeAction) where ElementType : class where GroupKeyType : class
        {
            // First,Lets group items by keyExtractor value
            IVectorNsRead<ElementGroup<ElementType, GroupKeyType>> groups = groupBy(collection, keyExtractor);

            // Then,lets merge the actual groups
            VectorNS<ElementType> result = new VectorNS<ElementType>();
            foreach (ElementGroup<ElementType, GroupKeyType> group in groups)
            {
                result.addElement(merge(group.Entries, mergeAction));
            }

            return result;
        }

        /// <summary>
        /// The first element is the accumulator: mergeAction.apply(result, next) runs for each
        /// later element in order, and that same first element is returned. An empty collection
        /// gives null.
        /// </summary>
        public static ElementType merge<ElementType>(IVectorNsRead<ElementType> collection, IAction2<ElementType, ElementType> mergeAction) where ElementType : class {
            if (collection.size() > 0)
            {
                ElementType result = collection.elementAt(0);

                for (int i = 1; i < collection.size(); i++)
                {
                    mergeAction.apply(result, collection.elementAt(i));
                }

                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Uses host.contains for each element, so an empty subSet is always a subset and
        /// duplicates in subSet are not counted.
        /// </summary>
        public static bool isSubSetOf<ElementType>(IVectorNsRead<ElementType> host, IVectorNsRead<ElementType> subSet) where ElementType : class {
            foreach (ElementType elem in subSet)
            {
                if (!host.contains(elem))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Each element of subSet triggers a linear scan of host, so the cost is host length times
        /// subSet length.
        /// </summary>
        public static bool isSubSetOf(int[] host, int[] subSet) {
            foreach (int elem in subSet)
            {
                if (!isInArray(host, elem))
                    return false;
            }
            return true;
        }

        public static bool isInArray(int[] array, int value) {
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] == value)
                    return true;
            }
            return false;
        }

        public static bool isInArray(string[] array, string value)
        {
            for (int i = 0; i < array.Length; i++)
            {
                // A null entry or a null value never matches, so a null value is not found even
                // when the array holds a null.
                if (array[i] != null && value != null && array[i].Equals(value))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Each element's text.
        /// </summary>
        public static string[] toStringArray(object[] elements)
        {
            string[] result = new string[elements.Length];
            for (int i = 0; i < elements.Length; i++)
            {
                result[i] = elements[i] == null ? null : elements[i].ToString();
            }
            return result;
        }

        /// <summary>
        /// The position of the first element equal to element, or -1.
        /// </summary>
        public static int indexOf<ElementType>(ElementType[] elements, ElementType element)
        {
            for (int i = 0; i < elements.Length; i++)
            {
                if (object.Equals(elements[i], element))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The position of value in array, compared without case (as SQL compares column names),
        /// or -1.
        /// </summary>
        public static int indexOfStr(string[] array, string value)
        {
            for (int i = 0; i < array.Length; i++)
            {
                // OrdinalIgnoreCase makes "Name" match "NAME" and returns the first such position.
                if (array[i] != null && value != null && string.Equals(array[i], value, System.StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        public static long[] toLongArray(VectorNS<java.lang.Long> groupIdsShort) {
            long[] result = new long[groupIdsShort.size()];
            for (int i = 0; i < result.Length; i++)
            {
                // Each element is unboxed, so a null element fails here.
                result[i] = groupIdsShort.elementAt(i).longValue();
            }
            return result;
        }

        public static int[] toIntArray(VectorNS<java.lang.Integer> groupIdsShort)
        {
            int[] result = new int[groupIdsShort.size()];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = groupIdsShort.elementAt(i).intValue();
            }
            return result;
        }
    }
}
