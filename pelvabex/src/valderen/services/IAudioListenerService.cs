/*
 * Controls audio capture with start, stop, pause and resume. It returns the received samples as
 * shorts or as bytes, along with channel, bit and rate values.
 */
namespace valderen.services {

	public interface IAudioListenerService {

		short[] getAudioReceived();
		byte[] getAudioReceivedBytes();

		void start();
		void stop();
		void pause();
		void resume();

		int getChannels();
		int getBitsPerSample();
		int getSampleRate();

	}

}
