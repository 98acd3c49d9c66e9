/*
 * Tour categories modelled as bit flags, so that a set of categories can be stored in one int.
 * Each constant records its position in the shared list and its power-of-two value. The conversion
 * methods translate between that int and lists of types, single types, array positions, or
 * comma-separated names. getByName and parseMulti read names, and decodeMulti writes them in the
 * same comma-joined form.
 */
using System;
namespace shared.valderen.track.tour.searchtypes {
    using shared.valderen.util;

    using shared.valderen.langjava;

    using java.lang;

    public class TourType : ObjectJava {

        /// <summary>
        /// Must stay the first static field, since every constructor below reads its size and then
        /// appends to it.
        /// </summary>
        public static VectorNS<TourType> all = new VectorNS<TourType>();

        /// <summary>
        /// Values are distinct powers of two, 1 through 1024, so each type owns exactly one bit of
        /// the combined mask.
        /// </summary>
        public static TourType TYPE_WANDERN = new TourType(1, StringTable.mSportsWandern, "wandern.svg", false);

        public static TourType TYPE_BIKEN = new TourType(2, StringTable.mSportsMountainbiken, "mtb.svg", false);

        public static TourType TYPE_RADFAHREN = new TourType(4, StringTable.mSportsRadfahren, "rad.svg", false);

        public static TourType TYPE_SKITOUREN = new TourType(8, StringTable.mSportsSkitouren, "ski.svg", false);

        public static TourType TYPE_NORDIC_WALKING = new TourType(16, StringTable.mSportsNordicWalking, "walking.svg", true);

        public static TourType TYPE_REITEN = new TourType(32, StringTable.mSportsReiten, "reiten.svg", true);

        public static TourType TYPE_RODELN = new TourType(64, StringTable.mSportsRodeln, "rodeln.svg", true);

        public static TourType TYPE_SCHNEEESCHUH = new TourType(128, StringTable.mSportsSchneeschuh, "sschuh.svg", true);

        public static TourType TYPE_SNOWBOARD = new TourType(256, StringTable.mSportsSnowboard, "board.svg", true);

        public static TourType TYPE_KLETTERN = new TourType(512, StringTable.mSportsKlettern, "walking.svg", true);

        public static TourType TYPE_KLETTERSTEIG = new TourType(1024, StringTable.mSportsKlettersteig, "klettersteig.svg", true);

        public int index;

        public int value;

        public string name;

        public string icon;

        public bool ext;

        internal TourType(int val, string name, string icon, bool ext) {
            // Reading the size before the add gives consecutive indexes starting at 0, in
            // declaration order, which fromIndex relies on.
            index = all.size();
            value = val;
            this.name = name;
            this.icon = icon;
            this.ext = ext;
            all.add(this);
        }

        public virtual int getValue() {
            return value;
        }

        /// <summary>
        /// Looks up by list position rather than by flag value. The range check returns null for a
        /// negative or too large index instead of throwing.
        /// </summary>
        public static TourType fromIndex(int idx) {
            if (idx >= 0 && idx < all.size()) {
                return all.get(idx);
            }
            return null;
        }

        public virtual int getIndex() {
            return index;
        }

        /// <summary>
        /// ORs the flags together, so a type listed twice is counted once. An empty list gives 0.
        /// </summary>
        public static int toInt(VectorNS<TourType> types) {
            int result = 0;
            foreach (TourType type in types) {
                result |= type.getValue();
            }
            return result;
        }

        /// <summary>
        /// Collects every type whose bit is set, in declaration order. For example, 5 gives WANDERN
        /// and RADFAHREN, and 0 gives an empty list.
        /// </summary>
        public static VectorNS<TourType> fromInt(int value) {
            VectorNS<TourType> result = new VectorNS<TourType>();
            foreach (TourType type in all) {
                if ((type.getValue() & value) != 0) {
                    result.add(type);
                }
            }
            return result;
        }

        public virtual string getIcon() {
            return icon;
        }

        public override string ToString() {
            return name;
        }

        /// <summary>
        /// Splits the types by the ext flag. The first four declared types have it false and the
        /// remaining seven have it true.
        /// </summary>
        public static TourType[] getTypes(bool ext) {
            VectorNS<TourType> result = new VectorNS<TourType>();
            foreach (TourType type in all) {
                if (type.ext == ext) {
                    result.add(type);
                }
            }
            return result.toArray(new TourType[result.size()]);
        }

        /// <summary>
        /// Needs an exact match on a single flag, so a combined value such as 3 returns null.
        /// </summary>
        public static TourType fromTypeInt(int category) {
            foreach (TourType type in all) {
                if (type.getValue() == category) {
                    return type;
                }
            }
            return null;
        }

        public static int combine(TourType tourType1, TourType tourType2) {
            return tourType1.getValue() | tourType2.getValue();
        }

        public static int combine(TourType tourType1, TourType tourType2, TourType tourType3) {
            return tourType1.getValue() | tourType2.getValue() | tourType3.getValue();
        }

        /// <summary>
        /// The input is trimmed and lower-cased, then matched as a substring against each
        /// lower-cased name. It must match exactly one type: a second hit throws with both names,
        /// and no hit throws as well.
        /// </summary>
        public static TourType getByName(string namePartE) {
            string namePart = StringEx.toLowerCase(StringEx.trim(namePartE));
            TourType match = null;
            foreach (TourType type in all) {
                if (StringEx.contains(StringEx.toLowerCase(type.name), namePart)) {
                    if (match != null) {
                        throw new RuntimeException("Multiple matches for '" + namePart + "' (" + type + "," + match + ")");
                    }
                    match = type;
                }
            }
            if (match == null) {
                throw new RuntimeException("No match for '" + namePart + "'");
            }
            return match;
        }

        /// <summary>
        /// Each comma-separated part goes through getByName, so an unknown or ambiguous part
        /// throws. The values are added up, which gives the same result as OR when the names are
        /// distinct, because the bits do not overlap.
        /// </summary>
        public static int parseMulti(string str) {
            string[] parts = StringHelper.split(str, ',', 99);
            int sum = 0;
            foreach (string part in parts) {
                sum += getByName(part).getValue();
            }
            return sum;
        }

        public static string decodeMulti(int value) {
            StringBuilder builder = new StringBuilder();
            foreach (TourType type in all) {
                // 0 is treated as all types. Otherwise a type is listed only if all of its bits
                // are present in value, so 6 gives the names of BIKEN and RADFAHREN.
                if (value == 0 || (type.getValue() & value) == type.getValue()) {
                    if (builder.Length() > 0) {
                        builder.append(",");
                    }
                    // The type is appended through its ToString, which returns the name, so the
                    // output can be read back by parseMulti.
                    builder.append(type);
                }
            }
            return builder.ToString();
        }
    }
}
