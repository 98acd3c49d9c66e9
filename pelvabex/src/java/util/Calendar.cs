using System;
using java.lang;

namespace java.util {
	/// <summary>
	/// A point in time (a Date) read and set as the fields of a time zone: year, month (0 for
	/// January), day of the month, hour of the day, minute, second, millisecond. The field numbers
	/// run 1 to 7 in that order. The zone is the local one unless set.
	/// </summary>
	public class Calendar : ObjectJava {
		public const int YEAR = 1;
		public const int MONTH = 2;
		public const int DATE = 3;
		public const int DAY_OF_MONTH = 3;
		public const int HOUR_OF_DAY = 4;
		public const int MINUTE = 5;
		public const int SECOND = 6;
		public const int MILLISECOND = 7;

		private DateTime mUtc;
		private TimeZoneInfo mZone;
		private System.TimeZone mNetZone;

		private Calendar() {
			mUtc = DateTime.UtcNow;
			mZone = TimeZoneInfo.Local;
		}

		public static Calendar getInstance() {
			return new Calendar();
		}

		public static Calendar getInstance(System.TimeZone zone) {
			Calendar cal = new Calendar();
			cal.mNetZone = zone;
			return cal;
		}

		public virtual void setTimeZone(TimeZoneJava zone) {
			mNetZone = null;
			mZone = zone == null ? TimeZoneInfo.Local : zone.getZoneInfo();
		}

		public virtual void setTime(Date date) {
			mUtc = Date.JavaEpoch.AddTicks(date.getTime() * TimeSpan.TicksPerMillisecond);
		}

		public virtual Date getTime() {
			return new Date((mUtc - Date.JavaEpoch).Ticks / TimeSpan.TicksPerMillisecond);
		}

		private DateTime wallTime() {
			return mNetZone != null ? mNetZone.ToLocalTime(mUtc) : TimeZoneInfo.ConvertTimeFromUtc(mUtc, mZone);
		}

		public virtual int get(int field) {
			DateTime t = wallTime();
			switch (field) {
			case YEAR: return t.Year;
			case MONTH: return t.Month - 1;
			case DATE: return t.Day;
			case HOUR_OF_DAY: return t.Hour;
			case MINUTE: return t.Minute;
			case SECOND: return t.Second;
			case MILLISECOND: return t.Millisecond;
			}
			throw new IllegalArgumentException("field " + field);
		}

		/// <summary>
		/// Sets one field; a value beyond its range carries over (day 32 of January is 1 February).
		/// </summary>
		public virtual void set(int field, int value) {
			DateTime t = wallTime();
			int[] f = { 0, t.Year, t.Month - 1, t.Day, t.Hour, t.Minute, t.Second, t.Millisecond };
			if (field < YEAR || field > MILLISECOND) throw new IllegalArgumentException("field " + field);
			f[field] = value;
			DateTime wall = new DateTime(f[YEAR], 1, 1, 0, 0, 0, DateTimeKind.Unspecified)
				.AddMonths(f[MONTH]).AddDays(f[DATE] - 1).AddHours(f[HOUR_OF_DAY])
				.AddMinutes(f[MINUTE]).AddSeconds(f[SECOND]).AddMilliseconds(f[MILLISECOND]);
			mUtc = mNetZone != null ? mNetZone.ToUniversalTime(wall) : TimeZoneInfo.ConvertTimeToUtc(wall, mZone);
		}
	}
}
