/*
 * Supplies a value of a reference type without taking arguments.
 */
using pelvabex.util;

namespace valderen.util {

	public interface IFunction0<R> where R : class {
		R getValue();
	}
}
