using java.io;
using pelvabex.util;

namespace pelvabex.gps {
    /// <summary>
    /// Source of GPS data; the reader settings are saved and restored as a string through
    /// IMySerialize.
    /// </summary>
    public interface IGpsReader : IMySerialize {
        InputStream getInputStream();

        OutputStream getOutputStream();

        /// <summary>
        /// false==reader knows time when sentences start
        /// </summary>
        /// <returns></returns>
        bool supportLines();

        string readLine();

        /// <summary>
        /// Releases the streams the reader holds.
        /// </summary>
        void close();
    }
}
