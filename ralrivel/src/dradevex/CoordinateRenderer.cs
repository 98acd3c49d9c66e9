/*
 * Renders a coordinate as "B: ... L: ..." text, latitude first, in one of four degree layouts. An
 * instance holds a chosen layout, which defaults to seconds with two decimals, and passes it to
 * the static renderer. GetFormats pairs each layout with a display label. For the layouts that use
 * minutes, a negative value gets a leading minus and is rendered from its absolute value.
 */
using System;

namespace dradevex
{
	class CoordinateRenderer
	{
		public DestinationFormat Format { get; set; }

		public CoordinateRenderer() 
		{
			Format = DestinationFormat.DD_MM_SS_SS;
		}


		public string ToString(Coordinate coord)
		{
			return ToString(coord, Format);
		}

		/// <summary>
		/// Selects how degrees are split into minutes and seconds in the display string.
		/// </summary>
		public enum DestinationFormat
		{
			DD_DDDDDD,
			DD_MM_MMMM,
			DD_MM_SS,
			DD_MM_SS_SS
		}

		/// <summary>
		/// Pairs a layout with its label, and ToString returns the label so that a list control
		/// displays it.
		/// </summary>
		public class FormatAndDescription
		{
			public DestinationFormat Format { get; private set; }
			public string Description { get; private set; }

			public FormatAndDescription(DestinationFormat format, string description)
			{
				Format = format;
				Description = description;
			}

			public override string ToString()
			{
				return Description;
			}
		}


		public static FormatAndDescription[] GetFormats()
		{
			return new FormatAndDescription[]
			{
				new FormatAndDescription(DestinationFormat.DD_DDDDDD,"DD.DDDDDD°"), 
				new FormatAndDescription(CoordinateRenderer.DestinationFormat.DD_MM_MMMM,"DD°MM.MMMM''"),
				new FormatAndDescription(CoordinateRenderer.DestinationFormat.DD_MM_SS,"DD°MM'SS''"),
				new FormatAndDescription(CoordinateRenderer.DestinationFormat.DD_MM_SS_SS,"DD°MM'SS.SS''")
			};
		}

		public static string ToString(Coordinate coord, DestinationFormat format)
		{
			// A null coordinate renders as an empty string, without the "B:"/"L:" labels.
			if (coord == null) return "";
			else
				return "B: " + ToString(coord.getLatitude(),format)
					+ " L: " + ToString(coord.getLongitude(), format);
		}



		static string ToString(double value, DestinationFormat format)
		{
			// Degrees with minutes (and seconds) show the sign once, in front of the degrees.
			if (value < 0 && format != DestinationFormat.DD_DDDDDD) return "-" + ToString(-value, format);
			switch (format)
			{
				case DestinationFormat.DD_DDDDDD:
					// Here the sign comes from the number format itself, so -7.5 gives
					// "-07.500000°".
					return String.Format("{0:00.000000}°", value);

				case DestinationFormat.DD_MM_MMMM:
				{
					// The value is never negative here, so the int cast acts as floor. For
					// example, 47.2625 gives 47 degrees and 15.75 minutes, shown as "47°15.7500'".
					int degrees = (int)value;
					double minutes = (value - degrees) * 60;
					return String.Format("{0:00}°{1:00.0000}'",degrees,minutes);
				}

				case DestinationFormat.DD_MM_SS:
				{
					int degrees = (int)value;
					double minutes = (value - degrees) * 60;
					int wholeMinutes = (int)minutes;
					// Example: 47.2625 gives 47°, 15.75' and 45 seconds, shown as 47°15'45''.
					double seconds = (minutes - wholeMinutes) * 60;
					// Seconds are truncated, not rounded.
					return String.Format("{0:00}°{1:00}'{2:00}''",degrees,wholeMinutes,(int)seconds);
				}

				case DestinationFormat.DD_MM_SS_SS:
				{
					int degrees = (int)value;
					double minutes = (value - degrees) * 60;
					int wholeMinutes = (int)minutes;
					double seconds = (minutes - wholeMinutes) * 60;
					return String.Format("{0:00}°{1:00}'{2:00.00}''", degrees, wholeMinutes, seconds);
				}
			}

			// This is reached only for an enum value that has no case above.
			return value.ToString();
		}
	}
}
