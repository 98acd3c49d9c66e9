/*
 * Abstract base for numbers; byteValue and shortValue truncate intValue by default, so 300 becomes
 * byte 44.
 */
using System;
using java.io;

namespace java.lang  {
	public abstract class Number : ObjectJava, Serializable  {
		public abstract double doubleValue();
		public abstract float floatValue();
		public abstract int intValue();
		public abstract long longValue();

		public virtual byte byteValue() {
			return (byte)this.intValue();
		}

		public virtual short shortValue() {
			return (short)this.intValue();
		}
	}
}
