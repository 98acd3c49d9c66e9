/*
 * Serializable holder of cluster address start values and one shared range, with no logic of its
 * own.
 */
using java.lang;
using valderen.location;
using System;

namespace valderen.location
{
    [Serializable()]
    public class ClusterAddressSet : java.lang.ObjectJava
    {
        public long[] mAddressStartValues;
        public int mAddressRange;
    }

}
