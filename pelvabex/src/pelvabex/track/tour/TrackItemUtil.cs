/*
 * Formats a TrackItem's duration, length and altitude into one display line, and converts metres
 * to a metre or kilometre text.
 */
using System;
using java.lang;
using shared.valderen.track.tour;
using shared.valderen.lang;

namespace pelvabex.track.tour {
    public class TrackItemUtil : ObjectJava {
        public static String toDisplayableString(TrackItem trackItem) {
            if (trackItem == null) {
                return "No Tour";
            }
            // mDuration is split by 60 into a quotient and a remainder that are joined with a dot;
            // a null item gives the fixed text "No Tour".
            return string.Concat(new object[] { StringTable.mTrackStatistic_DurationHours, trackItem.mDuration / 60, ".", trackItem.mDuration % 60, " ", StringTable.mTrackStatistic_Length, convertm2km(trackItem.mLength), " ", StringTable.mTrackStatistic_HeightM, trackItem.mAlt });
        }

        /// <summary>
        /// Only values above 1000 switch to km, rounded to two decimals: 1234.5 gives round(123.45)
        /// = 123, then 1.23, so "1.23km". Exactly 1000 gives "1000m", and smaller values are
        /// truncated, so 999.9 gives "999m".
        /// </summary>
        public static String convertm2km(float distance) {
            if (distance > 1000f) {
                return string.Concat(MathJava.round(distance * 100f / 1000f) / 100d, "km");
            }
            return string.Concat((int)distance, "m");
        }
    }
}
