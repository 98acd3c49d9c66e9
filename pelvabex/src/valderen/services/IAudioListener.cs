/*
 * Receives raw audio data as byte arrays.
 */
using pelvabex.util;

namespace valderen.services {
	
	public interface IAudioListener {
		void onData(byte[] audio_data);
	}

}
