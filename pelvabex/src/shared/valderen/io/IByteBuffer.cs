using java.io;
using java.lang;
using java.util;


namespace shared.valderen.io {

    /// <summary>
    /// Sequential byte source with a position that only moves forward through reads and skips.
    /// </summary>
    public interface IByteBuffer {

        /**
        * @return the length of this container.
        */
        long getLength();

        /** read bytes and advance in position ( goes to the end of the )
        * @param dst
        * @param offset
        * @param len
        * @throws ValderenReadIoException
        * @throws ValderenReadIoException
        */
        int readBytes(byte[] dst, int offset, int len);

        /** skip a number to bytes, (advances stream) uses skip of the underlaying file if various . */
        void skip(long count);

        /** gets current position (advanced with read operations) */
        long getPosition();

        /** Return true, if end of filetraversal is reached */
        bool isEndOfBuffer();

        /** close underlying input stream */
        void close();

    }
}
