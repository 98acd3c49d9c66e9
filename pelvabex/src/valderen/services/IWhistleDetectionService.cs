/*
 * Starts whistle detection on an audio listener service, stops it, and reports whether it is
 * enabled.
 */
using pelvabex.util;

namespace valderen.services {

	public interface IWhistleDetectionService {
		
		void start(IAudioListenerService listener);
		
		void stop();
		
		bool isEnabled();
	}

}
