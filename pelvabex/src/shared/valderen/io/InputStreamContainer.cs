using java.io;

namespace shared.valderen.io {
    /// <summary>
    /// Random-access extension for streams that support jumping to an absolute offset.
    /// </summary>
    public interface ISeekable {

        /** Seek to an absolute position in the file */
        void seek(long n);
    }

    /// <summary>
    /// Source of input streams; each call opens a new stream at the right position.
    /// </summary>
    public interface InputStreamContainer {

        /** returns a new freshly opened InputStream with correct Position */
        InputStream getInputStream();

        void close();
    }
}
