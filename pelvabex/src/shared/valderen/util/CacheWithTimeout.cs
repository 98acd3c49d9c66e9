/*
 * Map cache whose entries expire a fixed number of milliseconds after they are added. get returns
 * the value only before expiry and drops an expired entry when it meets one. add checks the map
 * size and sweeps out all expired entries once it passes cleanUpLimit.
 */
using System;
using java.lang;

namespace shared.valderen.util
{
    public class CacheWithTimeout<KEY, VALUE> : ObjectJava 
        where KEY : class
        where VALUE : class
    {

        public long timeout;

        public int cleanUpLimit;

        public java.util.HashMap<KEY, EntryWithTimeStamp<VALUE>> entries;

        private void initMembers()
        {
            this.entries = new java.util.HashMap<KEY, EntryWithTimeStamp<VALUE>>();
        }

        public CacheWithTimeout(long timeoutMs, int cleanUpLimit)
        {
            initMembers();
            this.timeout = timeoutMs;
            this.cleanUpLimit = cleanUpLimit;
        }

        public CacheWithTimeout(long timeoutMs) : this(timeoutMs, 1000)
        {
        }

        public virtual void add(KEY key, VALUE entry)
        {
            // The expiry is fixed at insert time, and adding the same key again resets it.
            this.entries.put(key, new EntryWithTimeStamp<VALUE>(getTimeout(), entry));
            if (this.entries.size() > this.cleanUpLimit)
            {
                // The sweep removes only expired entries, so the size can stay above the limit,
                // and then every add rescans the map.
                requestRemoveInvalidEntries();
            }
        }

        /// <summary>
        /// Returns the absolute expiry time for an entry added now, not the duration.
        /// </summary>
        public virtual long getTimeout()
        {
            return getNow() + this.timeout;
        }

        public virtual long getNow()
        {
            return SystemJava.currentTimeMillis();
        }

        public virtual VALUE get(KEY key)
        {
            EntryWithTimeStamp<VALUE> entryWithTimeStamp = this.entries.get(key);
            if (entryWithTimeStamp != null)
            {
                if (isValid(entryWithTimeStamp))
                {
                    return entryWithTimeStamp.getEntry();
                }
                this.entries.remove(key);
            }
            // For the class-constrained VALUE this is null, so a missing key and an expired one
            // look the same to the caller.
            return default(VALUE);
        }

        public virtual bool isValid(EntryWithTimeStamp<VALUE> entry)
        {
            // Strict comparison: an entry added at 1,000 ms with a 5,000 ms timeout is still valid
            // at 5,999 and has expired at 6,000.
            return getNow() < entry.getTimestamp();
        }

        public virtual void requestRemoveInvalidEntries()
        {
            VectorNS<KEY> vectorNS = null;
            // Expired keys are collected first and removed after the loop, so the map is not
            // changed while its key set is being iterated.
            foreach (KEY current in this.entries.keySet())
            {
                EntryWithTimeStamp<VALUE> entryWithTimeStamp = this.entries.get(current);
                if (!isValid(entryWithTimeStamp))
                {
                    if (vectorNS == null)
                    {
                        vectorNS = new VectorNS<KEY>();
                    }
                    vectorNS.addElement(current);
                }
            }
            if (vectorNS != null)
            {
                foreach (KEY current2 in vectorNS)
                {
                    this.entries.remove(current2);
                }
            }
        }
    }
}
