/*
 * Compares two objects and returns an int ordering result.
 */
namespace pelvabex.util {

	public interface IComparator {

		int compare(object o1, object o2);

	}
}
