namespace java.lang {
	/// <summary>
	/// A boxed bool; equal to every other Boolean of the same value.
	/// </summary>
	public class Boolean : ObjectJava {
		public static readonly Boolean TRUE = new Boolean(true);
		public static readonly Boolean FALSE = new Boolean(false);

		private readonly bool value;

		public Boolean(bool value) {
			this.value = value;
		}

		public static implicit operator Boolean(bool value) {
			return value ? TRUE : FALSE;
		}

		public static implicit operator bool(Boolean b) {
			return b.value;
		}

		public bool booleanValue() {
			return value;
		}

		public override bool Equals(object obj) {
			return obj is Boolean && ((Boolean)obj).value == value;
		}

		public override int GetHashCode() {
			return value ? 1231 : 1237;
		}

		public override string ToString() {
			return value ? "true" : "false";
		}
	}
}
