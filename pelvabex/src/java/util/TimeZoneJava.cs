using System;
using java.lang;

namespace java.util
{
	/**
	 * Emmulate the TimeZone implementation of Java but don't care of all dirty details :)
	 */
	public class TimeZoneJava
	{
		private readonly string mId;

		private TimeZoneJava(string id)
		{
			mId = id;
		}

		public string getID()
		{
			return mId;
		}

		/// <summary>
		/// GMT and UTC, else the system's zone of that id; an unknown id means GMT.
		/// </summary>
		internal TimeZoneInfo getZoneInfo()
		{
			if (mId == "GMT" || mId == "UTC")
				return TimeZoneInfo.Utc;
			try
			{
				return TimeZoneInfo.FindSystemTimeZoneById(mId);
			}
			catch (System.Exception)
			{
				return TimeZoneInfo.Utc;
			}
		}

		public static System.TimeZone getDefault()
		{
			return System.TimeZone.CurrentTimeZone;
		}

		public static TimeZoneJava getTimeZone(string zoneName)
		{
			return new TimeZoneJava(zoneName);
		}
	}
}
