/*
 * Converts a string into a value, which it returns as an object.
 */
namespace pelvabex.util {

	public interface IString2ValueConverter {
		object convertFromString(string value);
	}

}
