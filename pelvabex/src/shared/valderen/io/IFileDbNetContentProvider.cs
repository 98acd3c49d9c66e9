/*
 * Contract for checking network and marker-file availability, and for downloading a marker file's
 * bytes for a file name and remote URL.
 */
namespace shared.valderen.io {
    public interface IFileDbNetContentProvider {

        bool isNetDownloadPossible(string fn, string remoteUrl);

        byte[] downloadFileMarker(string fn, string remoteUrl, int file_version, IoErrorInfo retErrorInfo);

        bool doesMarkerFileExist(string fn);

        bool hasNet();
    }
}
