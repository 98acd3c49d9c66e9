using System;

namespace javax.microedition.rms {

/**
 * Represents a RecordStoreException, this exception
 * thrown when an operation cannot be completed
 * because the record store has not more
 * room available.
 *
 * @since 1.0
 */
    public class RecordStoreFullException : RecordStoreException
    {
        public RecordStoreFullException(String message)
            : base(message)
        {

        }

        public RecordStoreFullException()
        {
        }
    }
}
