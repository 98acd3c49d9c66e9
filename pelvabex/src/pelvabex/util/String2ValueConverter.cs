/*
 * Turns a string into an IntegerJava or DoubleJava value: convert asks getConverter for the
 * converter that matches the requested type, then casts the converted object to DestinationType. A
 * type without a converter makes convert throw.
 */
using java.lang;

namespace pelvabex.util
{
	/// <summary>
	/// Converter for strings to basic data types (DataAccess)
	/// </summary>
	public class String2ValueConverter : ObjectJava
	{
		public static DestinationType convert<DestinationType>(string value, Class type) where DestinationType:class
		{
			object o = null;
			IString2ValueConverter converter = getConverter(type);
			if (converter != null)
			{
				o = converter.convertFromString(value);
				// The cast fails when DestinationType does not match what the chosen converter
				// returns.
				return (DestinationType)o;
			}
			throw new System.Exception("No converter found for type \"" + type + "\"!");
		}

		public static IString2ValueConverter integerConverter = new IntegerConverter();
		public class IntegerConverter : IString2ValueConverter
		{
			public virtual object convertFromString(string value)
			{
				return IntegerJava.valueOf(value);
			}
		}

		public static IString2ValueConverter doubleConverter = new DoubleConverter();
		public class DoubleConverter : IString2ValueConverter
		{
			public virtual object convertFromString(string value)
			{
				return DoubleJava.valueOf(value);
			}
		}

		/// <summary>
		/// Only these two types are matched. Any other type gives null.
		/// </summary>
		public static IString2ValueConverter getConverter(Class destinationType)
		{
			if (destinationType == typeof(IntegerJava))
			{
				return integerConverter;
			}
			if (destinationType == typeof(DoubleJava))
			{
				return doubleConverter;
			}
			return null;
		}

	}

}
