/*
 * Recording service that is also a sound player and is prepared with a target URL.
 */
namespace shared.valderen.services {
    public interface IMediaRecorderService : IService, ISoundPlayer {

        void prepareRecording(string url);

        void tryToInstall();
    }
}
