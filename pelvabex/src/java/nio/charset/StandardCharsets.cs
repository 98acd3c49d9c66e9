/*
 * Holds the names of six standard character encodings as string constants, so callers pass
 * encoding names rather than encoding objects.
 */
using System;

namespace java.nio.charset {
public class StandardCharsets {
  public static readonly String US_ASCII = "US-ASCII";
  public static readonly String ISO_8859_1 = "ISO-8859-1";
  public static readonly String UTF_8 = "UTF-8";
  public static readonly String UTF_16BE = "UTF-16BE";
  public static readonly String UTF_16LE = "UTF-16LE";
  public static readonly String UTF_16 = "UTF-16";
  public StandardCharsets() {
  }
}
}
