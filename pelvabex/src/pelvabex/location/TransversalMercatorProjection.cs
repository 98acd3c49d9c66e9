using System;
using java.lang;
using shared.valderen.location;

namespace pelvabex.location
{
	/// <summary>
	/// The UTM projection of maps referenced in UTM ("UTM" or "UTM,zone"; without a zone the zone
	/// of the first reference point), and the UTM and UTMREF (MGRS) conversions of the coordinate
	/// display and entry. All on WGS-84.
	/// </summary>
	public class TransversalMercatorProjection : MapProjectionBase
	{
		/// <summary>Column letters of the 100 km squares, by zone number modulo 3.</summary>
		public static readonly string[] MGRS_COLUMN_LETTERS = { "STUVWXYZ", "ABCDEFGH", "JKLMNPQR" };
		/// <summary>Row letters of the 100 km squares; even zones start 5 letters later.</summary>
		public const string MGRS_ROW_LETTERS = "ABCDEFGHJKLMNPQRSTUV";

		public int mZone;
		public bool mSouthern;

		public TransversalMercatorProjection(string[] parameters, ReferenceSection[] reference_sections) : base(reference_sections)
		{
			if (parameters != null && parameters.Length > 1 && System.StringEx.trim(parameters[1]).Length > 0)
			{
				mZone = IntegerJava.parseInt(System.StringEx.trim(parameters[1]));
			}
			else if (mRefsection != null)
			{
				mZone = mRefsection.mUtmZone;
			}
			if (mRefsection != null)
			{
				mSouthern = mRefsection.mRefPoints[0].mWorldCoordinate.getLatitude() < 0;
				init();
			}
		}

		public override double[] ll2xy(double lat, double lon)
		{
			double[] en = UTMUtils.toUtm(ReferenceEllipsoids.WGS_84, lat, lon, mZone);
			// A map south of the equator keeps its false northing also for points north of it.
			if (mSouthern && lat >= 0)
			{
				en[1] += UTMUtils.FALSE_NORTHING_SOUTH;
			}
			return en;
		}

		public override double[] xy2ll(double E, double N)
		{
			return UTMUtils.toLatLon(ReferenceEllipsoids.WGS_84, E, N, mZone, mSouthern);
		}

		public static int lon2zone(double lon)
		{
			return UTMUtils.getZoneNumber(0, lon);
		}

		/// <summary>Easting (index 0) and northing (index 1) in the zone of the position.</summary>
		public static double[] ll2utm(double lat, double lon)
		{
			return UTMUtils.toUtm(ReferenceEllipsoids.WGS_84, lat, lon, UTMUtils.getZoneNumber(lat, lon));
		}

		/// <summary>Latitude (index 0) and longitude (index 1) of a northern grid position.</summary>
		public static double[] utm2ll(double easting, double northing, int zone)
		{
			return UTMUtils.toLatLon(ReferenceEllipsoids.WGS_84, easting, northing, zone, false);
		}

		public static string getZoneString(double lat, double lon)
		{
			return "" + UTMUtils.getZoneNumber(lat, lon) + UTMUtils.getZoneLetter(lat);
		}

		/// <summary>
		/// Zone and band, easting and northing in whole metres, e.g. "32T" sep "E 500000" sep
		/// "N 5000000"; any failure gives an error string instead.
		/// </summary>
		public static string ll2utmString(double lat, double lon, char sep_char)
		{
			try
			{
				double[] en = ll2utm(lat, lon);
				StringBuffer str = new StringBuffer();
				str.append(getZoneString(lat, lon));
				str.append(sep_char);
				str.append("E ");
				str.append(StringJava.valueOf((int) en[0]));
				str.append(sep_char);
				str.append("N ");
				str.append(StringJava.valueOf((int) en[1]));
				return str.ToString();
			}
			catch (System.Exception)
			{
				return "ERR-UTM!";
			}
		}

		public static string[] ll2utmStringSegments(double lat, double lon)
		{
			try
			{
				double[] en = ll2utm(lat, lon);
				return new string[] { "Z", getZoneString(lat, lon), "E", StringJava.valueOf((int) en[0]), "N", StringJava.valueOf((int) en[1]) };
			}
			catch (System.Exception)
			{
				return new string[] { "ERR-UTM(2)!", "" };
			}
		}

		/// <summary>
		/// The 100 km square letters and the 5-digit easting and northing within it, as
		/// [square, easting, northing].
		/// </summary>
		public static string[] ll2utmref(double lat, double lon)
		{
			int zone = UTMUtils.getZoneNumber(lat, lon);
			double[] en = UTMUtils.toUtm(ReferenceEllipsoids.WGS_84, lat, lon, zone);
			int e100k = (int) System.Math.Floor(en[0] / 100000);
			int n100k = (int) System.Math.Floor(en[1] / 100000);
			string columns = MGRS_COLUMN_LETTERS[zone % 3];
			char column = columns[(e100k - 1 + columns.Length) % columns.Length];
			int rowOffset = zone % 2 == 0 ? 5 : 0;
			char row = MGRS_ROW_LETTERS[(n100k + rowOffset) % MGRS_ROW_LETTERS.Length];
			int e = (int) (en[0] - e100k * 100000.0);
			int n = (int) (en[1] - n100k * 100000.0);
			return new string[] { "" + column + row, pad5(e), pad5(n) };
		}

		private static string pad5(int v)
		{
			string s = StringJava.valueOf(v);
			while (s.Length < 5)
			{
				s = "0" + s;
			}
			return s;
		}

		/// <summary>
		/// UTMREF/MGRS, e.g. "32T MN" sep "00000 00000"; without the zone only the square and the
		/// digits. Any failure gives an error string instead.
		/// </summary>
		public static string ll2utmrefString(double lat, double lon, bool with_zone, char sep_char)
		{
			try
			{
				string[] r = ll2utmref(lat, lon);
				StringBuffer str = new StringBuffer();
				if (with_zone)
				{
					str.append(getZoneString(lat, lon));
					str.append(' ');
				}
				str.append(r[0]);
				str.append(sep_char);
				str.append(r[1]);
				str.append(' ');
				str.append(r[2]);
				return str.ToString();
			}
			catch (System.Exception)
			{
				return "ERR-UTMREF!";
			}
		}

		public static string[] ll2utmrefStringSegments(double lat, double lon)
		{
			try
			{
				string[] r = ll2utmref(lat, lon);
				return new string[] { "Z", getZoneString(lat, lon) + " " + r[0], "E", r[1], "N", r[2] };
			}
			catch (System.Exception)
			{
				return new string[] { "ERR-UTMREF(2)!", "" };
			}
		}

		/// <summary>
		/// Reads a UTMREF/MGRS reference ("32TMN0000000000", spaces allowed, 1 to 5 digits per
		/// axis) and returns latitude (index 0) and longitude (index 1) of its south-west corner.
		/// </summary>
		public static double[] parseUtmrefString(string str)
		{
			string s = str.Replace(" ", "").Replace("\n", "").Replace("\t", "").ToUpper();
			int i = 0;
			while (i < s.Length && i < 2 && char.IsDigit(s[i]))
			{
				i++;
			}
			if (i == 0 || s.Length < i + 3)
			{
				throw new IllegalArgumentException("UTMREF: " + str);
			}
			int zone = IntegerJava.parseInt(s.Substring(0, i));
			char band = s[i];
			char column = s[i + 1];
			char row = s[i + 2];
			string digits = s.Substring(i + 3);
			int bandIndex = UTMUtils.BAND_LETTERS.IndexOf(band);
			string columns = MGRS_COLUMN_LETTERS[zone % 3];
			int columnIndex = columns.IndexOf(column);
			int rowIndex = MGRS_ROW_LETTERS.IndexOf(row);
			if (zone < 1 || zone > 60 || bandIndex < 0 || columnIndex < 0 || rowIndex < 0 || digits.Length % 2 != 0 || digits.Length > 10)
			{
				throw new IllegalArgumentException("UTMREF: " + str);
			}
			for (int k = 0; k < digits.Length; k++)
			{
				if (!char.IsDigit(digits[k]))
				{
					throw new IllegalArgumentException("UTMREF: " + str);
				}
			}
			int half = digits.Length / 2;
			double scale = System.Math.Pow(10, 5 - half);
			double e = half > 0 ? IntegerJava.parseInt(digits.Substring(0, half)) * scale : 0;
			double n = half > 0 ? IntegerJava.parseInt(digits.Substring(half)) * scale : 0;

			double easting = (columnIndex + 1) * 100000.0 + e;
			int rowOffset = zone % 2 == 0 ? 5 : 0;
			double northing = ((rowIndex - rowOffset + MGRS_ROW_LETTERS.Length) % MGRS_ROW_LETTERS.Length) * 100000.0 + n;
			// The row letters repeat every 2000 km; the band's southern edge picks the cycle.
			bool southern = band < 'N';
			double bandLat = -80 + bandIndex * 8;
			double minNorthing = UTMUtils.toUtm(ReferenceEllipsoids.WGS_84, bandLat, UTMUtils.getCentralMeridian(zone), zone)[1];
			if (!southern && bandLat == 0)
			{
				minNorthing = 0;
			}
			minNorthing = minNorthing - 100000;
			while (northing < minNorthing)
			{
				northing += 2000000;
			}
			return UTMUtils.toLatLon(ReferenceEllipsoids.WGS_84, easting, northing, zone, southern);
		}
	}
}
