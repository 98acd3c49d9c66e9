/*
 * Fixed set of search modes, each with an integer value and a display string. The instances
 * collect themselves in the shared list as they are constructed, and fromValue turns a stored
 * integer back into one of them.
 */
namespace shared.valderen.track.tour.searchtypes {

    using shared.valderen.util;

    using shared.valderen.langjava;

    using java.lang;

    public class SearchMode : ObjectJava {


        /// <summary>
        /// This field must stay above the constants, because their constructors add to it during
        /// static initialization.
        /// </summary>
        public static VectorNS<SearchMode> all = new VectorNS<SearchMode>();

        public static SearchMode SEARCH_MODE_POS = new SearchMode(0, StringTable.mSearchModeAktuelleKartenPos);

        public static SearchMode SEARCH_MODE_TOUR_NAME = new SearchMode(1, StringTable.mSearchModeTourenName);

        public int value;

        public string name;

        internal SearchMode(int val, string name) {
            value = val;
            this.name = name;
            all.add(this);
        }

        public virtual int getValue() {
            return value;
        }

        /// <summary>
        /// Returns the first mode whose value equals the argument. Any other value, such as 5,
        /// yields SEARCH_MODE_POS.
        /// </summary>
        public static SearchMode fromValue(int searchDifficulty) {
            foreach (SearchMode mode in all) {
                if (mode.getValue() == searchDifficulty) {
                    return mode;
                }
            }
            return SEARCH_MODE_POS;
        }

        public override string ToString() {
            return name;
        }
    }
}
