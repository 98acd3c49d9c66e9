/*
 * Pairs a value with a long time value; the constructor's first argument, named timeout, is stored
 * unchanged as the timestamp.
 */
using java.util;

namespace shared.valderen.util
{
    public class EntryWithTimeStamp<VALUE> : java.lang.ObjectJava where VALUE : class
    {
        public VALUE entry;
        public long timestamp; 
        
        public EntryWithTimeStamp(long timeout, VALUE entry)
        {
            this.entry = entry;
            this.timestamp = timeout;
        }

        public virtual long getTimestamp()
        {
            return timestamp;
        }

        public virtual VALUE getEntry()
        {
            return entry;
        }
    }
}
