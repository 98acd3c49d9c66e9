/*
 * Decodes 32-bit tree pointers: bit 31 is the first level, bits 26 to 30 the second and bits 21 to
 * 25 the third. A pointer names an index file or, when third-level bits are set, a leaf file
 * inside a second-level folder. The class also steps leaf pointers forward and backward and
 * formats pointers as grouped binary text.
 */
namespace pelvabex.db.bptree {
    using java.lang;
    using shared.valderen.lang;
    using shared.valderen.util;
    using pelvabex.apps.common;

    public class Protocol:ObjectJava {
        public const int FIRST_LEVEL_BITS = 1;

        public const int SECOND_LEVEL_BITS = 5;

        public const int THIRD_LEVEL_BITS = 5;

        public const int FIRST_LEVELSHIFT = 31;

        public const int SECOND_LEVELSHIFT = 26;

        public const int THIRD_LEVELSHIFT = 21;

        public const int FIRST_LEVEL_POINTER_MASK = unchecked((int)0x80000000);

        public const int SECOND_LEVEL_POINTER_MASK = unchecked((int)0x7c000000);

        public const int THIRD_LEVEL_POINTER_MASK = unchecked((int)0x03e00000);

                                              
        public const int MAXENTRIES_LEAF = 20;

        public const int MAXENTRIES_NODE = 31;

        /// <summary>
        /// Any nonzero third-level value marks a leaf, whatever the other bits hold.
        /// </summary>
        public static bool isLeafNodePointer(int pointer) {
            if ((pointer & THIRD_LEVEL_POINTER_MASK) != 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Leaf pointer 0x04200000 has second level 1 and third level 1 and maps to "/1/1.bin". An
        /// index pointer is shifted right by 26, so 0x08000000 maps to "/2.bin" and pointer 0 to
        /// "/0.bin".
        /// </summary>
        public static string getFilePath(int pointer) {
            string retVal = null;
            if (isLeafNodePointer(pointer)) {
                int secondLevel = (pointer & SECOND_LEVEL_POINTER_MASK) >> SECOND_LEVELSHIFT;
                int thirdLevel = (pointer & THIRD_LEVEL_POINTER_MASK) >> THIRD_LEVELSHIFT;
                retVal = "/" + IntegerJava.toHexString(secondLevel) + "/" + IntegerJava.toHexString(thirdLevel) + ".bin";
            } else {
                int leafLevel = pointer >> SECOND_LEVELSHIFT;
                retVal = "/" + IntegerJava.toHexString(leafLevel) + ".bin";
            }
            return retVal;
        }

        public static void log(object msg) {
        }

        /// <summary>
        /// Pads to 32 digits and groups them by byte; the spaces are inserted from the right so
        /// earlier insertions do not shift later positions. 1 gives "0b00000000 00000000 00000000
        /// 00000001".
        /// </summary>
        public static string getBinaryString(int num) {
            string bs = IntegerJava.toBinaryString(num);
            int diff = 32 - bs.Length;
            StringBuffer buffer = new StringBuffer(bs);
            for (int i = 0; i < diff; i++) {
                buffer.insert(0, '0');
            }
            buffer.insert(24, ' ');
            buffer.insert(16, ' ');
            buffer.insert(8, ' ');
            buffer.insert(0, "0b");
            return buffer.ToString();
        }

        /// <summary>
        /// Advances the third level, wrapping from 31 back to 1 with a carry into the second level,
        /// and returns -1 once the second level passes 31. Second 3, third 31 becomes second 4,
        /// third 1. Bit 31 and the low 21 bits are not kept.
        /// </summary>
        public static int getNextPointer(int pointer) {
            int newPointer = -1;
            int secondLevel = (pointer & SECOND_LEVEL_POINTER_MASK) >> SECOND_LEVELSHIFT;
            int thirdLevel = (pointer & THIRD_LEVEL_POINTER_MASK) >> THIRD_LEVELSHIFT;
            thirdLevel++;
            if (thirdLevel > MAXENTRIES_NODE) {
                thirdLevel = 1;
                secondLevel++;
            }
            newPointer = (secondLevel << SECOND_LEVELSHIFT) | (thirdLevel << THIRD_LEVELSHIFT);
            if (secondLevel > MAXENTRIES_NODE) {
                newPointer = -1;
            }
            return newPointer;
        }

        /// <summary>
        /// Reverse step: third level 1 wraps to 31 with a borrow, and a second level below 1 gives
        /// -1, so second 1, third 1 has no predecessor.
        /// </summary>
        public static int getPreviousPointer(int pointer) {
            int newPointer = -1;
            int secondLevel = (pointer & SECOND_LEVEL_POINTER_MASK) >> SECOND_LEVELSHIFT;
            int thirdLevel = (pointer & THIRD_LEVEL_POINTER_MASK) >> THIRD_LEVELSHIFT;
            thirdLevel--;
            if (thirdLevel < 1) {
                thirdLevel = MAXENTRIES_NODE;
                secondLevel--;
            }
            newPointer = (secondLevel << SECOND_LEVELSHIFT) | (thirdLevel << THIRD_LEVELSHIFT);
            if (secondLevel < 1) {
                newPointer = -1;
            }
            return newPointer;
        }
    }
}
