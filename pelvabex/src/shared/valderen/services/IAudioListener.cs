/*
 * Receives audio data as byte arrays through onData.
 */
namespace shared.valderen.services {
    public interface IAudioListener {

        void onData(byte[] audio_data);
    }
}
