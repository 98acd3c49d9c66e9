using System;
using java.lang;
using java.util;

namespace shared.valderen.util
{
	/// <summary>
	/// Static helpers plus placeholder substitution. Subclasses supply getVariable, which
	/// replaceVariables and replaceUrls call for every name they find.
	/// </summary>
	public abstract class StringHelper : ObjectJava
	{
		/// <summary>
		/// Any negative max_parts means no limit in split. splitVec decrements it, so -1 becomes -2
		/// and stays negative.
		/// </summary>
		public const int NO_LIMIT = -1;

		/** The decimal separator of the current culture. Used in method formatDouble(double value, int digits)*/
		public static char DecimalSeparator = getDecimalSep();

		/**
		 * get the value of a variable
		 */
		public abstract string getVariable(string name);

		/**
		 * Extract sub string from host that is between start and end.
		 * @param host The hosting string, the thing we're searching in
		 * @param start The start sequence
		 * @param end The end sequence
		 * @return The sub-string or null if we did not find it
		 */
		public static string between(string host, string start, string end)
		{
			// An empty start matches at position 0. The end is only searched after the start
			// sequence, e.g. between("x[a]y", "[", "]") gives "a".
			int index = start.Length == 0 ? 0 : host.indexOf(start);
			if (index < 0)
			{
				return null; //<- we don't support multi search here
			}
			int end_index = host.indexOf(end, index + start.Length);
			if (end_index < 0)
			{
				return null;
			}
			return host.substring(index + start.Length, end_index);
		}

		/**
		 * Pad a tour id with zeros to six characters.
		 */
		public static string padTourId(string id)
		{
			int len = id.Length;
			// A shorter id gets leading zeros and a longer one is returned unchanged, e.g. "42"
			// gives "000042".
			if (len < 6)
			{
				// string is too short
				return "000000".substring(0, 6 - len) + id;
			}
			return id;
		}

		/**
		 * Insert a string after a given index.
		 * @param host The hosting string
		 * @param valueToInsert The value to insert
		 * @param index Insert the valueToInsert after this index
		 * @return A new string with the valueToInsert inserted at the given index.
		 */
		public static string insertAfterIndex(string host, string valueToInsert, int index)
		{
			// Index -1 inserts at the front and index host.Length - 1 appends, e.g.
			// insertAfterIndex("abc", "-", 0) gives "a-bc".
			string host_part1 = host.substring(0, index + 1); //not very efficient, but robust
			string host_part2 = host.substring(index + 1);
			return host_part1 + valueToInsert + host_part2;
		}

		/// <summary>
		///  return the index of the first ending that str ends with, or -1
		/// </summary>
		/// <param name="str"></param>
		/// <param name="possibleEndings"></param>
		/// <returns></returns>
		public static int endsWithMulti(string str, string[] possibleEndings)
		{

			// Endings are tried in array order and the first match wins. A longer ending must come
			// before a shorter one it ends with, e.g. ".tar.gz" before ".gz".
			for (int i = 0; i < possibleEndings.Length; i++)
			{
				if (str.endsWith(possibleEndings[i]))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// return the last position in str of the first of the given tokens that occurs in str
		/// </summary>
		/// <param name="str"></param>
		/// <param name="tokens"></param>
		/// <returns></returns>
		public static int lastIndexOfMulti(string str, string[] tokens)
		{
			// Token order takes priority over position. The result is the last occurrence of the
			// first listed token that occurs, not the largest position over all tokens.
			for (int i = 0; i < tokens.Length; i++)
			{
				int pos = str.lastIndexOf(tokens[i]);
				if (pos >= 0)
				{
					return pos;
				}
			}
			return -1;
		}

		/**
		 * Try to find ONE of the given tokens.
		 */
		public static int indexOfMultiple(string str, string[] tokens, string[] retMatchedToken)
		{
			// Keeps the smallest position over all tokens. On a tie the earlier token wins because
			// of the strict comparison. retMatchedToken needs at least one slot and is left
			// untouched when -1 is returned.
			int minIdx = int.MaxValue;
			string retToken = null;
			foreach (string token in tokens)
			{
				int idx = str.indexOf(token);
				if (idx >= 0 && idx < minIdx)
				{
					minIdx = idx;
					retToken = token;
				}
			}
			if (retToken != null)
			{
				retMatchedToken[0] = retToken;
				return minIdx;
			}
			return -1;
		}

		public static string[] splitAfterIndex(string host, int[] index)
		{
			// Indices must be ascending, and each part ends with the character at its index, e.g.
			// "abcdef" with {1, 3} gives { "ab", "cd", "ef" }.
			string[] ret = new string[index.Length + 1];
			ret[0] = host.substring(0, index[0] + 1);
			for (int i = 0; i < index.Length - 1; i++)
			{
				if (index[i] >= 0)
				{
					int end_index = index[i + 1];
					if (end_index < 0)
					{
						end_index = host.Length - 1;
					}
					string part = host.substring(index[i] + 1, end_index + 1);
					ret[1 + i] = part;
				}
			}
			ret[ret.Length - 1] = host.substring(index[index.Length - 1] + 1);
			return ret;
		}

		/// <summary>
		///  removes the last char if it equals ch, or any last char if ch is 0.
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static string removeLastIf(string str, char ch)
		{
			if (str != null && StringEx.Length(str) > 0)
			{
				char last = StringEx.charAt(str, StringEx.Length(str) - 1);
				// A ch of 0 acts as a wildcard for the last character.
				if (ch == 0 || ch == last)
				{
					return str.substring(0, StringEx.Length(str) - 1);
				}
			}
			return str;
		}

		/**
		 * Split a string at the given characters, e.g a string like abc/jni/d.src
		 * with the characters '.' and '/' is split into { "abc", "jni", "d", "src" }
		 */
		public static string[] splitAfterChars(string host, char[] chars)
		{
			StringBuilder sb = new StringBuilder();
			for (int j = 0; j < chars.Length; j++)
			{
				sb.append(chars[j]);
			}
			// With returnDelims false, runs of separators give no empty tokens, e.g. "a//b" split
			// at '/' gives { "a", "b" }.
			StringTokenizer stringtokenizer = new StringTokenizer(host, sb.ToString(), false);
			VectorNS<string> v = new VectorNS<string>();
			while (stringtokenizer.hasMoreElements())
			{
				v.add(stringtokenizer.nextToken());
			}
			return v.toArray(new string[v.size()]);
		}

		/**
		 * Simple string joiner...
		 */
		public static string join(string[] parts, string joinStr)
		{
			StringBuilder builder = new StringBuilder();
			foreach (string part in parts)
			{
				// The separator is only added once the builder holds text, so leading empty parts
				// add none: join({ "", "a" }, ",") gives "a".
				if (builder.Length() > 0)
				{
					builder.append(joinStr);
				}
				builder.append(part);
			}
			return builder.ToString();
		}

		/**
		 * Insert a string after a given index.
		 * @param host The hosting string
		 * @param valueToInsert The value to insert
		 * @param index Insert the valueToInsert after this index
		 * @return A new string with the valueToInsert inserted at the given index.
		 */
		public static string insertAfterIndex(string host, string valueToInsert, int[] index)
		{
			// For example, "abcdef" with {1, 3} and "-" gives "ab-cd-ef".
			string[] parts = splitAfterIndex(host, index);
			return join(parts, valueToInsert);
		}

		public static string removeBrackets(string str) {
			// Trimming first lets brackets behind outer whitespace be found. Each side loses at
			// most one bracket, independently of the other, so "(a" gives "a". The trimmed string
			// must not be empty.
			str = str.trim();
			int end_pos = StringEx.Length(str);
			int start_pos = 0;
			if(StringEx.charAt(str, end_pos-1)==')') {
				end_pos--;
			}
			if(StringEx.charAt(str,0) == '(') {
				start_pos++;
			}
			return str.substring(start_pos, end_pos);
		}

		public static void splitVec(string str_to_split, int sep_char, int max_parts, Vector<object> vec)
		{
			int start_pos = 0;
			int end_pos = 0;
			// The loop collects max_parts - 1 pieces and the rest becomes the last element, e.g.
			// "a,b,c,d" with 3 gives { "a", "b", "c,d" }. Pieces are appended to vec, and its
			// existing elements are kept.
			--max_parts;
			do {
				end_pos = str_to_split.indexOf(sep_char, start_pos);
				if(end_pos < 0)
					break;
				vec.addElement(str_to_split.substring(start_pos, end_pos));
				start_pos = end_pos + 1;
			} while(max_parts < 0 || vec.size() < max_parts);

			vec.addElement(str_to_split.substring(start_pos));
		}

		/// <summary>
		/// All the pieces between the separators.
		/// </summary>
		public static string[] split(string str_to_split, int sep_char)
		{
			return split(str_to_split, sep_char, -1);
		}

		public static string[] split(string str_to_split, int sep_char, int max_parts)
		{
			// split2 gives the same two-part result without the vector.
			if (max_parts == 2)
			{
				return split2(str_to_split, sep_char);
			}
			Vector<object> vec = new Vector<object>();
			splitVec(str_to_split, sep_char, max_parts, vec);
			string[] parts = new string[vec.size()];
			for (int i = 0; i < parts.Length; i++)
			{
				parts[i] = (string)vec.elementAt(i);
			}
			return parts;
		}

		/**
		 * Splits a string on a defined token-char. The found parts are stored in the given string array, so the given
		 * string array defines what we search for, e.g. to split a date d.m.y we only need an array of size 3.
		 * @param str_to_split The string that should be split
		 * @param sep_char the token character to split at
		 * @param parts Receives the found parts; its length limits the number of parts
		 * @return The index of the part that holds the rest of the string, or the array length if all parts were filled
		 */
		public static int split(string str_to_split, int sep_char, string[] parts)
		{
			int start_pos = 0;
			int end_pos = 0;
			int i = 0;
			for (; i < parts.Length; i++)
			{
				end_pos = str_to_split.indexOf(sep_char, start_pos);
				if (end_pos < 0)
				{
					break;
				}
				parts[i] = str_to_split.substring(start_pos, end_pos);

				start_pos = end_pos + 1;
			}
			// insert the rest
			if (i < parts.Length)
			{
				parts[i] = str_to_split.substring(start_pos);
				return i;
			}
			return parts.Length;
		}

		/**
		 * More efficient than split if it is sure that there are only two tokens.
		 */
		public static string[] split2(string str_to_split, int sep_char)
		{
			string[] ret;
			// Splits at the first separator only. Without a separator the result has one element.
			int token_pos = str_to_split.indexOf(sep_char);
			if (token_pos >= 0)
			{
				ret = new string[2];
				ret[0] = str_to_split.substring(0, token_pos);
				ret[1] = str_to_split.substring(token_pos + 1);
			}
			else
			{
				ret = new string[1];
				ret[0] = str_to_split;
			}
			return ret;
		}

		/**
		 * Padds the given string on the left or right with the contents of the second
		 * string. The second string will not show up in the result string of course.
		 * For instance, you could pad a string of len 2 on the left with "ab" to
		 * make it to a string of length 6: "ababxy"<br><br>
		 * If the string is already longer than the length param, then you get the
		 * original string
		 */
		public static string padEx(string str, int len, bool left, string pad_str)
		{
			int padds_left = len - StringEx.Length(str);
			if (padds_left > 0)
			{
				// pad_str must hold at least len minus the string length characters, and its
				// leading characters are used.
				string real_pad = pad_str.substring(0, padds_left);
				if (left)
				{
					return real_pad + str;
				}
				else
				{
					return str + real_pad;
				}
			}
			return str;
		}

		public static string formatInt(int number, int len)
		{
			// Pads to at most twelve characters, e.g. formatInt(42, 5) gives "00042".
			return padEx(new Integer(number).ToString(), len, true, "000000000000");
		}

		public static string formatTimeSpanMinutes(double durationS)
		{
			// Seconds are rounded to whole minutes, and minutes below ten get a leading zero, e.g.
			// 3725 s is 62 min and gives "1h02m".
			long time = (long)((durationS / 60.0) + 0.5);
			if (time < 60)
			{
				if (time < 10)
				{
					return "0h0" + time + "m";
				}
				else
				{
					return "0h" + time + "m";
				}
			}
			long hours = time / 60;
			time %= 60;
			if (time < 10)
			{
				return hours + "h0" + time + "m";
			}
			else
			{
				return hours + "h" + time + "m";
			}
		}

		/**
		 * Replace the placeholder '@' in the first string with the second value.
		 * @param str String that should be processed for a variable.
		 * @param variable The variable that should be placed
		 * @return The string with the replaced value.
		 */
		public static string replaceVariable(string str, string variable)
		{
			return replaceVariables(str, new string[] { variable });
		}

		/**
		 * Replace variables. The first variable replaces the first '@' in the str, the second replaces the second '@' and so on.
		 */
		public static string replaceVariables(string str, params string[] variables)
		{
			StringBuffer str_buf = new StringBuffer();
			// Splitting into variables.Length + 1 parts keeps any surplus '@' inside the last
			// part, e.g. "a@b@c" with { "X" } gives "aXb@c".
			string[] splitted = split(str, '@', variables.Length + 1);
			for (int i = 0; i < splitted.Length; i++)
			{
				str_buf.append(splitted[i]);
				if (variables.Length > i)
				{
					str_buf.append(variables[i]);
				}
			}
			return str_buf.ToString();
		}

		public virtual string replaceVariables(string str)
		{
			return replaceVariables(str, '{', '}');
		}

		/// <summary>
		/// For example, "Hi {name}!" becomes "Hi " + getVariable("name") + "!". Names are not
		/// nested, so "{a{b}" asks for "a{b".
		/// </summary>
		public virtual string replaceVariables(string str, char start_char, char end_char)
		{
			if (str == null)
			{
				return null;
			}
			StringBuffer new_str = new StringBuffer();
			int last_pos = 0;
			int start_pos = 0;
			int end_pos = 0;
			while (true)
			{
				start_pos = str.indexOf(start_char, last_pos);
				if (start_pos < 0)
				{
					break;
				}
				end_pos = str.indexOf(end_char, start_pos + 1);
				// An unmatched start character ends the loop, and the rest is copied verbatim.
				if (end_pos < 0)
				{
					break;
				}
				new_str.append(str.substring(last_pos, start_pos));
				string variable = str.substring(start_pos + 1, end_pos);
				new_str.append(getVariable(variable));
				last_pos = end_pos + 1;
			}
			new_str.append(str.substring(last_pos));
			return new_str.ToString();
		}

		public static bool isValidUrlChar(char ch)
		{
			if ('a' <= ch && ch <= 'z')
			{
				return true;
			}
			if ('A' <= ch && ch <= 'Z')
			{
				return true;
			}
			if ('0' <= ch && ch <= '9')
			{
				return true;
			}
			// A URL ends at the first character outside these letters, digits and punctuation
			// marks.
			if (ch == '/' || ch == '_' || ch == '.' || ch == '?' || ch == '&' || ch == '#' || ch == ':')
			{
				return true;
			}
			return false;
		}

		public static int findUrlEndPos(string str, int offset)
		{
			int len = StringEx.Length(str);
			int i = offset;
			for (; i < len; i++)
			{
				char ch = StringEx.charAt(str, i);
				if (!isValidUrlChar(ch))
				{
					break;
				}
			}
			// Returns the string length when every character from offset on is valid, so the
			// result is never negative.
			return i;
		}

		public virtual string replaceUrls(string str)
		{
			StringBuffer new_str = new StringBuffer();
			int last_pos = 0;
			int start_pos = 0;
			int end_pos = 0;
			while (true)
			{
				start_pos = str.indexOf("http://", last_pos);
				if (start_pos < 0)
				{
					break;
				}
				end_pos = findUrlEndPos(str, start_pos);
				if (end_pos < 0)
				{
					break;
				}
				new_str.append(str.substring(last_pos, start_pos));
				string variable = str.substring(start_pos, end_pos);
				new_str.append(getVariable(variable));
				last_pos = end_pos;
			}
			new_str.append(str.substring(last_pos));
			return new_str.ToString();
		}

		public static int hex2int(string hexString)
		{
			int res = 0;
			int idx_mult = 1;
			// Digits are read from the right with a multiplier that grows by 16 each step, e.g.
			// "1F" gives 15 + 1 * 16 = 31. Eight digits fill the int, and any non-hex character
			// throws.
			for (int i = StringEx.Length(hexString) - 1; i >= 0; i--)
			{
				int nibble = hex2nibble(StringEx.charAt(hexString, i));
				if (nibble < 0)
				{
					throw new RuntimeException("Invalid Character at position \"" + i + "\" in value \""
							+ hexString + "\"!");
				}
				res += nibble * idx_mult;
				idx_mult <<= 4; //multiply with 16
			}
			return res;
		}

		public static char nibble2hex(int nibble)
		{
			if (0 <= nibble && nibble <= 9)
			{
				return (char)('0' + nibble);
			}
			if (10 <= nibble && nibble <= 15)
			{
				return (char)('A' + (nibble - 10));
			}
			// Values outside 0..15 give '?'. Letters are always upper case.
			return '?';
		}

		public static int hex2nibble(char ch)
		{
			if (ch >= 'A' && ch <= 'F')
			{
				return (ch - 'A' + 10);
			}
			if (ch >= 'a' && ch <= 'f')
			{
				return (ch - 'a' + 10);
			}
			if (ch >= '0' && ch <= '9')
			{
				return (ch - '0');
			}
			return -1;
		}

		public static byte[] hex2bytes(string hex_str)
		{
			if (hex_str == null)
			{
				return new byte[0];
			}
			int len = StringEx.Length(hex_str);
			// An odd trailing character is ignored, e.g. "0A1" gives the single byte 0x0A.
			byte[] res = new byte[len / 2];
			for (int i = 0; i < len / 2; i++)
			{
				int nibble0 = hex2nibble(StringEx.charAt(hex_str, i * 2));
				int nibble1 = hex2nibble(StringEx.charAt(hex_str, i * 2 + 1));
				int ret_val = nibble0 * 16 + nibble1;
				res[i] = (byte)ret_val;
			}
			return res;
		}

		/**
		 * Convert an array into a hex string
		 */
		public static string bytes2hex(byte[] bytes)
		{
			if (bytes == null)
			{
				return null;
			}
			else
			{
				return bytes2hex(bytes, 0, bytes.Length);
			}
		}

		public static string byte2hex(byte b)
		{
			int nibble0 = (b & 0xF);
			// Casting the byte to int gives 0..255, so the shift leaves the high nibble, e.g. 0xAB
			// gives "AB".
			int nibble1 = ((SystemJava.BitShiftRight(b, 4)) & 0xF);
			return (nibble2hex(nibble1).ToString() + nibble2hex(nibble0).ToString());
		}

		/**
		 * Convert len bytes of an array, starting at off, into a hex string
		 */
		public static string bytes2hex(byte[] bytes, int off, int len)
		{
			if (bytes == null)
			{
				return null;
			}

			StringBuffer sb = new StringBuffer();
			// A range past the array end is clipped instead of throwing.
			if (off + len > bytes.Length)
			{
				len = bytes.Length - off;
			}
			for (int i = off; i < off + len; i++)
			{
				byte ch = bytes[i];
				int nibble0 = (ch & 0xF);
				int nibble1 = ((SystemJava.BitShiftRight(ch, 4)) & 0xF);
				sb.append(nibble2hex(nibble1));
				sb.append(nibble2hex(nibble0));
			}
			return sb.ToString();
		}

		public static int str2int(string val)
		{
			try
			{
				if (val == null)
				{
					return 0;
				}
				// Null and unparsable input both return 0, so 0 does not tell a failure from a
				// real zero.
				return java.lang.IntegerJava.parseInt(val);
			}
			catch (Exception)
			{
                //ignore
			}
			return 0;
		}

		public static string int2str(int val, int num_digits)
		{
			StringBuffer buf = new StringBuffer();
			string valstr = java.lang.StringJava.valueOf(val);
			// Unlike formatInt, the padding has no upper limit, e.g. int2str(7, 3) gives "007".
			int delta = num_digits - StringEx.Length(valstr);
			if (delta > 0)
			{
				for (int i = 0; i < delta; i++)
				{
					buf.append("0");
				}
			}
			buf.append(valstr);
			return buf.ToString();
		}

		public static byte[] combineArrays(byte[] a1, byte[] a2)
		{
			byte[] res = new byte[a1.Length + a2.Length];
			SystemJava.arraycopy(a1, 0, res, 0, a1.Length);
			SystemJava.arraycopy(a2, 0, res, a1.Length, a2.Length);
			return res;
		}

		/**Check if the arrays are equal from the given offset.*/
		public static bool Equals(byte[] a1, int offset1, byte[] a2, int offset2, int len)
		{
			if (a1 == null || a2 == null)
			{
				return false;
			}
			// A range beyond either array gives false instead of an exception.
			if (a1.Length < offset1 + len || a2.Length < offset2 + len)
			{
				return false;
			}
			for (int i = 0; i < len; i++)
			{
				if (a1[offset1 + i] != a2[offset2 + i])
				{
					return false;
				}
			}
			return true;
		}

		/**Null-safe Equals!*/
		public static bool Equals(string s1, string s2)
		{
			if (s1 == null && s2 == null)
			{
				return true;
			}
			if (s1 == null || s2 == null)
			{
				return false;
			}
			return s1.Equals(s2);
		}

		public static bool Equals(byte[] a1, byte[] a2, int len)
		{
			return Equals(a1, 0, a2, 0, len);
		}

		public static bool Equals(string[] arr1, string[] arr2)
		{
			// Unlike the string overload, two null arrays are not equal here. Elements of arr1
			// must not be null.
			if (arr1 == null || arr2 == null)
			{
				return false;
			}

			int len1 = arr1.Length;
			int len2 = arr2.Length;
			if (len1 != len2)
			{
				return false;
			}
			for (int i = 0; i < len1; i++)
			{
				if (!arr1[i].Equals(arr2[i]))
				{
					return false;
				}
			}
			return true;
		}

		public static bool isNullOrEmpty(string str)
		{
			if (str == null)
			{
				return true;
			}
			if (StringEx.Length(str) == 0)
			{
				return true;
			}
			return false;
		}

		/** Ensures that the string ends with a slash. */
		public static string ensureSlashAtTheEnd(string file)
		{
			if (StringEx.Length(file) < 1)
			{
				// An empty path becomes "/". Only '/' is checked, while removeSlashAtTheEnd also
				// strips a trailing backslash.
				return "/";
			}
			if (StringEx.charAt(file, StringEx.Length(file) - 1) != '/')
			{
				file += "/";
			}
			return file;
		}

		public static string removeSlashAtTheEnd(string file)
		{
			if (file == null || StringEx.Length(file) == 0)
			{
				return file;
			}
			if (file.endsWith("/") || file.endsWith("\\"))
			{
				return file.substring(0, StringEx.Length(file) - 1);
			}
			return file;
		}

		public static string combinePath(string path, string file)
		{
			// One leading slash of file is dropped so the two parts join with a single slash, e.g.
			// combinePath("a", "/b") gives "a/b".
			return ensureSlashAtTheEnd(path) + (file.startsWith("/") ? file.substring(1) : file);
		}

		public static string replaceCharWithString(string str, char ch, string new_value)
		{
			StringBuffer res = new StringBuffer();
			int i0 = 0;
			int i;
			while (true)
			{
				i = str.indexOf(ch, i0);
				if (i < 0)
				{
					break;
				}
				res.append(str.substring(i0, i));
				res.append(new_value);
				i0 = i + 1;
			}
			// Without an occurrence of ch, the input instance itself is returned.
			if (i0 == 0)
			{
				return str;
			}
			else
			{
				res.append(str.substring(i0));
				return res.ToString();
			}
		}

		public static string replaceSpecialCharacters(string str)
		{
			StringBuffer str_buffer = new StringBuffer();
			int len = StringEx.Length(str);
			for (int i = 0; i < len; i++)
			{
				char ch = StringEx.charAt(str, i);
				// Kept characters are copied as they are. Umlauts and sharp s become two letters
				// and every other character becomes a space, so the result is never shorter than
				// the input.
				if ('A' <= ch && ch <= 'Z' || 'a' <= ch && ch <= 'z' || '0' <= ch && ch <= '9'
						|| '_' == ch || '-' == ch || ';' == ch || '.' == ch)
				{
					str_buffer.append(ch);
				}
				else if (ch == 252)
				{
					str_buffer.append("ue");
				}
				else if (ch == 220)
				{
					str_buffer.append("Ue");
				}
				else if (ch == 246)
				{
					str_buffer.append("oe");
				}
				else if (ch == 214)
				{
					str_buffer.append("Oe");
				}
				else if (ch == 228)
				{
					str_buffer.append("ae");
				}
				else if (ch == 196)
				{
					str_buffer.append("Ae");
				}
				else if (ch == 223)
				{
					str_buffer.append("ss");
				}
				else
				{
					str_buffer.append(" ");
				}
			}
			return str_buffer.ToString();
		}

		public static string convertSpecialCharacters(string str)
		{
			StringBuffer new_str = new StringBuffer();
			int len = StringEx.Length(str);
			// Pairs are only examined at even offsets, e.g. "aeoe" gives "äö". An odd trailing
			// character is appended afterwards, and "ss" is not turned back.
			len = len / 2 * 2;
			for (int i = 0; i < len; i += 2)
			{
				char ch0 = StringEx.charAt(str, i);
				char ch1 = StringEx.charAt(str, i + 1);
				if (ch0 == 'u' && ch1 == 'e')
				{
					new_str.append("ü");
				}
				else if (ch0 == 'U' && ch1 == 'e')
				{
					new_str.append("Ü");
				}
				else if (ch0 == 'o' && ch1 == 'e')
				{
					new_str.append("ö");
				}
				else if (ch0 == 'O' && ch1 == 'e')
				{
					new_str.append("Ö");
				}
				else if (ch0 == 'a' && ch1 == 'e')
				{
					new_str.append("ä");
				}
				else if (ch0 == 'A' && ch1 == 'e')
				{
					new_str.append("Ä");
				}
				else
				{
					new_str.append(ch0);
					new_str.append(ch1);
				}
			}
			//add the last character
			len = StringEx.Length(str);
			if (len % 2 != 0)
			{
				new_str.append(StringEx.charAt(str, len - 1));
			}
			return new_str.ToString();
		}

		public static string concatStrings2(string s1, string s2, string sep)
		{
			if (s1 == null && s2 == null)
			{
				return "";
			}
			// The separator only appears when both parts are non-empty.
			if (s1 == null || StringEx.Length(s1) == 0)
			{
				return s2;
			}
			if (s2 == null || StringEx.Length(s2) == 0)
			{
				return s1;
			}
			return s1 + sep + s2;
		}

		public static string[] concatArray(string[] arr1, string[] arr2)
		{
			string[] res = new string[arr1.Length + arr2.Length];
			SystemJava.arraycopy(arr1, 0, res, 0, arr1.Length);
			SystemJava.arraycopy(arr2, 0, res, arr1.Length, arr2.Length);
			return res;
		}

		public static string removeFileUrlPrefix(string fileUrl)
		{
			if (fileUrl.startsWith("file:////"))
			{
				return fileUrl.substring(8);
			}
			if (fileUrl.startsWith("file:///"))
			{
				return fileUrl.substring(7);
			}
			if (fileUrl.startsWith("file://"))
			{
				return fileUrl.substring(6);
			}
			return fileUrl;
		}

		public static string formatDouble(double value, int digits)
		{
			if (digits <= 0)
			{
				// The int cast truncates toward zero.
				return ((int)value) + "";
			}
			// value + "" formats with the current culture, which is why DecimalSeparator is used.
			// Extra digits are cut off, not rounded: formatDouble(3.14159, 2) gives "3.14", and
			// formatDouble(3, 2) gives "3", the separator and "00".
			string valstr = value + "";
			int idx = valstr.indexOf(DecimalSeparator);
			if (idx < 0)
			{
				return valstr + DecimalSeparator + "00000000000000000".substring(0, digits);
			}
			int len = StringEx.Length(valstr);
			int num_digits = (len - idx - 1);
			int deltaPadd = digits - num_digits;
			if (deltaPadd > 0)
			{
				return valstr + "00000000000000000".substring(0, deltaPadd);
			}
			else
			{
				return valstr.substring(0, len + deltaPadd);
			}
		}

		public static char getDecimalSep()
		{
			// Formats 1.1 with the current culture and takes the character after the first digit.
			// DecimalSeparator reads this once at type load, so formatDouble does not see later
			// culture changes.
			return StringEx.charAt("" + 1.1, 1);
		}

		public static string int2hexColor(int val)
		{
			return int2hexColor(val, true);
		}

		public static float getAlpha(int val)
		{
			// Zero alpha counts as fully opaque. The result is rounded to two decimals, e.g. an
			// alpha of 128 gives 0.5.
			float a = (SystemJava.BitShiftRight(val, 24) & 0xff) / 255.0f;
			if (a < 0.00001f)
			{
				a = 1;
			}
			return (int)(a * 100 + 0.5) / 100.0f;
		}

		public static string int2hexColor(int val, bool addAlpha)
		{
			StringBuffer buf = new StringBuffer();
			// Produces "#AARRGGBB", or "#RRGGBB" without alpha, e.g. 0xFF336699 gives "#FF336699".
			byte b = (byte)(SystemJava.BitShiftRight(val, 0));
			byte g = (byte)(SystemJava.BitShiftRight(val, 8));
			byte r = (byte)(SystemJava.BitShiftRight(val, 16));
			byte a = (byte)(SystemJava.BitShiftRight(val, 24));
			buf.append("#");
			if (addAlpha)
			{
				buf.append(byte2hex(a));
			}
			buf.append(byte2hex(r));
			buf.append(byte2hex(g));
			buf.append(byte2hex(b));
			return buf.ToString();
		}

		/**Interpret a colorHex string e.g. "#00FF00" and convert it to an integer color value.*/
		public static int hexColor2int(string colorHex)
		{
			if(!StringEx.startsWith(colorHex, "#")) {
				throw new Exception("Invalid colord value \""+colorHex+"\" does not start withf '#'.");
			}
			// For example, "#00FF00" gives 65280. An alpha byte may come first, as in "#AARRGGBB".
			return hex2int(colorHex.substring(1)); 
		}

		/**
		 * Takes a string from the start to the token. Returns the full string if the token couldn't be found.
		 */
		public static string takeFromStart(string host, string token, bool includeToken)
		{
			int pos = host.indexOf(token);
			if (pos >= 0)
			{
				return host.substring(0, pos + (includeToken ? StringEx.Length(token) : 0));
			}
			return host;
		}

		public static string takeToEnd(string host, string token, bool includeToken)
		{
			// takeToEnd uses the last occurrence and takeToEndFirst the first. Both return null
			// when the token is missing, whereas takeFromStart returns host.
			int pos = host.lastIndexOf(token);
			if (pos >= 0)
			{
				return host.substring(pos + (includeToken ? 0 : StringEx.Length(token)));
			}
			return null;
		}
		public static string takeToEndFirst(string host, string token, bool includeToken)
		{
			int pos = host.indexOf(token);
			if (pos >= 0)
			{
				return host.substring(pos + (includeToken ? 0 : StringEx.Length(token)));
			}
			return null;
		}

		/// <summary>
		/// Splits off the last character when it is one of chars: ("47.5N", "NS") gives ("47.5",
		/// "N"); otherwise the (trimmed) text and null.
		/// </summary>
		public static StringPair removeLastIfAny(string str, string chars)
		{
			string text = str.Trim();
			if (text.Length > 0 && chars.IndexOf(text[text.Length - 1]) >= 0)
			{
				return new StringPair(text.Substring(0, text.Length - 1).Trim(), text.Substring(text.Length - 1));
			}
			return new StringPair(text, null);
		}

		public static string ToString(params object[] elements)
		{
			StringBuilder sb = new StringBuilder();
			foreach (object o in elements)
			{
				if (sb.Length() > 0)
				{
					sb.append("_");
				}
				// Elements are joined with '_', and a null element appends nothing.
				sb.append(o + "");
			}
			return sb.ToString();
		}
	}
}
