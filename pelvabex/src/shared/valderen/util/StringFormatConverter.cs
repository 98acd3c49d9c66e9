using System;

using java.util.regex;

namespace shared.valderen.util
{

	public class StringFormatConverter : java.lang.ObjectJava
	{
		internal StringFormatConverter() //  some may not instantiabel classes.
		{
		}

		public static Pattern pattern = java.util.regex.Pattern.compile("([^%]*)%([0-9.]*)([dfs%])");

		/// <summary>
		/// Replaces each %d, %f, %s, with any digits or dots in between, by numbered placeholders
		/// {0}, {1} and so on in order. "%%" becomes "%" and does not advance the counter. The number
		/// pattern is discarded.
		/// </summary>
		public static String toCsharpFormat(String javaFormat)
		{
			Matcher m = pattern.matcher(javaFormat);
			java.lang.StringBuilder csFormat = new java.lang.StringBuilder();
			int i = 0; // nr
			int end = 0;
			while (m.find())
			{
				String prolog = m.group(1);
				String numberPattern = m.group(2);
				String formatChar = m.group(3);
				csFormat.append(prolog);
				csFormat.append(toCShapFormatOne(i, numberPattern, StringEx.charAt(formatChar, 0)));
				end = m.end();
				if (StringEx.charAt(formatChar, 0) != '%')
					i++;
			}
			// If nothing matched, end stays 0 and the whole input is appended.
			if (end >= 0)
				csFormat.append(StringEx.substring(javaFormat,end));
			return csFormat.ToString();
		}

		public static String toCShapFormatOne(int nr, String numberPattern, char formatChar)
		{
			if (formatChar == '%')
				return "%";
			return "{" + nr + "}";
		}

	}

}
