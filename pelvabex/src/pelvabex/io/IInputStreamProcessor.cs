/*
 * Takes a java.io.InputStream and processes it in a single call.
 */
using pelvabex.util;
using pelvabex.io;

namespace pelvabex.io {
	public interface IInputStreamProcessor {

		void process(java.io.InputStream istr);
	}

}
