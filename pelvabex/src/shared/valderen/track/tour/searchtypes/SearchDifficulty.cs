/*
 * Defines a fixed set of search difficulty levels, each pairing a number with a display name, and
 * maps a stored number back to one of these shared instances.
 */
namespace shared.valderen.track.tour.searchtypes
{
using java.lang;
using shared.valderen.langjava;
using shared.valderen.util;
using System;

    public class SearchDifficulty : ObjectJava
    {
        public int value;
        public String name;

        /// <summary>
        /// Must stay declared before the instances: static initializers run in textual order and
        /// each constructor adds itself here, so the list order is 0, 1, 2, 3.
        /// </summary>
        public static IVectorNsRead<SearchDifficulty> all = new VectorNS<SearchDifficulty>();
        public static SearchDifficulty DIFFICULTY_NO = new SearchDifficulty(0, StringTable.mDifficultyEgal);
        public static SearchDifficulty DIFFICULTY_EASY = new SearchDifficulty(1, StringTable.mDifficultyLeicht);
        public static SearchDifficulty DIFFICULTY_MEDIUM = new SearchDifficulty(2, StringTable.mDifficultyMittel);
        public static SearchDifficulty DIFFICULTY_HARD = new SearchDifficulty(3, StringTable.mDifficultySchwer);

        internal SearchDifficulty(int val, String name)
        {
            value = val;
            this.name = name;
            ((VectorNS<SearchDifficulty>)all).add(this);
        }

        public virtual int getValue()
        {
            return value;
        }

        public static SearchDifficulty fromValue(int searchDifficulty)
        {
            foreach (SearchDifficulty sd in all)
            {
                if (sd.getValue() == searchDifficulty)
                {
                    return sd;
                }
            }
            // An unknown value such as 7 falls back to DIFFICULTY_NO.
            return DIFFICULTY_NO;
        }

        public override String ToString()
        {
            return name;
        }
    }
}
