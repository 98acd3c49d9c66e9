using System.Text.RegularExpressions;
using java.lang;

namespace java.util.regex {
	/// <summary>
	/// A compiled regular expression (Java's syntax is taken as .NET's, which agrees on the
	/// common constructs).
	/// </summary>
	public class Pattern : ObjectJava {
		internal readonly Regex mRegex;
		private readonly string mPattern;

		private Pattern(string regex) {
			mPattern = regex;
			mRegex = new Regex(regex);
		}

		public static Pattern compile(string regex) {
			return new Pattern(regex);
		}

		public virtual Matcher matcher(string input) {
			return new Matcher(this, input);
		}

		public virtual string pattern() {
			return mPattern;
		}

		public override string ToString() {
			return mPattern;
		}
	}
}
