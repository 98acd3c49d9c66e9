/*
 * A service and sound player that prepares recording to a url.
 */
namespace valderen.services {

	public interface IMediaRecorderService : IService, ISoundPlayer {
		void prepareRecording ( string url );
		void tryToInstall();
	}
}
