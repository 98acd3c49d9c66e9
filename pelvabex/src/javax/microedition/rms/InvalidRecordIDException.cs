/*
 * Exception for an invalid record ID. It adds no state and passes any message on to
 * RecordStoreException.
 */
using System;
namespace javax.microedition.rms
{
    public class InvalidRecordIDException : RecordStoreException
    {
        public InvalidRecordIDException(String message)
            : base(message)
        {
        }

        public InvalidRecordIDException()
        {
        }
    }
}
