/*
 * Describes one named section inside a PropertyCategory with a priority, and keeps shared
 * instances for the sections in use. general, colors and advanced build a new object on every
 * call, so these static fields are the single instances to reuse. Each field reads its category
 * from PropertyCategory, so that class's statics, including the Android-only flags, are
 * initialised before these.
 */
namespace shared.valderen.util
{
    public class PropertySubCategory : java.lang.ObjectJava
    {

        public static PropertySubCategory LICENSES_GENERAL = PropertyCategory.LICENSES.general();

        public static PropertySubCategory ACCOUNT_GENERAL = PropertyCategory.ACCOUNT.general();

        public static PropertySubCategory MAP_GENERAL = PropertyCategory.MAP.general();

        public static PropertySubCategory TRACK_GENERAL = PropertyCategory.TRACK.general();

        /// <summary>
        /// TRACK is the only category here with a colors section; GPS and G3D add an advanced
        /// section, and the rest have only general.
        /// </summary>
        public static PropertySubCategory TRACK_COLORS = PropertyCategory.TRACK.colors();

        public static PropertySubCategory TRACK_ADVANCED = PropertyCategory.TRACK.advanced();

        public static PropertySubCategory WAYPOINT_GENERAL = PropertyCategory.WAYPOINT.general();

        public static PropertySubCategory GPS_GENERAL = PropertyCategory.GPS.general();

        public static PropertySubCategory GPS_ADVANCED = PropertyCategory.GPS.advanced();

        public static PropertySubCategory G3D_GENERAL = PropertyCategory.G3D.general();

        public static PropertySubCategory G3D_ADVANCED = PropertyCategory.G3D.advanced();

        public static PropertySubCategory DISK_GENERAL = PropertyCategory.DISK.general();

        public static PropertySubCategory NMS_GENERAL = PropertyCategory.NMS.general();

        public static PropertySubCategory SOUNDS_GENERAL = PropertyCategory.SOUNDS.general();

        public static PropertySubCategory GUI_GENERAL = PropertyCategory.GUI.general();

        public static PropertySubCategory STATISTIC_GENERAL = PropertyCategory.STATISTIC.general();

        public PropertyCategory category;

        public string name;

        /// <summary>
        /// Set to 1, 10 or 50 by the PropertyCategory helpers, or to any value passed through sub.
        /// </summary>
        public int priority;

        public PropertySubCategory(PropertyCategory category, string name, int priority)
        {
            this.category = category;
            this.name = name;
            this.priority = priority;
        }

        public virtual PropertyCategory getCategory()
        {
            return category;
        }

        public virtual string getName()
        {
            return name;
        }

        public virtual int getPriority()
        {
            return priority;
        }
    }
}
