/*
 * A downloadable file with a remote and a local URL, a name, a description and a size; download
 * reports progress and can be stopped.
 */
using java.lang;
using shared.valderen.io;
using pelvabex.io;

namespace pelvabex.plugins.Download {
    public interface IDownloadableItem {
        string getUrl();

        string getLocalUrl();

        string getName();

        string getDescription();

        long getFileSize();


        void download(ProgressListener progress);

        void stopDownload();

        bool isAlreadyDownloaded();
    }
}
