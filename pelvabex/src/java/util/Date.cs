using System;
using java.lang;
using java.io;

namespace java.util
{
	/**
	 * Emulation class of the Date class
	 */
	public class Date : ObjectJava, Serializable, Cloneable, Comparable
	{
		/**
		 * For convenience the Date class uses System.Date as internal
		 * representation of the time value
		 */
		public DateTime date;
		
		/**
		 * Java's date start at 1970/01/01
		 * We need this adjustment for C#
		 */
		public static DateTime JavaEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		
		/**
		 * Constructor
		 */
		public Date(long millis)
		{
			// The stored value is UTC, like that of the parameterless constructor.
			date = JavaEpoch + TimeSpan.FromMilliseconds(millis);
		}
		
		/**
		 * Constructor
		 */
		public Date()
		{
			date = DateTime.UtcNow;
		}
		
		/**
		 * Constructor
		 */
		public Date(DateTime dt)
		{
			date = dt;
		}
		
		/**
		 * Offical Hashcode method
		 */
		public override int hashCode()
		{
			return this.date.hashCode();
		}
		
		/**
		 * Used to compare instances of this type
		 */
		public virtual int compareTo(ObjectJava other)
		{
			// Throws InvalidCastException when other is not a Date.
			return date.CompareTo(((Date) other).date);
		}
		
		/**
		 * Used to efficiently compare instances of this type
		 */
		public virtual int compareTo(Date other)
		{
			return date.CompareTo(other.date);
		}
		
		/**
		 * Test wether two objects have the same date
		 */
		public override bool equals(ObjectJava other)
		{
			return other is Date && compareTo(other) == 0;
		}
		
		/**
		 * Return the date as string
		 */
		public override string toString()
		{
			return date.ToLocalTime().ToString();
		}
		
		/**
		 * Get the number of milliseconds since 1970/01/01
		 */
		public virtual long getTime()
		{
			// Fractional milliseconds are truncated; for example 1.9 ms becomes 1.
			// A local or unspecified time is taken as local and converted to UTC first.
			return (long) (date.ToUniversalTime() - JavaEpoch).TotalMilliseconds;
		}
		
		/**
		 * Set the date
		 */
		public virtual void setTime(long d)
		{
			date = JavaEpoch + TimeSpan.FromMilliseconds(d);
		}
	}
}
