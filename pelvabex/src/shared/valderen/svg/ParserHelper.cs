/*
 * Scans a string one character at a time to read SVG-style numbers. The public fields form a
 * cursor: s is the input, n its length, pos the index, and current mirrors the character at pos,
 * or '\0' once pos reaches n. Every step moves through read, which keeps current and pos in line.
 * nextFloat skips leading whitespace, parses with parseFloat, then skips spaces, commas, newlines
 * and tabs, so repeated calls walk a list such as "10, 20". buildFloat is a separate static helper
 * that relies on the pow10 table filled by staticInit.
 */
using System;
using java.lang;

namespace shared.valderen.svg
{
	public partial class ParserHelper : ObjectJava
	{
		public char current;
		public String s;
		public int pos;
		public int n;

		public ParserHelper(String s, int pos) : base()
		{
			this.s = s;
			this.pos = pos;
			n = StringEx.Length(s);
			current = StringEx.charAt(s, pos);
		}

		/// <summary>
		/// Moves pos forward unless it is already at n and returns the new character; at the end it
		/// keeps returning '\0' instead of indexing past the string.
		/// </summary>
		public virtual char read()
		{
			if (pos < n)
			{
				pos++;
			}
			if (pos == n)
			{
				return '\0';
			}
			return StringEx.charAt(s, pos);
		}

		public virtual void skipWhitespace()
		{
			while (pos < n)
			{
				if (!CharacterJava.isWhitespace(StringEx.charAt(s, pos)))
				{
					break;
				}
				advance();
			}
		}

		public virtual void skipNumberSeparator()
		{
			while (pos < n)
			{
				char c2 = StringEx.charAt(s, pos);
				// Codes 32, 44, 10 and 9 are space, comma, newline and tab.
				if (c2 != 32 && c2 != 44 && c2 != 10 && c2 != 9)
				{
					break;
				}
				advance();
			}
		}

		public virtual void advance()
		{
			current = read();
		}

		/// <summary>
		/// Reads sign, integer digits, fraction digits and an optional exponent starting at
		/// current, and leaves current on the first character not used. Example: "-1.5e2" gives
		/// sign -1, mant 1, mantDecimal 0.5 and exp 10^2, so the result is -150.
		/// </summary>
		public virtual float parseFloat()
		{
			int mant = 0;
			int sign = 1;
			float mantDecimal = 0;
			float exp = 1;

			char c3 = current;
			if (c3 == '+')
			{
				current = read();
			}
			else if (c3 == '-')
			{
				sign = -1;
				current = read();
			}
			while ('0' <= current && current <= '9')
			{
				mant = mant * 10 + (current - '0');
				current = read();
			}
			if (current == '.')
			{
				float pointValue = 0.1f;
				current = read();
				while ('0' <= current && current <= '9')
				{
					int n = current - '0';
					mantDecimal += n * pointValue;
					pointValue /= 10;
					current = read();
				}
			}
			if (current == 'e' || current == 'E')
			{
				int eSign = 1;
				current = read();
				if (current == '-' || current == '+')
				{
					if (current == '-')
					{
						eSign = -1;
					}
					current = read();
				}
				int eVal = 0;
				while ('0' <= current && current <= '9')
				{
					eVal = eVal * 10 + (current - '0');
					current = read();
				}
				exp = (float)MathJava.pow(10, eSign * eVal);
			}
			return sign * (mant + mantDecimal) * exp;
		}

		public virtual void reportUnexpectedCharacterError(char c)
		{
			throw new RuntimeException("Unexpected char '" + c + "'.");
		}

		/// <summary>
		/// Holds 10^i for i from 0 to 127 once staticInit has run; before that every entry is zero.
		/// </summary>
		public static double[] pow10 = new double[128];

		/// <summary>
		///     Builds a float from the given components.
		/// </summary>
		/// <param name="mant">    the nonnegative mantissa (Unicode code point) </param>
		/// <param name="exp">     the integral exponent of 10 </param>
		/// <returns>     resulting float v = mant * 10 ^ exp </returns>
		public static float buildFloat(int mant, int exp)
		{
			// Example: mant 15 with exp -1 gives 15 / pow10[1] = 1.5. Exponents of 128 or more
			// return infinity, negative when mant is not positive.
			if (exp < -125 || mant == 0)
			{
				return 0.0f;
			}
			if (exp >= 128)
			{
				return (mant <= 0) ? FloatJava.NEGATIVE_INFINITY : FloatJava.POSITIVE_INFINITY;
			}
			else if (exp == 0)
			{
				return mant;
			}
			else if (mant >= 1 << 26)
			{
				mant++; // round up trailing bits that are counted as zero
			}
			return (float)(exp > 0 ? mant * pow10[exp] : mant / pow10[-exp]); // do not use slow Math.pow()
		}

		internal static void staticInit()
		{
			if (isStaticInitCalled)
			{
				return;
			}
			for (int i = 0; i < pow10.Length; i++)
			{
				pow10[i] = MathJava.pow(10, i);
			}
			isStaticInitCalled = true;
		}

		public virtual float nextFloat()
		{
			skipWhitespace();
			float x = parseFloat();
			skipNumberSeparator();
			return x;
		}

		private static bool isStaticInitCalled = false;
		private static StaticInitCaller callStaticInit = new StaticInitCaller(staticInit);
	}
}
