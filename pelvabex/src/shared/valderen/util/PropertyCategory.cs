/*
 * Defines the shared top-level groups of settings, each tied to a HelpInfo entry and optionally
 * flagged as Android only. Each category builds its sub-categories through sub, general, colors
 * and advanced, which give a PropertySubCategory a name and a priority. doesMatch tells whether a
 * setting's type info belongs to this category.
 */
using java.util;
using java.lang;

namespace shared.valderen.util
{
    public class PropertyCategory : java.lang.ObjectJava
    {

        public HelpInfo helpInfo;

        /// <summary>
        /// Stays false unless androidOnlyCategory is called; here only DISK and NMS set it.
        /// </summary>
        public bool androidOnly = false;

        public static PropertyCategory LICENSES = new PropertyCategory(HelpInfo.HelpPropertyOperations_Licenses);

        public static PropertyCategory ACCOUNT = new PropertyCategory(HelpInfo.HelpPropertyOperations_Account);

        public static PropertyCategory MAP = new PropertyCategory(HelpInfo.HelpPropertyOperations_Map);

        public static PropertyCategory TRACK = new PropertyCategory(HelpInfo.HelpPropertyOperations_Track);

        public static PropertyCategory WAYPOINT = new PropertyCategory(HelpInfo.HelpPropertyOperations_Waypoint);

        public static PropertyCategory GPS = new PropertyCategory(HelpInfo.HelpPropertyOperations_Gps);

        public static PropertyCategory G3D = new PropertyCategory(HelpInfo.HelpPropertyOperations_3d);

        /// <summary>
        /// androidOnlyCategory sets the flag and returns the same instance, so it can be chained
        /// onto the constructor inside a field initializer.
        /// </summary>
        public static PropertyCategory DISK = new PropertyCategory(HelpInfo.HelpPropertyOperations_Disk).androidOnlyCategory();

        public static PropertyCategory NMS = new PropertyCategory(HelpInfo.HelpPropertyOperations_Nms).androidOnlyCategory();

        public static PropertyCategory SOUNDS = new PropertyCategory(HelpInfo.HelpPropertyOperations_Sounds);

        public static PropertyCategory GUI = new PropertyCategory(HelpInfo.HelpPropertyOperations_Gui);

        public static PropertyCategory STATISTIC = new PropertyCategory(HelpInfo.HelpPropertyOperations_Statistic);

        internal PropertyCategory(HelpInfo helpInfo)
        {
            this.helpInfo = helpInfo;
        }

        public virtual HelpInfo getHelpInfo()
        {
            return helpInfo;
        }

        public virtual bool isAndroidOnly()
        {
            return androidOnly;
        }

        /// <summary>
        /// Each call creates a new object, so two calls with the same arguments give distinct
        /// sub-categories.
        /// </summary>
        public virtual PropertySubCategory sub(string name, int prio)
        {
            return new PropertySubCategory(this, name, prio);
        }

        public virtual PropertySubCategory general()
        {
            // A null name with priority 1 marks the unnamed general section; colors uses 10 and
            // advanced 50.
            return new PropertySubCategory(this, null, 1);
        }

        public virtual PropertySubCategory colors()
        {
            return new PropertySubCategory(this, "Farben", 10);
        }

        public virtual PropertySubCategory advanced()
        {
            return new PropertySubCategory(this, "Für Experten", 50);
        }

        public virtual bool doesMatch(PropertyTypeInfo typeInfo)
        {
            // A missing type info or group id counts as no match instead of throwing.
            if (typeInfo == null || typeInfo.mGroupId == null)
            {
                return false;
            }
            // The object casts force reference comparison, so only this very instance matches, not
            // another category built with the same help info.
            return (object)typeInfo.mGroupId.getCategory() == (object)this;
        }

        public virtual PropertyCategory androidOnlyCategory()
        {
            androidOnly = true;
            return this;
        }
    }
}
