/*
 * Maps encoding names to .NET encodings. ISO-8859-1 is the lazily created default.
 */
using System;
using System.Text;

namespace System.impl{
    class EncodingHelper {
        static Encoding UTF8NoBom = new UTF8Encoding(false);
        static Encoding defaultEncoding;

		public static Encoding Default {
			get {
				if (defaultEncoding == null)
                    defaultEncoding = Encoding.GetEncoding("iso-8859-1");
				return defaultEncoding;
			}
		}

		/// <summary>
		/// Matches only the listed spellings. UTF-8 comes back without a byte-order mark, so no
		/// preamble bytes are written, and any other name throws.
		/// </summary>
		public static Encoding javaToEncoding(String encoding_str) {
			if (StringEx.equals(encoding_str, "ISO8859_1") || StringEx.equals(encoding_str, "ISO-8859-1"))
				return Encoding.GetEncoding("iso-8859-1");

            if (StringEx.equalsIgnoreCase(encoding_str, "UTF8") || encoding_str == "UTF-8" || encoding_str == "utf-8" || encoding_str == "utf8")
                return UTF8NoBom;
			
			throw new Exception("Unkown encoding: \"" + encoding_str + "\"!");
			
		}
	}
}
