/*
 * Converts between java.util Date values and text: it parses a fixed-layout XML date-time, builds
 * dates field by field, and formats dates as day-first, year-first or split date and time strings.
 * Parsing reads digits by position through intFromString and hands the fields to createDate. Each
 * formatter loads the Date into a fresh Calendar and pads fields with pad2 or
 * StringHelper.int2str. Most formatters use the default time zone, while date2str and time2str
 * read their fields in GMT.
 */
using java.lang;
using java.util;

namespace shared.valderen.util {

    public class DateHelper:java.lang.ObjectJava {

        public const int NOT_SET = -1;

        public static Date createDateFromXml(string xmlDataTime) {
            // The layout "2003-07-26T13:30:33" needs at least 19 chars with 'T' at index 10;
            // anything after the seconds, such as a fraction or a zone, is ignored.
            if (System.StringEx.Length(xmlDataTime) < 19)
                return null;
            if (System.StringEx.charAt(xmlDataTime, 10) != 'T')
                return null;
            //2003-07-26T13:30:33
            int year = intFromString(xmlDataTime,0,4);
            // Calendar months count from 0, so "07" becomes 6.
            int month = intFromString(xmlDataTime,5,2) - 1;
            int day = intFromString(xmlDataTime,8,2);
            int hour = intFromString(xmlDataTime,11,2);
            int minute = intFromString(xmlDataTime,14,2);
            int second = intFromString(xmlDataTime,17,2);
            // Passing millisecond 0 means every field is set, so nothing of the current time stays
            // in the result; the fields are taken in the default time zone.
            return createDate(year,month,day,hour,minute,second,0);
        }

        /// <summary>
        /// Starts from the current time in the default time zone and overwrites only the fields
        /// given as zero or more, with month counted from 0; a negative value such as NOT_SET keeps
        /// that field of now, so createDate(-1, -1, -1, 0, 0, 0, 0) gives today at midnight.
        /// </summary>
        public static Date createDate(int year, int month, int day, int hour, int minute, int second, int millisecond) {
            Calendar cal = Calendar.getInstance();
            if (year >= 0)
                cal.set(Calendar.YEAR,year);
            if (month >= 0)
                cal.set(Calendar.MONTH,month);
            if (day >= 0)
                cal.set(Calendar.DATE,day);
            if (hour >= 0)
                cal.set(Calendar.HOUR_OF_DAY,hour);
            if (minute >= 0)
                cal.set(Calendar.MINUTE,minute);
            if (second >= 0)
                cal.set(Calendar.SECOND,second);
            if (millisecond >= 0)
                cal.set(Calendar.MILLISECOND,millisecond);
            return cal.getTime();
        }

        public static string pad2(int value) {
            // Adds a leading zero below ten, so 7 gives "07", while 13 and a year like 2003 pass
            // through as they are.
            if (value <= 9) {
                return "0" + value;
            }
            return StringJava.valueOf(value);
        }

        public static string date2string(Date date) {
            Calendar cal = Calendar.getInstance();
            cal.setTime(date);
            StringBuffer sb = new java.lang.StringBuffer();
            // Yields day-first local text such as "26.07.2003 13:30:33"; MONTH counts from 0,
            // hence the +1.
            sb.append(pad2(cal.get(Calendar.DATE)));
            sb.append(".");
            sb.append(pad2(cal.get(Calendar.MONTH)+1));
            sb.append(".");
            sb.append(pad2(cal.get(Calendar.YEAR)));
            sb.append(" ");
            sb.append(pad2(cal.get(Calendar.HOUR_OF_DAY)));
            sb.append(":");
            sb.append(pad2(cal.get(Calendar.MINUTE)));
            sb.append(":");
            sb.append(pad2(cal.get(Calendar.SECOND)));
            return sb.ToString();
        }

        public static int date2Year(Date date) {
            Calendar cal = Calendar.getInstance();
            cal.setTime(date);
            return cal.get(Calendar.YEAR);
        }

        /// <summary>
        /// 1 for January.
        /// </summary>
        public static int date2Month(Date date) {
            Calendar cal = Calendar.getInstance();
            cal.setTime(date);
            return cal.get(Calendar.MONTH) + 1;
        }

        /// <summary>
        /// The month's name in the current language, e.g. "März".
        /// </summary>
        public static string date2MonthName(Date date) {
            // getMonths is indexed from 0, so the 1-based month from date2Month is shifted back by
            // one.
            return new java.text.DateFormatSymbols().getMonths()[date2Month(date) - 1];
        }

        /// <summary>
        /// The week of the year in local time; weeks start on Monday, and the first week is the one
        /// with at least four days in the year (as in ISO 8601).
        /// </summary>
        public static int date2WeekOfYear(Date date) {
            Calendar cal = Calendar.getInstance();
            cal.setTime(date);
            // Only the local calendar date is carried over; the time of day is dropped before the
            // week is computed.
            System.DateTime local = new System.DateTime(cal.get(Calendar.YEAR), cal.get(Calendar.MONTH) + 1, cal.get(Calendar.DATE));
            return System.Globalization.CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(local, System.Globalization.CalendarWeekRule.FirstFourDayWeek, System.DayOfWeek.Monday);
        }

        public static string date2stringYear(Date date) {
            Calendar cal = Calendar.getInstance();
            cal.setTime(date);
            StringBuffer sb = new java.lang.StringBuffer();
            // Same day-first layout as date2string without the time, e.g. "26.07.2003".
            sb.append(pad2(cal.get(Calendar.DATE)));
            sb.append(".");
            sb.append(pad2(cal.get(Calendar.MONTH)+1));
            sb.append(".");
            sb.append(pad2(cal.get(Calendar.YEAR)));
            return sb.ToString();
        }

        public static string dateDay2string(Date date) {
            Calendar cal = Calendar.getInstance();
            cal.setTime(date);
            StringBuffer sb = new java.lang.StringBuffer();
            sb.append(pad2(cal.get(Calendar.DATE)));
            sb.append(".");
            sb.append(pad2(cal.get(Calendar.MONTH)+1));
            sb.append(".");
            sb.append(pad2(cal.get(Calendar.YEAR)));
            // Unlike date2stringYear, the result ends with a trailing space, e.g. "26.07.2003 ".
            sb.append(" ");

            return sb.ToString();
        }

        public static string date2stringReverse(Date date) {
            Calendar cal = Calendar.getInstance();
            cal.setTime(date);
            StringBuffer sb = new java.lang.StringBuffer();
            // Year-first local text such as "2003-07-26 13:30:33".
            sb.append(pad2(cal.get(Calendar.YEAR)));
            sb.append("-");
            sb.append(pad2(cal.get(Calendar.MONTH)+1));
            sb.append("-");
            sb.append(pad2(cal.get(Calendar.DATE)));
            sb.append(" ");
            sb.append(pad2(cal.get(Calendar.HOUR_OF_DAY)));
            sb.append(":");
            sb.append(pad2(cal.get(Calendar.MINUTE)));
            sb.append(":");
            sb.append(pad2(cal.get(Calendar.SECOND)));
            return sb.ToString();
        }

        public static int intFromString(string str, int startidx, int len) {
            int rslt = 0;
            int pot = 1;
            // Reads the substring right to left, taking each char minus '0' (48) times a growing
            // power of ten: "2003" gives 3 + 0*10 + 0*100 + 2*1000 = 2003.
            for (int i = startidx+len-1; i >= startidx; i--) {
                int digval = System.StringEx.charAt(str,i) - 48;
                rslt = rslt + digval*pot;
                pot = pot*10;
            }
            return rslt;
        }

        public static string date2str(Date date, string delimiter) {
            Calendar cal = Calendar.getInstance();
            // Fields are read in GMT, not the default zone, so near midnight the day can differ
            // from what date2stringYear prints for the same Date.
            cal.setTimeZone(java.util.TimeZoneJava.getTimeZone("GMT"));
            cal.setTime(date);
            int year = cal.get(Calendar.YEAR);
            int month = cal.get(Calendar.MONTH)+1;
            int day = cal.get(Calendar.DATE);
            StringBuffer sb = new java.lang.StringBuffer();
            sb.append(StringHelper.int2str(year,4));
            sb.append(delimiter);
            sb.append(StringHelper.int2str(month,2));
            sb.append(delimiter);
            sb.append(StringHelper.int2str(day,2));
            return sb.ToString();
        }

        public static string time2str(Date date, string delimiter) {
            Calendar cal = Calendar.getInstance();
            // GMT again, matching date2str, so the two results together describe one GMT instant.
            cal.setTimeZone(TimeZoneJava.getTimeZone("GMT"));
            cal.setTime(date);
            int hour = cal.get(Calendar.HOUR_OF_DAY);
            int min = cal.get(Calendar.MINUTE);
            int sec = cal.get(Calendar.SECOND);
            StringBuffer sb = new java.lang.StringBuffer();
            sb.append(StringHelper.int2str(hour,2));
            sb.append(delimiter);
            sb.append(StringHelper.int2str(min,2));
            sb.append(delimiter);
            sb.append(StringHelper.int2str(sec,2));
            return sb.ToString();
        }


    }
}
