/*
 * Compares this object with another and returns an int.
 */
namespace pelvabex.util {

	public interface ICompareable {

		int compareTo(object o);

	}

}
