/*
 * One side of a file sync: lists files down to a depth, puts files with a last-modified time,
 * reads, renames and marks files as deleted. supportsLastModifiedTime reports whether that time is
 * supported.
 */
using java.io;
using shared.valderen.io;
using pelvabex.io;

namespace pelvabex.plugins.FileSync {
    public interface IFileSyncEndpoint {
        FileList getFileList(string folder, int maxDepth);

        bool supportsLastModifiedTime();


        void putFile(InputStream srcFile, string destinationFile, long lastModifiedTime);

        InputStreamContainer getFile(string relativFilename);

        void renameFile(string relativFilename, string newName);

        void markAsDeleted(string relativFilename);

        void isAlive();

        string getName();
    }
}
