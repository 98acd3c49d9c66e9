/*
 * Compares element groups by the key strings of their named group keys, in reverse order, so
 * sorting puts the largest key first.
 */
using java.lang;
using shared.valderen.util;
namespace shared.valderen.group
{
	public class GroupKeyComparator<T> : ObjectJava, IComparator where T : class
	{
		public virtual int compare(System.Object o1, System.Object o2)
		{
			ElementGroup<T, NamedGroupKey> firstGroup = (ElementGroup<T, NamedGroupKey>) o1;
			System.String secondKey = ((ElementGroup<T, NamedGroupKey>) o2).Key.getKey();
			// The second key is compared against the first, which gives descending order: key "b"
			// sorts before key "a".
			return System.StringEx.compareTo(secondKey, firstGroup.Key.getKey());
		}
	}
}
