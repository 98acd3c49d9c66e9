/*
 * Reports the end of a call with its context, a success flag and info.
 */
using pelvabex.util;

namespace valderen.services {
	
	public interface IAsyncResult {
		void callFinished (object context, bool success, object info);
	}

}
