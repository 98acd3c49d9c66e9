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
		public static DateTime JavaEpoch = new DateTime(1970, 1, 1, 0, 0, 0).ToUniversalTime();
		
		/**
		 * Constructor
		 */
		public Date(long p0)
		{
			// JavaEpoch has been through ToUniversalTime, so the stored value is UTC-based, while
			// the parameterless constructor stores local time.
			date = JavaEpoch + TimeSpan.FromMilliseconds(p0);
		}
		
		/**
		 * Constructor
		 */
		public Date()
		{
			// This is local time; getTime subtracts the UTC-based epoch from it without
			// converting, so the result is shifted by the local offset.
			date = DateTime.Now;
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
		public virtual int compareTo(ObjectJava p0)
		{
			// Throws InvalidCastException when p0 is not a Date, so equals throws too instead of
			// returning false.
			return date.CompareTo(((Date) p0).date);
		}
		
		/**
		 * Used to efficiently compare instances of this type
		 */
		public virtual int compareTo(Date p0)
		{
			return date.CompareTo(p0.date);
		}
		
		/**
		 * Test wether two objects have the same date
		 */
		public override bool equals(ObjectJava p0)
		{
			return compareTo(p0) == 0;
		}
		
		/**
		 * Return the date as string
		 */
		public override string toString()
		{
			return date.ToString();
		}
		
		/**
		 * Get the number of milliseconds since 1970/01/01
		 */
		public virtual long getTime()
		{
			// Fractional milliseconds are truncated; for example 1.9 ms becomes 1.
			return (long) (date - JavaEpoch).TotalMilliseconds;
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
