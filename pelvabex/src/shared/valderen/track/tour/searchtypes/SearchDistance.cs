/*
 * Defines the selectable search radius options with their display names and resolves them either
 * by list position or by stored value, falling back to DEFAULT when nothing matches.
 */
namespace shared.valderen.track.tour.searchtypes
{
using java.lang;
using shared.valderen.langjava;
using shared.valderen.util;
using System;

    public class SearchDistance : ObjectJava
    {
        public int value;
        public String name;

        /// <summary>
        /// Declared before the instances so it exists when each constructor below adds to it; the
        /// resulting list order is 0, 5, 20, 50, 100.
        /// </summary>
        public static IVectorNsRead<SearchDistance> all = new VectorNS<SearchDistance>();
        public static SearchDistance DISTANCE_NO = new SearchDistance(0, StringTable.mDifficultyEgal);
        public static SearchDistance DISTANCE_5 = new SearchDistance(5, StringTable.mDifficulty5km);
        public static SearchDistance DISTANCE_20 = new SearchDistance(20, StringTable.mDifficulty20km);
        public static SearchDistance DISTANCE_50 = new SearchDistance(50, StringTable.mDifficulty50km);
        public static SearchDistance DISTANCE_100 = new SearchDistance(100, StringTable.mDifficulty100km);
        /// <summary>
        /// An alias of DISTANCE_20, not a new entry, so all keeps five items.
        /// </summary>
        public static SearchDistance DEFAULT = DISTANCE_20;

        internal SearchDistance(int val, String name)
        {
            value = val;
            this.name = name;
            ((VectorNS<SearchDistance>)all).add(this);
        }

        public virtual int getValue()
        {
            return value;
        }

        public static SearchDistance fromIndex(int idx)
        {
            // Looks up by position, not by value: index 2 gives DISTANCE_20, while -1 or 5 gives
            // DEFAULT.
            if (idx >= 0 && idx < all.size())
            {
                return all.get(idx);
            }
            return DEFAULT;
        }

        public static SearchDistance fromValue(int searchDifficulty)
        {
            foreach (SearchDistance sd in all)
            {
                if (sd.getValue() == searchDifficulty)
                {
                    return sd;
                }
            }
            // An unmatched value, e.g. 10, gives DEFAULT rather than DISTANCE_NO.
            return DEFAULT;
        }

        public override String ToString()
        {
            return name;
        }
    }
}
