using System;
using java.lang;

namespace javax.microedition.rms
{
  using java.lang;

  /**
 * Represents a general record store exception.
 *
 * @since   MIDP 1.0
 */
    public class RecordStoreException : RuntimeException
    {

        public RecordStoreException(String message)
            : base(message)
        {

        }

        public RecordStoreException()
        {
        }
    }
}
