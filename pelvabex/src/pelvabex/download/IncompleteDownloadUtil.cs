/*
 * Builds a view of incomplete downloads from the application's "maps" directory, passing a limit
 * of 3 to the data source, and shows it. Any failure is caught, so the caller never sees an
 * exception.
 */
using shared.valderen.util;
using pelvabex.apps.common;
using shared.valderen.web;

namespace pelvabex.download
{
    public class IncompleteDownloadUtil : java.lang.ObjectJava {
        internal IncompleteDownloadUtil(){}
        /// <summary> Show dialog the incomplete downloads, n selected. </summary>
        public static void showIncompleteDownloads(IApplication application, bool silent) {
            try {
                string directory = application.getDirectory("maps");
                int maxDownloads = 3;
                new IncompleteDownloadView(application, IncompleteDownload.getDataSource(directory, maxDownloads)).showDisplayable(null);
            }
            catch (System.Exception e) {
                // With silent set, a failure is swallowed without any log entry.
                if (!silent) {
                    Log.logError(System.ExceptionEx.getMessage(e));
                }
            }
        }
    }
}
