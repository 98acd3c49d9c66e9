/*
 * Turns a date into a NamedGroupKey at year, month or week granularity, so dates can be grouped by
 * period. Three shared selector instances are kept as statics and can be looked up by their
 * display names. Each subclass builds its key string and readable label through DateHelper. Month
 * and week numbers are zero-padded so the key strings sort as text in period order.
 */
using shared.valderen.group.date;
using java.lang;
using java.util;
using shared.valderen.langjava;
using shared.valderen.util;
using System;
namespace shared.valderen.group.date
{
	public abstract class DateBasedKeySelector : ObjectJava, ValueExtractor<Date, NamedGroupKey>
	{
		/// <summary>
		/// Shared instances. getAll and getByName return these same objects, so callers can compare
		/// selectors by reference.
		/// </summary>
		public static DateBasedKeySelector YEAR = new YearSelector();
		public static DateBasedKeySelector MONTH = new MonthSelector();
		public static DateBasedKeySelector WEEK = new WeekSelector();
		public string name;

		public static DateBasedKeySelector[] getAll()
		{
			return new DateBasedKeySelector[] {YEAR, MONTH, WEEK};
		}
		
		/// <summary>
		/// Searches getAll in order for a matching display name and returns defaultValue when no
		/// selector's name matches.
		/// </summary>
		public static DateBasedKeySelector getByName(System.String name, DateBasedKeySelector defaultValue)
		{
			DateBasedKeySelector[] values = getAll();
			for (int i = 0; i < values.Length; i++)
			{
				if (ObjectCheck.areEqual(values[i].name, name))
				{
					return values[i];
				}
			}
			return defaultValue;
		}
		
		protected DateBasedKeySelector(System.String name)
		{
			this.name = name;
		}

		/// <summary>
		/// Pads single digits to two characters so that keys sort correctly as text: 3 gives "03"
		/// and 12 gives "12".
		/// </summary>
		public static System.String format(int nr)
		{
			if (nr < 10)
			{
				return "0" + nr;
			}
			else
			{
				return "" + nr;
			}
		}

		/// <summary>
		/// Adapts the ValueExtractor interface to extractKey, so a selector can be the last step of
		/// an extractor path, as in ByDateGrouper.
		/// </summary>
		public virtual NamedGroupKey extractValue(Date input)
		{
			return extractKey(input);
		}
		
		public abstract NamedGroupKey extractKey(Date input);
		
		public override System.String ToString()
		{
			return name;
		}
		public virtual System.String getName()
		{
			return name;
		}

	}
	
	public class YearSelector : DateBasedKeySelector
	{
		public YearSelector()
			: base(StringTable.mByYear)
		{
		}

		public override NamedGroupKey extractKey(Date date)
		{
			// The key is the year digits alone. The label puts the localized year word in front of
			// them.
			System.String year = "" + DateHelper.date2Year(date);
			return new NamedGroupKey(year, StringTable.mYear + " " + year);
		}
	}
	
	public class MonthSelector : DateBasedKeySelector
	{
		public MonthSelector()
			: base(StringTable.mByMonth)
		{
		}
		public override NamedGroupKey extractKey(Date date)
		{
			// The key is the year, a dash and the padded month, so month 3 gives "<year>-03". The
			// label comes from date2MonthName alone.
			return new NamedGroupKey("" + DateHelper.date2Year(date) + "-" + DateBasedKeySelector.format(DateHelper.date2Month(date)), DateHelper.date2MonthName(date));
		}
	}
	
	public class WeekSelector : DateBasedKeySelector
	{
		public WeekSelector()
			: base(StringTable.mByWeek)
		{
		}
		public override NamedGroupKey extractKey(Date date)
		{
			System.String year = "" + DateHelper.date2Year(date);
			System.String weekNr = DateBasedKeySelector.format(DateHelper.date2WeekOfYear(date));
			System.String week = StringTable.mWeek + ' ';
			// The key joins the year and the padded week number, so week 7 gives "<year>-07". The
			// label is the week word and the padded number, without the year.
			return new NamedGroupKey(year + '-' + weekNr, week + weekNr);
		}
	}
}
