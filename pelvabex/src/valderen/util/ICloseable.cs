/*
 * Anything that can be closed through close.
 */
using pelvabex.util;


namespace valderen.util {

	public interface ICloseable {
		
		void close();

	}

}
