/*
 * Converts enums to and from strings and indexes; enumType is ignored except in the two parse
 * methods.
 */
using System;

namespace valderen.reflect{
    public class EnumHelper {

        public static String ToString(java.lang.Class enumType, Object value) {
            return value.ToString();
        }
        public static Object parseFromString(java.lang.Class enumType, String str) {
            return Enum.Parse(enumType.NativeType, str);
        }

        public static int toInt(java.lang.Class enumType, Object value) {
            return (int)value;
        }

        /// <summary>
        /// Enum.GetValues returns values sorted by magnitude, and an out-of-range index throws.
        /// </summary>
        public static Object parseFromIndex(java.lang.Class enumType, int idx) {
            return Enum.GetValues(enumType.NativeType).GetValue(idx);
        }
    }
}
