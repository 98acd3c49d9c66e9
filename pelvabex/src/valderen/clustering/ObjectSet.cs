/*
 * Generic container whose constructor creates one VectorNS of reference-type items; getObjects
 * returns that same list for callers to fill and read.
 */
using java.lang;
using pelvabex.util;
using shared.valderen.location;
using shared.valderen.util;



namespace valderen.clustering
{
    public class ObjectSet<T> : ObjectJava where T : class
    {
        public VectorNS<T> mObjects;

        private void initMembers()
        {
            mObjects = new VectorNS<T>();
        }

        public virtual VectorNS<T> getObjects()
        {
            return mObjects;
        }

        public ObjectSet()
        {
            initMembers();
        }
    }
}
