/*
 * Enum-like set of sport types as fixed static instances, each holding an index, a display name
 * from StringTable and an icon file name. fromIndex maps a stored index back to an instance and
 * falls back to HIKING. getAll lists the types with or without the ALL entry.
 */
using java.lang;
using shared.valderen.langjava;

namespace shared.valderen.calories.config
{

    public class SportActivityType : ObjectJava
    {

        /// <summary>
        /// The -99 index keeps ALL apart from the real sports, which use 0 to 3.
        /// </summary>
        public static SportActivityType ALL = new SportActivityType(-99, StringTable.mSportsAll, "up.svg");

        public static SportActivityType HIKING = new SportActivityType(0, StringTable.mSportsWandern, "wandern.svg");

        public static SportActivityType RUNNING = new SportActivityType(1, StringTable.mSportsRunning, "sschuh.svg");

        public static SportActivityType MOUNTAIN_BIKE = new SportActivityType(2, StringTable.mSportsMountainbiken, "mtb.svg");

        public static SportActivityType BICYCLE = new SportActivityType(3, StringTable.mSportsRadfahren, "rad.svg");

        public int index = 0;

        public string name = null;

        public string icon = null;

        /// <summary>
        /// Being internal, new types come only from this assembly, so the static instances are the
        /// usual set.
        /// </summary>
        internal SportActivityType(int index, string name, string icon)
        {
            this.index = index;
            this.name = name;
            this.icon = icon;
        }

        public override string ToString()
        {
            return name;
        }

        public virtual int getIndex()
        {
            return this.index;
        }

        public virtual string getName()
        {
            return this.name;
        }

        public virtual string getIcon()
        {
            return this.icon;
        }

        public static SportActivityType fromIndex(int value)
        {
            // Searches the list that includes ALL, so -99 maps back to ALL.
            foreach (SportActivityType sportActivityType in getAll(true))
            {
                if (sportActivityType.index == value)
                {
                    return sportActivityType;
                }
            }
            // Any unknown index, such as 7, maps to HIKING instead of null.
            return HIKING;
        }

        /// <summary>
        /// A new array is built on each call, in index order with ALL first when it is included.
        /// </summary>
        public static SportActivityType[] getAll(bool includeAllItem)
        {
            if (includeAllItem)
            {
                return new SportActivityType[] { ALL, HIKING, RUNNING, MOUNTAIN_BIKE, BICYCLE };
            }
            return new SportActivityType[] { HIKING, RUNNING, MOUNTAIN_BIKE, BICYCLE };
        }
    }
}
