/*
 * Groups property entries by subcategory, sorts the entries inside each group with the entry
 * priority comparator, and orders the groups by their subcategory's priority, all once in the
 * constructor. visit then hands each group's key and entries to a visitor in that order.
 */
namespace pelvabex.util.property
{
    using IComparator = shared.valderen.util.IComparator;
    using PropertySubCategory = shared.valderen.util.PropertySubCategory;
    using System;
    using java.lang;
    using shared.valderen.util;
    using pelvabex.util.property;

    public class PropertyGrouper : ObjectJava
    {

        public static IComparator GROUP_PRIORITY_COMPARATOR = new GroupPriorityComparator();
        public IVectorNsRead<ElementGroup<PropertyEntry, PropertySubCategory>> groupedProperties;

        public PropertyGrouper(IVectorNsRead<PropertyEntry> properties)
        {
            // Grouping, sorting within groups and ordering of groups happen together here, so the
            // stored result is ready to visit.
            this.groupedProperties = CollectionHelper.sortGroupedEntries<PropertyEntry, PropertySubCategory>(CollectionHelper.groupBy<PropertyEntry, PropertySubCategory>(properties, PropertyEntry.CATEGORY_EXTRACTOR), PropertyEntry.PRIORITY_COMPARATOR).getSorted(GROUP_PRIORITY_COMPARATOR);
        }

        public virtual void visit(IPropertyGroupVisitor visitor)
        {
            foreach (ElementGroup<PropertyEntry, PropertySubCategory> group in this.groupedProperties)
            {
                // Each group gets its own try block, so a visitor that throws on one group is
                // logged and the remaining groups are still visited.
                try
                {
                    visitor.visitGroup(group.Key, group.Entries);
                }
                catch (Exception e)
                {
                    Log.logErrorNoUi("Visiting property group failed! " + ExceptionEx.getMessage(e), e);
                }
            }
        }

        public class GroupPriorityComparator : IComparator
        {
            public GroupPriorityComparator()
            {
            }
            public virtual int compare(object o1, object o2)
            {
                // Ascending by priority: a group with priority 1 sorts before one with 3. Both
                // arguments must be ElementGroup of PropertyEntry and PropertySubCategory, or the
                // cast throws.
                return IntegerJava.compare(((ElementGroup<PropertyEntry, PropertySubCategory>) o1).Key.getPriority(), ((ElementGroup<PropertyEntry, PropertySubCategory>) o2).Key.getPriority());
            }
        }
    }
}
