/*
 * Receives progress as a percent with additional data and returns a bool.
 */
using shared.valderen.io;

namespace pelvabex.io {

	public interface ProgressListener {

		bool onStatusChanged(int percent, AdditionalProgressData additionalProgressInfo);

	}
}
