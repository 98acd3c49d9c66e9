/*
 * Formats dates as text: getUnixDate builds the month-day-time or month-day-year stamp of a Unix
 * directory listing, and toYyyyMMddHHmmss_SSS builds a compact digit timestamp. Both read fields
 * from a default calendar by numeric field index.
 */
using System;
using java.lang;
using java.util;

namespace valderen.ftp.server
{
 public class DateUtils : java.lang.ObjectJava
 {
   public static string[] MONTHS = {"Jan", "Feb", "Mar", "Apr",   
     "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"};

   public static string getUnixDate(java.util.Date date) {
     long dateTime = date.getTime();
     // Times before the epoch get a fixed placeholder of dashes instead of a stamp.
     if (dateTime < 0) {
       return "------------";
     }
     java.util.Calendar cal = Calendar.getInstance();
     cal.setTime(date);
     string dateStr = MONTHS[cal.get(2)] + ' ';
     string day = StringJava.valueOf(cal.get(3));
     if (StringEx.Length(day) == 1) {
       // The day is padded to two characters with a space, so 5 becomes " 5".
       day = ' ' + day;
     }
     dateStr = dateStr + day + ' ';
     long currTime = SystemJava.currentTimeMillis();
     // 15811200000 ms is 183 days; a date further than that from now, in either direction, shows
     // its year instead of hour and minute.
     if (MathJava.abs(currTime - dateTime) > 15811200000L) {
       int year = cal.get(1);
       // dateStr already ends in a space, so the extra space puts two spaces before the year.
       return dateStr + " " + StringJava.valueOf(year);
     }
     int hr = cal.get(4);
     int min = cal.get(5);
     string hr_s = "";
     string min_s = "";
     if (hr <= 9) {
       hr_s = "0" + StringJava.valueOf(hr);
     }
     else {
       hr_s = StringJava.valueOf(hr);
     }
     if (min <= 9) {
       min_s = "0" + StringJava.valueOf(min);
     }
     else {
       min_s = StringJava.valueOf(min);
     }
     return dateStr + hr_s + ":" + min_s;
   }

   public static java.util.Calendar getCalendar(java.util.Date dt, System.TimeZone to) {
     java.util.Calendar cal = Calendar.getInstance(to);
     cal.setTime(dt);
     return cal;
   }

   public static void append2Digits(java.lang.StringBuffer sb, int val) {
     // Pads 0 to 9 with a leading zero: 7 becomes "07", 12 stays "12".
     if (val <= 9) {
       sb.append("0");
     }
     sb.append(val);
   }

   public static string toYyyyMMddHHmmss_SSS(java.util.Date date) {
     java.lang.StringBuffer sb = new java.lang.StringBuffer();
     java.util.Calendar cal = Calendar.getInstance();
     cal.setTime(date);
     int year = cal.get(1);
     // The calendar month index starts at zero, as the MONTHS lookup shows, so 1 is added here.
     int month = cal.get(2) + 1;
     int day = cal.get(3);
     int hr = cal.get(4);
     int min = cal.get(5);
     int sec = cal.get(6);
     sb.append(year);
     append2Digits(sb, month);
     append2Digits(sb, day);
     append2Digits(sb, hr);
     append2Digits(sb, min);
     append2Digits(sb, sec);
     // The year goes in unpadded, then five two-digit fields, and the millisecond part is always
     // ".000".
     sb.append(".000");
     return sb.ToString();
   }
 }
}
