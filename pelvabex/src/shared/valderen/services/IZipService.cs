/*
 * Unzips a zip file into a destination folder and reports progress to a ProgressListener.
 */
using shared.valderen.io;
using java.lang;
using ProgressListener = pelvabex.io.ProgressListener;


namespace shared.valderen.services {
    public interface IZipService {

        void unzipFile(string zipFile, string destinationFolder, ProgressListener progressListener);
    }
}
