/*
 * Whistle detection that is started on an audio listener service, can be stopped, and has an
 * enabled flag.
 */
namespace shared.valderen.services {
    public interface IWhistleDetectionService {

        void start(IAudioListenerService listener);

        void stop();

        bool isEnabled();
    }
}
