/*
 * Named executor identities, held as shared static instances that each wrap an integer. Equality
 * and hashing compare only that integer, so a new instance with the same number matches the static
 * one in hash tables.
 */
using pelvabex.util;

namespace pelvabex.util
{
    /**
     * Identifies the executor of an asynchronous task by its priority value.
     */
    public class ExecutorId : java.lang.ObjectJava
    {
        /// <summary>
        /// Declared before the instances because static initializers run in text order, so it is 0
        /// before the constructors count up. It counts every instance made, static or not.
        /// </summary>
        public static int ExecutorIdCount = 0;

        public static ExecutorId Default = new ExecutorId(0);
        public static ExecutorId MAP_LOADER_TASK_ID = new ExecutorId(124);
        public static ExecutorId ROUTER_TASK_ID = new ExecutorId(981);
        public static ExecutorId POI_PROVIDER_TASK_ID = new ExecutorId(333);
        public static ExecutorId POI_PROVIDER_TASK_NET_ID = new ExecutorId(334);
        /// <summary>
        /// Aliases reuse the same instance, so altitude loading shares the map loader's identity,
        /// and saving tracks and 3D init share the location provider's identity.
        /// </summary>
        public static ExecutorId ALTITUDE_LOADER_ID = MAP_LOADER_TASK_ID;
        public static ExecutorId TASK_ID = new ExecutorId(17);
        public static ExecutorId TASK_ID_NET = new ExecutorId(29);
        public static ExecutorId ELEVATION = new ExecutorId(18);
        public static ExecutorId TEXTURE_MAP = new ExecutorId(19);
        public static ExecutorId LIFE_TRACKING = new ExecutorId(3457);

        public static ExecutorId LOCATION_PROVIDER = new ExecutorId(123);
        public static ExecutorId SAVE_TRACK = LOCATION_PROVIDER;
        public static ExecutorId INIT_3D = LOCATION_PROVIDER;
        public static ExecutorId PAINTER = new ExecutorId(1111);
        public static ExecutorId NMS = new ExecutorId(101);
        public static ExecutorId LICENSE_INFO = new ExecutorId(102);
        /// <summary>
        /// Work that touches the screen; callers hand it to the display's callSerially.
        /// </summary>
        public static ExecutorId UI = new ExecutorId(1);
        public static ExecutorId POI_PROVIDER_STORE_TASK_ID = new ExecutorId(335);
        public static ExecutorId TASK_TOUR_FETCHER = new ExecutorId(336);
        public static ExecutorId TASK_TOUR_CONTENT_FETCHER = new ExecutorId(337);

        public int mValue;

        public ExecutorId(int val)
        {
            ExecutorIdCount++;
            mValue = val;
        }

        public virtual int getValue()
        {
            return mValue;
        }

        public override int hashCode()
        {
            return getValue();
        }

        public override int GetHashCode()
        {
            return hashCode();
        }

        /// <summary>
        /// Any ExecutorId with the same value is equal, which matches GetHashCode, since that
        /// returns the value through hashCode.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is ExecutorId && getValue() == ((ExecutorId)other).getValue();
        }
    }
}//pelvabex.util
