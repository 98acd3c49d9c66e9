/*
 * Download callbacks: progress in MB, received header, finish, cancel, and errors that say whether
 * a retry follows and whether to display them.
 */
using shared.valderen.io;

namespace shared.valderen.web {
    public interface IDownloadableListener {
        void onDownloadProgress(int progressMb, IDownloadable downloadable);

        void onDownloadHeaderReceived(IHeaderMetaInfo header);

        void onDownloadFinished(IDownloadable downloadable);

        void onError(string errorMessage, bool willRetry, IDownloadable downloadable, bool displayError);

        void onCancel(IDownloadable downloadable);
    }
}
