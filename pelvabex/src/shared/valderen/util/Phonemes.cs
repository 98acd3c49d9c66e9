/*
 * Reduces place and inn names to a rough sound-alike key so that differently spelled names can be
 * compared. fromString lowercases a name and runs an ordered chain of replacements that merge
 * letters and spellings which sound alike. similarity normalises two names this way and scores
 * them from 0 to 1 by how many characters their keys share at the start and at the end.
 */
using System;

namespace shared.valderen.util
{

	public class Phonemes : java.lang.ObjectJava
	{

		public static int c;

		/// <summary>
		/// Turns hyphens, dots, slashes and apostrophes into spaces; null is returned unchanged.
		/// </summary>
		public static String consolidateWhiteSpaceChars(String str)
		{
			if (str != null)
			{
				str = StringEx.replace(str, '-', ' ');
				str = StringEx.replace(str, '.', ' ');
				str = StringEx.replace(str, '/', ' ');
				str = StringEx.replace(str, '\'', ' ');
			}
			return str;
		}

		/// <summary>
		/// Applies consolidateWhiteSpaceChars and then deletes every space, so "St.-Anton" becomes
		/// "StAnton".
		/// </summary>
		public static String consolidateAndStripWhiteSpaceChars(String str)
		{
			if (str != null)
			{
				str = consolidateWhiteSpaceChars(str);
				str = StringEx.replaceAll(str, " ", "");
			}
			return str;
		}

		public static String fromString(String str)
		{
			String rstr = str;
			// Null and empty strings are returned as they are.
			if ((str != null) && (StringEx.Length(str) > 0))
			{
				rstr = StringEx.toLowerCase(rstr);

				rstr = consolidateWhiteSpaceChars(rstr);

				// common german
				rstr = StringEx.replaceAll(rstr, "`", "");
				rstr = StringEx.replaceAll(rstr, "'", "");
				rstr = StringEx.replaceAll(rstr, "hütte", "alm");

				rstr = StringEx.replace(rstr, "gasthof", "gasthaus");
				rstr = StringEx.replace(rstr, "wirtshaus", "gasthaus");
				rstr = StringEx.replace(rstr, "restaurant", "gasthaus");

				rstr = StringEx.replace(rstr, 'à', 'a');
				rstr = StringEx.replace(rstr, 'á', 'a');
				rstr = StringEx.replace(rstr, 'é', 'e');
				rstr = StringEx.replace(rstr, 'ó', 'o');
				rstr = StringEx.replace(rstr, 'ú', 'u');
				rstr = StringEx.replace(rstr, 'č', 'c');
				rstr = StringEx.replace(rstr, 'ç', 'c');
				rstr = StringEx.replace(rstr, 'ś', 's');
				rstr = StringEx.replace(rstr, 'ż', 'z');

				rstr = StringEx.replaceAll(rstr, "sankt ", "st ");
				rstr = StringEx.replaceAll(rstr, "saint ", "st ");
				rstr = StringEx.replaceAll(rstr, "st. ", "st ");

				rstr = StringEx.replaceAll(rstr, "äu", "eu");
				rstr = StringEx.replaceAll(rstr, "oi", "eu");
				rstr = StringEx.replaceAll(rstr, "oy", "eu");

				rstr = StringEx.replace(rstr, 'ž', 'z');

				// Each step works on the output of the steps before it, so order matters: "zz" is
				// cut to "z" before "z" becomes "ts", which turns "pizza" into "pitsa".
				rstr = StringEx.replaceAll(rstr, "zz", "z");
				rstr = StringEx.replaceAll(rstr, "z", "ts");

				rstr = StringEx.replace(rstr, 'd', 't');
				rstr = StringEx.replace(rstr, "dt", "t");
				rstr = StringEx.replaceAll(rstr, "th", "t");

				// remove double consonans we did not have yet
				rstr = StringEx.replaceAll(rstr, "tt", "t");
				rstr = StringEx.replaceAll(rstr, "nn", "n");

				// sch
				rstr = StringEx.replace(rstr, 'š', 's');
				rstr = StringEx.replace(rstr, 'ß', 's');
				rstr = StringEx.replaceAll(rstr, "sch", "s");
				rstr = StringEx.replaceAll(rstr, "sh", "s");
				rstr = StringEx.replaceAll(rstr, "ss", "s");

				rstr = StringEx.replaceAll(rstr, "ah", "a");
				rstr = StringEx.replaceAll(rstr, "aa", "a");

				rstr = StringEx.replaceAll(rstr, "rh", "r");
				rstr = StringEx.replaceAll(rstr, "rr", "r");

				rstr = StringEx.replaceAll(rstr, "el", "l");
				rstr = StringEx.replaceAll(rstr, "ll", "l");

				rstr = StringEx.replaceAll(rstr, "öh", "ö");

				rstr = StringEx.replace(rstr, 'v', 'f');
				rstr = StringEx.replaceAll(rstr, "ph", "f");
				rstr = StringEx.replaceAll(rstr, "ff", "f");

				rstr = StringEx.replaceAll(rstr, "gh", "g");
				rstr = StringEx.replaceAll(rstr, "gg", "g");
				rstr = StringEx.replace(rstr, 'g', 'k');
				rstr = StringEx.replaceAll(rstr, "ck", "k");
				rstr = StringEx.replaceAll(rstr, "kk", "k");

				rstr = StringEx.replaceAll(rstr, "mm", "m");

				rstr = StringEx.replaceAll(rstr, "bb", "b");
				rstr = StringEx.replace(rstr, 'b', 'p');
				rstr = StringEx.replaceAll(rstr, "pp", "p");

				rstr = StringEx.replaceAll(rstr, "ei", "ai");

				rstr = StringEx.replaceAll(rstr, "ieh", "i");
				rstr = StringEx.replaceAll(rstr, "ie", "i");
				rstr = StringEx.replaceAll(rstr, "ih", "i");
				rstr = StringEx.replace(rstr, 'y', 'i');
				rstr = StringEx.replaceAll(rstr, "ii", "i");

				rstr = StringEx.replaceAll(rstr, "eh", "e");
				rstr = StringEx.replaceAll(rstr, "ee", "e");

				rstr = StringEx.replaceAll(rstr, "uh", "u");
				rstr = StringEx.replaceAll(rstr, "ou", "u");
				rstr = StringEx.replaceAll(rstr, "uu", "u");

				rstr = StringEx.replaceAll(rstr, "üh", "ü");

				rstr = StringEx.replaceAll(rstr, "eau", "o");
				rstr = StringEx.replaceAll(rstr, "oh", "o");
				rstr = StringEx.replaceAll(rstr, "oo", "o");

				rstr = StringEx.replaceAll(rstr, "x", "ks");

				rstr = StringEx.replaceAll(rstr, "ff", "f");
				rstr = StringEx.replaceAll(rstr, "qu", "q");
				rstr = StringEx.replaceAll(rstr, "wh", "w");

				// A trailing parenthesised part is dropped when its "(" is not the first character
				// and the first ")" after it ends the string, e.g. "alm (2)" becomes "alm".
				int t2pos = StringEx.lastIndexOf(rstr, '(');
				if ((t2pos > 0) && (StringEx.indexOf(rstr, ')', t2pos) == (StringEx.Length(rstr) - 1)))
				{
					// remove last (...) stuff
					rstr = StringEx.trim(StringEx.substring(rstr, 0, t2pos));
				}
			}
			return rstr;
		}

		public static double similarity(String name1, String name2)
		{
			double similiarity = 0;
			// If either name is null, the score is 1 only when both are null.
			if ((name1 == null) || (name2 == null))
			{
				similiarity = (name1 == name2) ? 1.0 : 0.0;
			}
			else if (!(StringEx.startsWith(name1, "{o") || StringEx.startsWith(name2, "{o")))
			{
				String n1 = fromString(consolidateAndStripWhiteSpaceChars(name1));
				String n2 = fromString(consolidateAndStripWhiteSpaceChars(name2));
				// "kastaus" is what the chain makes of "gasthaus", and so of gasthof, wirtshaus
				// and restaurant, so that word does not count toward the match.
				n1 = StringEx.replaceAll(n1, "kastaus", "");
				n2 = StringEx.replaceAll(n2, "kastaus", "");

				// find matching prefix
				int pf;
				// pf ends as the length of the common prefix.
				for (pf = 0; (pf < StringEx.Length(n1)) && (pf < StringEx.Length(n2)); pf++)
				{
					if (StringEx.charAt(n1, pf) != StringEx.charAt(n2, pf))
					{
						break;
					}
				}
				// match suffix
				int s1 = StringEx.Length(n1) - 1;
				int s2 = StringEx.Length(n2) - 1;
				// Walks both keys backwards from their ends and stops at pf, so no character
				// already counted in the prefix is counted again in the suffix.
				while ((s1 >= pf) && (s2 >= pf))
				{
					if (StringEx.charAt(n1, s1) != StringEx.charAt(n2, s2))
					{
						break;
					}
					s1--;
					s2--;
				} // while
				int matching_suffix_l = StringEx.Length(n1) - 1 - s1;
				int matching_all = pf + matching_suffix_l;
				// Example: keys "alm" and "alp" share the prefix "al" and no suffix, so 1 of 3
				// characters differs and the score is 1 - 1/3, about 0.67.
				double max_l = MathJava.max(StringEx.Length(n1), StringEx.Length(n2));
				double nonmatching_l = max_l - matching_all;
				// When both keys are empty, max_l is 0 and the names count as equal.
				similiarity = (max_l == 0) ? 1.0 : 1.0 - (nonmatching_l / max_l);
			} // if ("{o" NOT contained in both (names)..
			return similiarity;
		}

	}

}
