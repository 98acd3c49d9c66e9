/*
 * Parses a pair of coordinates from text into a Coordinate. Each half is a decimal number or
 * colon-separated degrees, minutes and seconds, and may end with a hemisphere letter. The letters
 * decide which half is the latitude; without them the first half is taken as latitude. Any parse
 * failure is logged and yields null.
 */
using System;
using shared.valderen.util;
using shared.valderen.location;
using java.lang;
using shared.valderen.log;
namespace shared.valderen.location
{
	public class CoordinateParser : ObjectJava

	{
		public class ParsedCoordinateValue : ObjectJava
		{
			public double value;
			public bool longitude;
			public bool latitude;

			public ParsedCoordinateValue(System.String str)
			{
				// Splits off a trailing hemisphere letter, if there is one.
				shared.valderen.util.StringPair valueAndHemisphere = shared.valderen.util.StringHelper.removeLastIfAny(str, "NnSsEeOoWw");
				value = toDouble(valueAndHemisphere.getFirst());
				if (valueAndHemisphere.getSecond() != null && valueAndHemisphere.getSecond().Length > 0)
				{
					System.String dir = valueAndHemisphere.getSecond().ToUpper();
					// N or S marks the value as a latitude, and E, O or W mark it as a longitude.
					// Without a letter, both flags stay false.
					latitude = "SN".IndexOf(dir) >= 0;
					longitude = !latitude;
					// S and W make the value negative; N, E and O (Ost, east) leave it positive.
					if ("SW".IndexOf(dir) >= 0)
					{
						value *= -1;
					}
				}
			}


			public virtual double toDouble(System.String str)
			{
				// Up to three colon-separated fields are read as degrees, minutes and seconds,
				// each weighted by a further 1/60: "12:30:36" gives 12 + 0.5 + 0.01 = 12.51.
				System.String[] values = StringHelper.split(str, ':', 3);
				double current = 1;
				double result = 0;
				foreach (System.String valueStr in values)
				{
					// Comma decimal separators become dots, and a trailing dot is dropped before
					// the number is parsed.
					System.String valueStr2 = StringHelper.removeLastIf(valueStr.Replace(',', '.'), '.');
					result += java.lang.DoubleJava.valueOf(valueStr2) * current;
					current /= 60;
				}
				return result;
			}
			public virtual bool isLongitude()
			{
				return longitude;
			}
			public virtual bool isLatitude()
			{
				return latitude;
			}
		}

		public static Coordinate parse(System.String value)
		{
			try
			{
				// Tries a space as the separator first and then a comma. Only the first two fields
				// are used.
				System.String[] values = shared.valderen.util.StringHelper.split(value, ' ', 4);
				if (values.Length < 2)
				{
					values = shared.valderen.util.StringHelper.split(value, ',', 4);
					if (values.Length < 2)
					{
						return null;
					}
				}
				System.String v0 = values[0].Trim();
				System.String v1 = values[1].Trim();
				if (v0.Length == 0 || v1.Length == 0)
				{
					return null;
				}
				ParsedCoordinateValue v0Parsed = new ParsedCoordinateValue(v0);
				ParsedCoordinateValue v1Parsed = new ParsedCoordinateValue(v1);
				// A longitude first, or a latitude second, means the text is in longitude,
				// latitude order, so the values are swapped to put the latitude first.
				if (v0Parsed.isLongitude() || v1Parsed.isLatitude())
				{
					return new Coordinate(v1Parsed.value, v0Parsed.value, 0f);
				}
				else
				{
					return new Coordinate(v0Parsed.value, v1Parsed.value, 0f);
				}
			}
			catch (System.Exception e)
			{
				ValderenLogger.error("Parsing value '" + value + "' failed: " + e.getMessage(), e);
				return null;
			}
		}
	}
}
