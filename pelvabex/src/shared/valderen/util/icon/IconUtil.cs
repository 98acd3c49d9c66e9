/*
 * Parses '#'-prefixed hex color strings, giving 0 for anything else, and forces a color's alpha to
 * fully opaque.
 */
using System;

using java.lang;

namespace shared.valderen.util.icon {
public class IconUtil : ObjectJava {
  internal IconUtil() {
  }
  public static int getHex(String name) {
    if (!name.startsWith("#")) {
      return 0;
    }
    try {
      return IntegerJava.parseInt(name.substring(1), 16);
    } catch (NumberFormatException) {
      return 0;
    }
  }
  public static int fullAlpha(int color) {
    // Keeps the low 24 RGB bits and sets alpha to 0xFF, so 0x00123456 becomes 0xFF123456.
    return 16777215 & color | -16777216;
  }
}
}
