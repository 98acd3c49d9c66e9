/*
 * Turns strings into IntegerJava or DoubleJava values through converters chosen by destination
 * type; convert looks up the converter and casts its result, and throws when the type has none.
 */
using System;

namespace shared.valderen.util
{

	public class String2ValueConverter : java.lang.ObjectJava
	{
		public static IString2ValueConverter integerConverter = new String2ValueConverter.IntegerConverter();

		public static IString2ValueConverter doubleConverter = new String2ValueConverter.DoubleConverter();

		/// <summary>
		/// The cast fails when DestinationType does not match what the converter returns.
		/// </summary>
		public static DestinationType convert<DestinationType>(string value, java.lang.Class type) where DestinationType : class
		{
			IString2ValueConverter converter = getConverter(type);
			if (converter != null)
				return (DestinationType)converter.convertFromString(value);
			throw new Exception("No converter found for type \"" + type + "\"!");
		}

		/// <summary>
		/// Only these two types have converters; any other type gives null.
		/// </summary>
		public static IString2ValueConverter getConverter(java.lang.Class destinationType)
		{
			if (destinationType == typeof(java.lang.IntegerJava))
				return integerConverter;
			if (destinationType == typeof(java.lang.DoubleJava))
				return doubleConverter;
			return null;
		}

		public class IntegerConverter : IString2ValueConverter   
		{
			public virtual object convertFromString(String value)
			{
				return java.lang.IntegerJava.valueOf(value);
			}
		}

		public class DoubleConverter : IString2ValueConverter
		{
			public virtual object convertFromString(String value)
			{
				return java.lang.DoubleJava.valueOf(value);
			}
		}
	}

}
