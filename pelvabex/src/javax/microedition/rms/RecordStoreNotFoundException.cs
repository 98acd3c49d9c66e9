/*
 * A RecordStoreException subtype with an optional message, so callers can catch this case
 * separately.
 */
using java.io;
using java.lang;
using java.util;

namespace javax.microedition.rms
{
    public class RecordStoreNotFoundException : RecordStoreException
    {
        public RecordStoreNotFoundException(string message)
            : base(message)
        {
        }

        public RecordStoreNotFoundException()
        {
        }
    }
}
