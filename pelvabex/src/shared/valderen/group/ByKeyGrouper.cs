/*
 * Groups elements by the key each one yields through keyExtractor, sorts the groups with
 * comparator, and passes every group's key and entries to the visitor in that sorted order.
 */
using java.lang;
using shared.valderen.util;
using CollectionHelper = pelvabex.util.CollectionHelper;
namespace shared.valderen.group
{
	public class ByKeyGrouper<T> : ObjectJava where T : class
	{
		public ValueExtractor<T, NamedGroupKey> keyExtractor;
		/// <summary>
		/// Defaults to descending order of key strings; assigning another IComparator here changes
		/// the order of visits.
		/// </summary>
		public IComparator comparator = new GroupKeyComparator<T>();
		public ByKeyGrouper(ValueExtractor<T, NamedGroupKey> keyExtractor)
		{
			this.keyExtractor = keyExtractor;
		}

		/// <summary>
		/// Groups are visited in the order given by comparator.
		/// </summary>
		public virtual void  visitGroups(VectorNS<T> elements, GroupVisitor<T> visitor)
		{
			java.lang.Iterable<ElementGroup<T, NamedGroupKey>> sortedGroups = CollectionHelper.groupBy<T, NamedGroupKey>(elements, keyExtractor).getSorted(comparator);
			foreach (ElementGroup<T, NamedGroupKey> group in sortedGroups)
			{
				visitor.visitGroup(group.Key, group.Entries);
			}
		}
	}
}
