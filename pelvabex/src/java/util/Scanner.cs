using System.Text.RegularExpressions;
using java.lang;

namespace java.util {
	/// <summary>
	/// Splits a text into tokens at the matches of a delimiter expression (blanks unless set);
	/// one delimiter before a token is skipped, so two delimiters in a row give an empty token.
	/// </summary>
	public class Scanner : ObjectJava {
		private readonly string mInput;
		private int mPos;
		private Regex mDelimiter = new Regex(@"\s+");

		public Scanner(string input) {
			mInput = input;
		}

		public virtual Scanner useDelimiter(string pattern) {
			mDelimiter = new Regex(pattern);
			return this;
		}

		private int tokenStart() {
			Match m = mDelimiter.Match(mInput, mPos);
			if (m.Success && m.Index == mPos && m.Length > 0) return mPos + m.Length;
			return mPos;
		}

		public virtual bool hasNext() {
			return tokenStart() < mInput.Length;
		}

		public virtual string next() {
			int start = tokenStart();
			if (start >= mInput.Length) throw new NoSuchElementException();
			Match m = mDelimiter.Match(mInput, start);
			while (m.Success && m.Length == 0) m = m.NextMatch();
			int end = m.Success ? m.Index : mInput.Length;
			mPos = end;
			return mInput.Substring(start, end - start);
		}
	}
}
