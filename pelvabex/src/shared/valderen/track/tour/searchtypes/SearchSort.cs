/*
 * Fixed set of sort orders for search results, each with an integer value and a display name. Each
 * constant appends itself to the shared list during static initialization. fromValue maps a stored
 * integer back to its sort order, and ToString goes through getName, so lists that render this
 * object show the display name.
 */
namespace shared.valderen.track.tour.searchtypes {

    using shared.valderen.util;

    using shared.valderen.langjava;

    using java.lang;

    public class SearchSort : ObjectJava {


        /// <summary>
        /// Initialized before the constants below it. Their constructors cast this back to VectorNS
        /// to add themselves.
        /// </summary>
        public static IVectorNsRead<SearchSort> all = new VectorNS<SearchSort>();

        public static SearchSort SORT_DISTANCE = new SearchSort(0, StringTable.mSortDistance);

        public static SearchSort SORT_BY_NAME = new SearchSort(1, StringTable.mSortName);

        public static SearchSort SORT_BY_SCHWIERIGKEIT = new SearchSort(2, StringTable.mSortDifficulty);

        public static SearchSort SORT_BY_HOEHENMETER = new SearchSort(3, StringTable.mSortHohe);

        public static SearchSort SORT_BY_ERLEBNIS = new SearchSort(4, StringTable.mSortErlebnis);

        public int value;

        public string name;

        internal SearchSort(int val, string name) {
            value = val;
            this.name = name;
            ((VectorNS<SearchSort>)all).add(this);
        }

        public virtual int getValue() {
            return value;
        }

        /// <summary>
        /// Scans in registration order, and values 0 to 4 map to the matching constant. Anything
        /// else, such as -1 or 7, falls back to SORT_DISTANCE.
        /// </summary>
        public static SearchSort fromValue(int searchDifficulty) {
            foreach (SearchSort sort in all) {
                if (sort.getValue() == searchDifficulty) {
                    return sort;
                }
            }
            return SORT_DISTANCE;
        }

        public virtual string getName() {
            return name;
        }

        public override string ToString() {
            return getName();
        }
    }
}
