using System.Text.RegularExpressions;
using java.lang;

namespace java.util.regex {
	/// <summary>
	/// Walks the matches of a Pattern in a text: find() moves to the next one, group/start/end
	/// tell about it.
	/// </summary>
	public class Matcher : ObjectJava {
		private readonly Pattern mPattern;
		private readonly string mInput;
		private Match mMatch;

		internal Matcher(Pattern pattern, string input) {
			mPattern = pattern;
			mInput = input;
		}

		/// <summary>
		/// Moves to the next match; false when there is none (any more).
		/// </summary>
		public virtual bool find() {
			mMatch = mMatch == null ? mPattern.mRegex.Match(mInput) : mMatch.NextMatch();
			return mMatch.Success;
		}

		/// <summary>
		/// Whether the whole text matches.
		/// </summary>
		public virtual bool matches() {
			Match m = mPattern.mRegex.Match(mInput);
			while (m.Success && !(m.Index == 0 && m.Length == mInput.Length)) m = m.NextMatch();
			mMatch = m;
			return m.Success;
		}

		private Match current() {
			if (mMatch == null || !mMatch.Success) throw new IllegalStateException("No match found");
			return mMatch;
		}

		public virtual string group() {
			return current().Value;
		}

		/// <summary>
		/// The text of group n of the current match, or null if that group took no part.
		/// </summary>
		public virtual string group(int n) {
			Group g = current().Groups[n];
			return g.Success ? g.Value : null;
		}

		public virtual int groupCount() {
			return mPattern.mRegex.GetGroupNumbers().Length - 1;
		}

		public virtual int start() {
			return current().Index;
		}

		public virtual int end() {
			Match m = current();
			return m.Index + m.Length;
		}
	}
}
