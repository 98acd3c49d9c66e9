using java.io;
using shared.valderen.track;

namespace pelvabex.gps {
    /// <summary>
    /// Gets its raw data from the reader set here.
    /// </summary>
    public interface IGpsProtocolHandler {
        void setReader(IGpsReader r);

        /**
         * @return null at end of data or read error
         */
        IGpsInformation readGpsInformation();
    }
}
