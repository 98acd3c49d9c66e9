namespace java.lang {
	/// <summary>
	/// The static side of Java's Character.
	/// </summary>
	public class CharacterJava {
		/// <summary>
		/// Java's whitespace: space, tab, line breaks and the other separators, but not the
		/// non-breaking space.
		/// </summary>
		public static bool isWhitespace(char c) {
			return char.IsWhiteSpace(c) && c != '\u00A0' && c != '\u2007' && c != '\u202F';
		}

		public static bool isDigit(char c) {
			return char.IsDigit(c);
		}

		public static bool isLetter(char c) {
			return char.IsLetter(c);
		}

		public static bool isLetterOrDigit(char c) {
			return char.IsLetterOrDigit(c);
		}

		public static char toUpperCase(char c) {
			return char.ToUpperInvariant(c);
		}

		public static char toLowerCase(char c) {
			return char.ToLowerInvariant(c);
		}

		public static int digit(char c, int radix) {
			return Long.digitOf(c, radix);
		}
	}
}
