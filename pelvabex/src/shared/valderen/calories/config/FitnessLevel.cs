/*
 * Defines three shared fitness levels, each with an index, a display name from StringTable and a
 * factor of 1, 1.04 or 1.08 that grows as fitness drops. fromIndex maps a stored index back to one
 * of these instances, and getAll gives the order used for name lists.
 */
using shared.valderen.lang;
using shared.valderen.util;
using CollectionHelper = pelvabex.util.CollectionHelper;

namespace shared.valderen.calories.config
{
    public class FitnessLevel : java.lang.ObjectJava
    {

        public static FitnessLevel VERY_SPORTY = new FitnessLevel(0, StringTable.mFitnessSehrSportlich, 1);

        public static FitnessLevel AVERAGE_SPORTY = new FitnessLevel(1, StringTable.mFitnessSportlich, 1.04f);

        public static FitnessLevel UN_SPORTY = new FitnessLevel(2, StringTable.mFitnessUnsportlich, 1.08f);

        public int index;
        public string name;
        public float fitnessFactor;

        internal FitnessLevel(int index, string name, float fitnessFactor)
        {
            this.index = index;
            this.name = name;
            this.fitnessFactor = fitnessFactor;
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Unknown indexes, such as -1 or 5, return UN_SPORTY, the level with the largest factor.
        /// </summary>
        public static FitnessLevel fromIndex(int value)
        {
            foreach (FitnessLevel c in getAll())
            {
                if (c.index == value)
                {
                    return c;
                }
            }
            return UN_SPORTY;
        }

        public static string[] getAllNames()
        {
            return CollectionHelper.toStringArray(getAll());
        }

        public virtual float getFitnessFactor()
        {
            return fitnessFactor;
        }

        /// <summary>
        /// Indexes 0 to 2 match the array positions.
        /// </summary>
        public static FitnessLevel[] getAll()
        {
            return new FitnessLevel[]{ VERY_SPORTY, AVERAGE_SPORTY, UN_SPORTY};
        }
    }
}
