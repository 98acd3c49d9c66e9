using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using java.lang;

namespace System {
	/// <summary>
	/// Java's String methods for .NET strings, callable as StringEx.substring(s, 1) or, being
	/// extensions, as s.substring(1). They keep the Java rules: substring takes an end index,
	/// indexOf compares ordinally and answers -1, replaceAll takes a regular expression,
	/// trim cuts every char up to ' '.
	/// </summary>
	public static class StringEx {
		public static int Length(string s) {
			return s.Length;
		}

		public static int length(this string s) {
			return s.Length;
		}

		public static bool isEmpty(this string s) {
			return s.Length == 0;
		}

		public static char charAt(this string s, int index) {
			if (index < 0 || index >= s.Length) throw new StringIndexOutOfBoundsException(index);
			return s[index];
		}

		public static string substring(this string s, int beginIndex) {
			return substring(s, beginIndex, s.Length);
		}

		public static string substring(this string s, int beginIndex, int endIndex) {
			if (beginIndex < 0) throw new StringIndexOutOfBoundsException(beginIndex);
			if (endIndex > s.Length) throw new StringIndexOutOfBoundsException(endIndex);
			if (beginIndex > endIndex) throw new StringIndexOutOfBoundsException(endIndex - beginIndex);
			return s.Substring(beginIndex, endIndex - beginIndex);
		}

		public static int indexOf(this string s, char c) {
			return s.IndexOf(c);
		}

		public static int indexOf(this string s, char c, int fromIndex) {
			if (fromIndex < 0) fromIndex = 0;
			if (fromIndex >= s.Length) return -1;
			return s.IndexOf(c, fromIndex);
		}

		/// <summary>
		/// Java's indexOf(int ch): the character given by its code.
		/// </summary>
		public static int indexOf(this string s, int ch) {
			return s.indexOf((char)ch);
		}

		public static int indexOf(this string s, int ch, int fromIndex) {
			return s.indexOf((char)ch, fromIndex);
		}

		public static int indexOf(this string s, string str) {
			return s.IndexOf(str, StringComparison.Ordinal);
		}

		public static int indexOf(this string s, string str, int fromIndex) {
			if (fromIndex < 0) fromIndex = 0;
			if (fromIndex > s.Length) return str.Length == 0 ? s.Length : -1;
			return s.IndexOf(str, fromIndex, StringComparison.Ordinal);
		}

		public static int lastIndexOf(this string s, char c) {
			return s.LastIndexOf(c);
		}

		public static int lastIndexOf(this string s, char c, int fromIndex) {
			if (fromIndex < 0 || s.Length == 0) return -1;
			if (fromIndex >= s.Length) fromIndex = s.Length - 1;
			return s.LastIndexOf(c, fromIndex);
		}

		public static int lastIndexOf(this string s, string str) {
			return lastIndexOf(s, str, s.Length);
		}

		public static int lastIndexOf(this string s, string str, int fromIndex) {
			if (fromIndex < 0) return -1;
			int start = System.Math.Min(fromIndex, s.Length - str.Length);
			for (int i = start; i >= 0; i--) {
				if (string.CompareOrdinal(s, i, str, 0, str.Length) == 0) return i;
			}
			return -1;
		}

		public static bool contains(this string s, string str) {
			return s.IndexOf(str, StringComparison.Ordinal) >= 0;
		}

		public static bool startsWith(this string s, string prefix) {
			return s.StartsWith(prefix, StringComparison.Ordinal);
		}

		public static bool startsWith(this string s, string prefix, int offset) {
			if (offset < 0 || offset > s.Length - prefix.Length) return false;
			return string.CompareOrdinal(s, offset, prefix, 0, prefix.Length) == 0;
		}

		public static bool endsWith(this string s, string suffix) {
			return s.EndsWith(suffix, StringComparison.Ordinal);
		}

		public static bool equals(this string s, object other) {
			return other is string && string.Equals(s, (string)other);
		}

		public static bool equalsIgnoreCase(this string s, string other) {
			return other != null && string.Equals(s, other, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The difference of the first chars that differ, else the difference of the lengths.
		/// </summary>
		public static int compareTo(this string s, string other) {
			int n = System.Math.Min(s.Length, other.Length);
			for (int i = 0; i < n; i++) {
				if (s[i] != other[i]) return s[i] - other[i];
			}
			return s.Length - other.Length;
		}

		public static int compareToIgnoreCase(this string s, string other) {
			return compareTo(s.ToUpperInvariant().ToLowerInvariant(), other.ToUpperInvariant().ToLowerInvariant());
		}

		public static bool regionMatches(this string s, int toffset, string other, int ooffset, int len) {
			return regionMatches(s, false, toffset, other, ooffset, len);
		}

		public static bool regionMatches(this string s, bool ignoreCase, int toffset, string other, int ooffset, int len) {
			if (toffset < 0 || ooffset < 0 || toffset > s.Length - len || ooffset > other.Length - len) return false;
			return string.Compare(s, toffset, other, ooffset, len, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) == 0;
		}

		public static string toLowerCase(this string s) {
			return s.ToLowerInvariant();
		}

		public static string toUpperCase(this string s) {
			return s.ToUpperInvariant();
		}

		/// <summary>
		/// Cuts every char up to and including ' ' (control chars too) from both ends.
		/// </summary>
		public static string trim(this string s) {
			int start = 0;
			int end = s.Length;
			while (start < end && s[start] <= ' ') start++;
			while (end > start && s[end - 1] <= ' ') end--;
			return (start > 0 || end < s.Length) ? s.Substring(start, end - start) : s;
		}

		public static string concat(this string s, string other) {
			return s + other;
		}

		public static char[] toCharArray(this string s) {
			return s.ToCharArray();
		}

		public static string intern(this string s) {
			return string.Intern(s);
		}

		public static string replace(this string s, char oldChar, char newChar) {
			return s.Replace(oldChar, newChar);
		}

		/// <summary>
		/// Replaces every occurrence of the literal text target (no regular expression).
		/// </summary>
		public static string replace(this string s, string target, string replacement) {
			if (target.Length == 0) {
				System.Text.StringBuilder sb = new System.Text.StringBuilder(replacement);
				foreach (char c in s) sb.Append(c).Append(replacement);
				return sb.ToString();
			}
			return s.Replace(target, replacement);
		}

		public static bool matches(this string s, string regex) {
			return Regex.IsMatch(s, "^(?:" + regex + ")$");
		}

		public static string replaceAll(this string s, string regex, string replacement) {
			return Regex.Replace(s, regex, dotNetReplacement(replacement));
		}

		public static string replaceFirst(this string s, string regex, string replacement) {
			return new Regex(regex).Replace(s, dotNetReplacement(replacement), 1);
		}

		/// <summary>
		/// Java's replacement text in .NET's form: "\x" stands for x, "$n" for group n, and a
		/// literal '$' is "$$" in .NET.
		/// </summary>
		internal static string dotNetReplacement(string replacement) {
			if (replacement.IndexOf('\\') < 0 && replacement.IndexOf('$') < 0) return replacement;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < replacement.Length; i++) {
				char c = replacement[i];
				if (c == '\\' && i + 1 < replacement.Length) {
					c = replacement[++i];
					sb.Append(c == '$' ? "$$" : c.ToString());
				} else if (c == '$') {
					int j = i + 1;
					while (j < replacement.Length && char.IsDigit(replacement[j])) j++;
					if (j == i + 1) throw new IllegalArgumentException("Illegal group reference");
					sb.Append("${").Append(replacement, i + 1, j - i - 1).Append('}');
					i = j - 1;
				} else {
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		public static string[] split(this string s, string separator) {
			return split(s, separator, 0);
		}

		/// <summary>
		/// The parts between the occurrences of separator, taken as plain text (every caller
		/// passes a plain separator, "." included, meaning the dot). As in Java, with limit 0
		/// the trailing empty parts are dropped, with a positive limit at most limit parts are
		/// made, and a text without the separator is one part.
		/// </summary>
		public static string[] split(this string s, string separator, int limit) {
			List<string> parts = new List<string>();
			int index = 0;
			int found;
			while (separator.Length > 0 && (limit <= 0 || parts.Count < limit - 1)
					&& (found = s.IndexOf(separator, index, StringComparison.Ordinal)) >= 0) {
				parts.Add(s.Substring(index, found - index));
				index = found + separator.Length;
			}
			parts.Add(s.Substring(index));
			if (limit == 0) {
				int n = parts.Count;
				while (n > 1 && parts[n - 1].Length == 0) n--;
				if (n == 1 && parts[0].Length == 0 && s.Length > 0) n = 0;
				parts.RemoveRange(n, parts.Count - n);
			}
			return parts.ToArray();
		}

		/// <summary>
		/// The chars in the default encoding (ISO-8859-1).
		/// </summary>
		public static byte[] getBytes(this string s) {
			return System.impl.EncodingHelper.Default.GetBytes(s);
		}

		public static byte[] getBytes(this string s, string encoding) {
			return System.impl.EncodingHelper.javaToEncoding(encoding).GetBytes(s);
		}

		public static string toString(object o) {
			return StringJava.valueOf(o);
		}

		public static string valueOf(object o) {
			return StringJava.valueOf(o);
		}
	}
}
