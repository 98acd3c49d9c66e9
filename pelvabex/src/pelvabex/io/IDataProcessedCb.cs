/*
 * Progress callback given the processed and total byte counts; it returns a bool.
 */
using pelvabex.util;

namespace pelvabex.io {
	public interface IDataProcessedCb {

		bool onDataProcessed(long bytesProcessed, long totalNumberOfBytes);
	}

}
