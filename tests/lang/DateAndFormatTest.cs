/*
 * Three checks of converted runtime helpers: the FTP listing date, equality of java.util.Date, and
 * Java format strings turned into numbered .NET placeholders.
 */
using System;
using NUnit.Framework;

namespace tests.lang
{
	/// <summary>
	/// Code of the map core that rests on the runtime's Calendar and regex.
	/// </summary>
	public class DateAndFormatTest
	{
		[Test]
		public void ftpListingShowsMonthDayAndTime()
		{
			DateTime local = DateTime.Now.Date.AddDays(-10).AddHours(9).AddMinutes(7);
			string listed = valderen.ftp.server.DateUtils.getUnixDate(new java.util.Date(local));
			// The day is padded to width two, so the 5th reads " 5".
			string expected = valderen.ftp.server.DateUtils.MONTHS[local.Month - 1] + " " + local.Day.ToString().PadLeft(2) + " 09:07";
			Assert.AreEqual(expected, listed);
		}

		[Test]
		public void aDateEqualsOnlyAnotherDateOfTheSameMoment()
		{
			java.util.Date date = new java.util.Date(1000L);
			Assert.IsTrue(date.equals(new java.util.Date(1000L)));
			Assert.IsFalse(date.equals(new java.lang.ObjectJava()));
		}

		[Test]
		public void javaFormatBecomesNumberedPlaceholders()
		{
			// %d and %.1f become {0} and {1} in order of appearance, and %% becomes a single %.
			Assert.AreEqual("{0} km in {1} h%", shared.valderen.util.StringFormatConverter.toCsharpFormat("%d km in %.1f h%%"));
		}
	}
}
