/*
 * Character cursor over a string that reads numbers, such as those in SVG number lists. current
 * holds the character at pos. read moves pos forward but never past the end, and returns '\0'
 * there, so every digit loop in parseFloat stops at the end of input. nextFloat skips whitespace,
 * parses one float, then skips separators. The pow10 table is filled once by staticInit and is
 * used by buildFloat.
 */
namespace valderen {
namespace svg {

public class ParserHelper : java.lang.ObjectJava {

	public char current;

	public string s;

	public int pos;

	public int n;

	public static double[] pow10 = new double[128];

	private static bool isStaticInitCalled = false;

		/// <summary>
		/// pos must be a valid index into s, because s[pos] is read immediately into current.
		/// </summary>
		public ParserHelper(string s, int pos) {
			this.s = s;
			this.pos = pos;
			this.n = this.s.Length;
			current = s[pos];
		}

		public virtual char read() {
			if (pos < n) {
				pos++;
			}
			if (pos == n) {
				return '\0';
			}
			return s[pos];
		}

		public virtual void skipWhitespace() {
			// Tests s[pos] rather than current; advance keeps the two in step.
			while (pos < n) {
				if (!java.lang.CharacterJava.isWhitespace(s[pos])){
					break;
				} else {
					advance();
				}
			}
		}

		public virtual void skipNumberSeparator() {
			while (pos < n) {
				char c = s[pos];
				switch (c) {
				case ' ':
				case ',':
				case '\n':
				case '\t':
					break;
				default:
					return;
				}
				advance();
			}
		}

		public virtual void advance() {
			this.current = read();
		}

		/// <summary>
		/// Builds an integer part, a fraction and a power of ten. For example "-12.5e2" gives sign
		/// -1, mant 12, frac 0.5 and pex 100, so the result is -1250. The method neither skips
		/// leading whitespace nor consumes separators. On a non-numeric character it returns 0 and
		/// consumes nothing.
		/// </summary>
		public virtual float parseFloat() {
			int mant = 0;
			int sign = 1;
			float frac = 0f;
			float pex = 1f;
			switch (this.current) {
			case '-':
				sign = -1;
				this.current = read();
				break;
			case '+':
				this.current = read();
				break;
			}
			while ('0' <= this.current && this.current <= '9') {
				mant = mant * 10 + (this.current - '0');
				this.current = read();
			}
			if (this.current == '.') {
				// Fraction digit weights fall by a factor of ten: 0.1, then 0.01, and so on.
				float exp_ = 0.1f;
				this.current = read();
				while ('0' <= this.current && this.current <= '9') {
					int d = this.current - '0';
					frac += d * exp_;
					exp_ /= 10f;
					this.current = read();
				}
			}
			if (this.current == 'e' || this.current == 'E') {
				int eSign = 1;
				this.current = read();
				if (this.current == '-') {
					eSign = -1;
					this.current = read();
				} else if (this.current == '+') {
					this.current = read();
				}
				int exp = 0;
				while ('0' <= this.current && this.current <= '9') {
					exp = exp * 10 + (this.current - '0');
					this.current = read();
				}
				pex = (float)System.MathJava.pow(10d, eSign * exp);
			}
			return sign * (mant + frac) * pex;
		}

		public virtual void reportUnexpectedCharacterError(char c) {
			throw new java.lang.RuntimeException("Unexpected char '" + c + "'.");
		}
		public static float buildFloat(int mant, int exp) {
			// Computes mant * 10^exp with shortcuts: a zero mantissa or an exponent below -125
			// gives 0, an exponent of 128 or more gives infinity signed by mant, and an exponent
			// of 0 gives mant unchanged. For example mant 15 and exp 2 give 1500.
			if (exp < -125 || mant == 0) {
				return 0.0f;
			}

			if (exp >= 128) {
				if (mant <= 0) {
					return java.lang.FloatJava.NEGATIVE_INFINITY;
				}
				return java.lang.FloatJava.POSITIVE_INFINITY;
			}

			if (exp == 0) {
				return mant;
			}

			if (mant >= (1 << 26)) {
				mant++; // round up trailing bits that are likely to be identical
			}

			if (exp > 0) {
				return (float)(mant * pow10[exp]);
			} else {
				return (float)(mant / pow10[-exp]);
			}
		}

		internal static void staticInit() {
			// Guard that keeps the table from being filled more than once.
			if(isStaticInitCalled) {
				return ;
			}
	for (int i = 0; i < pow10.Length; i++) {
		pow10[i] = System.MathJava.pow(10.0, i);
	}
			isStaticInitCalled = true;
		}

		public virtual float nextFloat() {
			skipWhitespace();
			float ret = parseFloat();
			skipNumberSeparator();
			return ret;
		}

		private static System.StaticInitCaller callStaticInit = new System.StaticInitCaller(new System.Action(staticInit));
	}
}
}
