/*
 * Fixed set of search duration options, each pairing an integer value with a display string. The
 * constants register themselves in the shared list when they are created, and fromValue maps a
 * stored integer back to its option by scanning that list.
 */
namespace shared.valderen.track.tour.searchtypes {

    using shared.valderen.util;

    using shared.valderen.langjava;

    using java.lang;

    public class SearchDuration : ObjectJava {


        /// <summary>
        /// Declared before the constants so that it is initialized first. Static initializers run
        /// in textual order, so a constant declared above this field would reach add on a null
        /// list.
        /// </summary>
        public static IVectorNsRead<SearchDuration> all = new VectorNS<SearchDuration>();

        public static SearchDuration DURATION_NO = new SearchDuration(0, StringTable.mDifficultyEgal);

        public static SearchDuration DURATION_1 = new SearchDuration(1, StringTable.mDifficulty1h);

        public static SearchDuration DURATION_2 = new SearchDuration(2, StringTable.mDifficulty2h);

        public static SearchDuration DURATION_4 = new SearchDuration(4, StringTable.mDifficulty4h);

        public int value;

        public string name;

        /// <summary>
        /// The constructor adds the new instance to the list, so creating any new instance also
        /// makes it visible to fromValue.
        /// </summary>
        internal SearchDuration(int val, string name) {
            value = val;
            this.name = name;
            ((VectorNS<SearchDuration>)all).add(this);
        }

        public virtual int getValue() {
            return value;
        }

        /// <summary>
        /// Linear scan that returns the first option whose value matches. An unknown value falls
        /// through to DURATION_NO, so fromValue(3) returns DURATION_NO and never null.
        /// </summary>
        public static SearchDuration fromValue(int durationValue) {
            foreach (SearchDuration duration in all) {
                if (duration.getValue() == durationValue) {
                    return duration;
                }
            }
            return DURATION_NO;
        }

        public override string ToString() {
            return name;
        }
    }
}
