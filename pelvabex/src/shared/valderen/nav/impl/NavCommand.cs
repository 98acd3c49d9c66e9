/*
 * Ties a NavCommandType to a Poi and checks how near the user is to that poi. The type's id is
 * stored in the poi's properties, which lets createFromPoi rebuild the command later from the poi
 * alone. Each command owns a ProximityDetector built with the threshold NavDefaults holds at
 * construction time. getProximity therefore keeps approach history across calls.
 */
using shared.valderen.mapobject;
using shared.valderen.log;
using shared.valderen.location;

namespace shared.valderen.nav.impl
{
    public class NavCommand : java.lang.ObjectJava, INavCommand
    {
        public static bool AddNavCommandTypeId = true;
        public static bool DontAddNavCommandTypeId = false;
        public Poi mPoi;
        public NavCommandType mNavCommandType;
        public const string PropNavCommandTypeId = "NavCommand.TypeId";
        public ProximityDetector mProximityDetector;

        private void initMembers()
        {
            // Read once at construction. A later change of NavDefaults or of its threshold does
            // not reach this detector.
            mProximityDetector = new ProximityDetector(NavDefaults.getInstance().getShowNavPointDistance());
        }

        public NavCommand(NavCommandType navCommandType, Poi poi)
            : this(navCommandType, poi, NavCommand.AddNavCommandTypeId)
        {
        }

        internal NavCommand(NavCommandType navCommandType, Poi poi, bool addTypeId)
        {
            initMembers();

            this.mPoi = poi;
            this.mNavCommandType = navCommandType;

            // The poi must not be null on this path. Any old id is removed before the new one is
            // written.
            if (addTypeId)
            {
                if (this.mPoi.getProperties().has(PropNavCommandTypeId))
                {
                    this.mPoi.getProperties().remove(PropNavCommandTypeId);
                }

                this.mPoi.getProperties().put(PropNavCommandTypeId, navCommandType.getId());
            }
        }

        /// <summary>
        /// Returns null when the poi has no type id, when the id is null, or when no registered
        /// type has that id. The two lookup failures are logged.
        /// </summary>
        public static INavCommand createFromPoi(Poi poi)
        {
            if (poi.getProperties().has(PropNavCommandTypeId))
            {
                string navCommandTypeId = poi.getProperties().getString(PropNavCommandTypeId);
                if (navCommandTypeId == null)
                {
                    ValderenLogger.error("navCommandTypeId ist null? for Poi: " + poi);
                    return null;
                }

                NavCommandType type = NavCommandType.getById(navCommandTypeId);

                if (type == null)
                {
                    ValderenLogger.error("navCommandType \"" + navCommandTypeId + "\" not found! for Poi: " + poi);
                    return null;
                }

                // The id is already on the poi, so the poi's properties are left untouched.
                return new NavCommand(type, poi, NavCommand.DontAddNavCommandTypeId);
            }
            return null;
        }

        public virtual Poi getPoi()
        {
            return this.mPoi;
        }

        public virtual string getText()
        {
            return this.mPoi.getName();
        }

        public virtual NavCommandType getNavCommandType()
        {
            return mNavCommandType;
        }

        public virtual string getInfoImagePath()
        {
            return mPoi.getImagePath();
        }

        public virtual NavProximityInfo getProximity(Coordinate pos)
        {
            // Stamps the reading with the current time in milliseconds, which the detector uses to
            // derive speed.
            return mProximityDetector.updateAndCheckIfApproaching(System.SystemJava.currentTimeMillis(), pos, mPoi);
        }
    }
}
