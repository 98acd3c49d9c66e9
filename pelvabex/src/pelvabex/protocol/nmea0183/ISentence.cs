using shared.valderen.track;

namespace pelvabex.protocol.nmea0183 {
    /// <summary>
    /// One parsed NMEA 0183 sentence.
    /// </summary>
    public interface ISentence {
        /**
         * Returns a human readable type of the Sentence, it may include
         * separator characters from sentence source.
         * For example GPGGA or PGRME.
         *
         * @return type name of the sentence.
         */
        string getTypeName();

        /// <summary>
        /// Sets the field at index nr; returns whether the value was taken.
        /// </summary>
        bool setValue(int nr, string value);

        string ToString();

    }
}
