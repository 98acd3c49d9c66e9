using java.lang;

namespace pelvabex.location
{
    /// <summary>
    /// Pairs each cluster start with one range width shared by every cluster.
    /// </summary>
    public class ClusterAddressSet : ObjectJava
    {
        // The start location of each cluster's range
        public long[] mAddressStartValues; 
        // How far away we can go from that
        public int mAddressRange; 
    }
}
