/*
 * Declares a readable byte source with a length, a position, skipping, end detection and closing.
 */
using pelvabex.util;
using pelvabex.io;


namespace pelvabex.io {

	public interface IByteBuffer {

		long getLength();

		int readBytes(byte[] dst, int offset, int len);

		void skip(long count);

		long getPosition();

		bool isEndOfBuffer();

		void close();
	}
}
