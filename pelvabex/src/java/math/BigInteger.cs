using System.Globalization;
using java.lang;

namespace java.math {
	/// <summary>
	/// An integer of any size, read from its digits in a radix (System.Numerics underneath).
	/// </summary>
	public class BigInteger : ObjectJava {
		private readonly System.Numerics.BigInteger mValue;

		public BigInteger(string val) : this(val, 10) {
		}

		/// <summary>
		/// An optional '-' and digits of the radix; anything else throws NumberFormatException.
		/// </summary>
		public BigInteger(string val, int radix) {
			if (val == null || val.Length == 0) throw new NumberFormatException("Zero length BigInteger");
			bool negative = val[0] == '-';
			int i = (negative || val[0] == '+') ? 1 : 0;
			if (i >= val.Length) throw new NumberFormatException("Zero length BigInteger");
			System.Numerics.BigInteger v = System.Numerics.BigInteger.Zero;
			for (; i < val.Length; i++) {
				int digit = CharacterJava.digit(val[i], radix);
				if (digit < 0) throw new NumberFormatException("Illegal digit in \"" + val + "\"");
				v = v * radix + digit;
			}
			mValue = negative ? -v : v;
		}

		public override bool Equals(object obj) {
			return obj is BigInteger && ((BigInteger)obj).mValue == mValue;
		}

		public override int GetHashCode() {
			return mValue.GetHashCode();
		}

		public override string ToString() {
			return mValue.ToString(CultureInfo.InvariantCulture);
		}
	}
}
