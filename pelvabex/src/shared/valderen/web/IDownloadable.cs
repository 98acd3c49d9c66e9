/*
 * A download that can be started and, where supportsCancel allows, cancelled, with a URL, a size
 * in MB, a target file path, listeners and a tag.
 */
using shared.valderen.io;

namespace shared.valderen.web {
    public interface IDownloadable {
        string getUrl();

        ReceivedUrl getReceivedUrl();

        int getFilesizeInMb();

        void start();

        bool supportsCancel();

        void cancelDownload();

        string getDownloadFilepath();

        void addListener(IDownloadableListener listener);

        void removeListener(IDownloadableListener listener);

        object getTag();
    }
}
