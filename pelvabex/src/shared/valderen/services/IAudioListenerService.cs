namespace shared.valderen.services {
    /// <summary>
    /// Audio capture with start, stop, pause and format queries.
    /// </summary>
    public interface IAudioListenerService {

        /** returns, the currently recorded and buffered by IAudioListener registered and may be called after it was changed
        * @throws IllegalStateException if not started
        * */
        short[] getAudioReceived();

        byte[] getAudioReceivedBytes();

        /// <summary>
        /// Call start before reading received audio.
        /// </summary>
        void start();

        void stop();

        void pause();

        void resume();

        /// <summary>
        /// Format data needed to read the raw bytes, for example 16 bits per sample means 2 bytes
        /// per sample.
        /// </summary>
        int getChannels();

        int getBitsPerSample();

        int getSampleRate();
    }
}
