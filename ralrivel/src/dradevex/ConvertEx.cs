using System;
using System.Globalization;

namespace dradevex
{
	/// <summary>
	/// Number conversions that don't depend on the user's culture: always '.' as decimal
	/// separator, as the file formats want.
	/// </summary>
	public class ConvertEx
	{
		public static string ToString(double d)
		{
			return d.ToString(CultureInfo.InvariantCulture);
		}

		public static double ToDouble(string s)
		{
			return Convert.ToDouble(s, CultureInfo.InvariantCulture);
		}

		public static int ToInt32(string s)
		{
			return Convert.ToInt32(s, CultureInfo.InvariantCulture);
		}
	}
}
