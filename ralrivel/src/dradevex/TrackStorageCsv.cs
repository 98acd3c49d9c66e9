/*
 * Writes a track's points to a semicolon-separated text file and reads such files back into a
 * Track. The no-heights and no-waypoints flags come from TrackStorageBase and only affect writing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace dradevex
{
	/// <summary>
	/// Tracks as text tables, one point a line: latitude;longitude;altitude;time;name, numbers
	/// with '.', the time as "yyyy-MM-ddTHH:mm:ssZ" or empty. The first line names the columns.
	/// Reading also takes ',' between the values and skips lines that hold no point.
	/// </summary>
	public class TrackStorageCsv : TrackStorageBase
	{
		private const string Header = "Breite;Länge;Höhe;Zeit;Name";

		public override void writeTrack(Track trk, String filename)
		{
			using (StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8))
			{
				sw.WriteLine(Header);
				for (int i = 0; i < trk.getTrackPointCount(); i++)
				{
					TrackPoint p = trk.getTrackPoint(i);
					// Only named points are dropped when waypoints are off; segment starts have
					// isPoi false, so they stay.
					if (p.isPoi() && IsNoWaypoints()) continue;
					// Ticks 0 leaves the time column empty. A ';' inside a name becomes ',', so
					// every line keeps five columns.
					sw.WriteLine(Coordinate.convert(p.getLatitude()) + ";" + Coordinate.convert(p.getLongitude())
						+ ";" + (IsNoHeightMeters() ? "" : Coordinate.convert(p.getAltitude()))
						+ ";" + (p.TimeStamp.Ticks != 0 ? p.TimeStamp.ToString("s") + "Z" : "")
						+ ";" + (p.Name ?? "").Replace(";", ","));
				}
			}
		}

		public override void readTrack(String filename, Track dstTrack)
		{
			dstTrack.FileName = filename;
			foreach (string line in File.ReadAllLines(filename, Encoding.UTF8))
			{
				// The separator is chosen per line: "47.1,11.2" holds no ';', so it splits on ','
				// and yields a point with altitude 0. The header line fails the number parse of
				// its first column and is skipped.
				string[] values = line.Split(line.IndexOf(';') >= 0 ? ';' : ',');
				double lat, lon;
				if (values.Length < 2 || !parse(values[0], out lat) || !parse(values[1], out lon)) continue;
				double alt;
				// An empty altitude column, as written without heights, does not parse and gives
				// 0.
				TrackPoint p = new TrackPoint(lat, lon, values.Length > 2 && parse(values[2], out alt) ? alt : 0);
				DateTime time;
				if (values.Length > 3 && DateTime.TryParseExact(values[3].Trim(), "yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out time))
					p.TimeStamp = time;
				if (values.Length > 4 && values[4].Length > 0) p.Name = values[4];
				dstTrack.addTrackPoint(p);
			}
		}

		private static bool parse(string s, out double d)
		{
			// Invariant culture, so only '.' separates decimals, whatever the system's locale.
			return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
		}

		public override FileFormat.eFileFormats getFormat()
		{
			return FileFormat.eFileFormats.csv;
		}
	}
}
