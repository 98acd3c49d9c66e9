/*
 * Holds a java.io.InputStream that callers fetch and later release through close.
 */
using pelvabex.util;

namespace pelvabex.io {

	public interface InputStreamContainer {

		java.io.InputStream getInputStream();

		void close();
	}

}
