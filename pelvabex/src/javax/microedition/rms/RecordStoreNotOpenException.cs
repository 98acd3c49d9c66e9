/*
 * A RecordStoreException subtype with an optional message, letting callers catch this case
 * separately.
 */
using java.io;
using java.lang;
using java.util;

namespace javax.microedition.rms
{
    public class RecordStoreNotOpenException : RecordStoreException
    {
        public RecordStoreNotOpenException(string message)
            : base(message)
        {
        }

        public RecordStoreNotOpenException()
        {
        }
    }
}
