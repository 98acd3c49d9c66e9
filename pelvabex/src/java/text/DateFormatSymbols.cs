/*
 * Returns the twelve month names of the current culture, January first; the array is built on the
 * first call and the same cached array is returned on every later call.
 */
using System;
using System.Globalization;

namespace java.text {
public class DateFormatSymbols {
  private static String[] months;
   public String[] getMonths() {
    if (DateFormatSymbols.months == null) {
      DateFormatSymbols.months = new String[12];
      for (int i = 0; i < 12; i = i + 1) {
        DateFormatSymbols.months[i] = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(i + 1);
      }
    }
    return DateFormatSymbols.months;
  }
  public DateFormatSymbols() {
  }
}
}
