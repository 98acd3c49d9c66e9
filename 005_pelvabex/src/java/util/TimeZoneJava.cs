using System;
using cs;
using java.lang;
using cs.util;
using cs.lang;

namespace java.util
{
	/**
	 * Emmulate the TimeZone implementation of Java but don't care of all dirty details :)
	 */
	public class TimeZoneJava
	{
		public static System.TimeZone getDefault()
		{
			return System.TimeZone.CurrentTimeZone;
		}

		public static TimeZoneJava getTimeZone(string zoneName)
		{
			// Always null, for any zoneName.
			return null;
		}
	}
}
