/*
 * Writes a track by filling text templates read from the application directory, and reads KML by
 * scanning for coordinates inside LineString elements. Templates are cached per instance after the
 * first read, so later writes by the same object do not pick up changes to the template files.
 * Track coordinates fill the {coordinates} placeholder as space-separated lon,lat[,alt] tuples.
 * Points of interest are rendered one by one and joined into {pois}.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;

namespace dradevex
{
	public class TrackStorageKml : TrackStorageBase
	{

		private Dictionary<String, String> mLoadedTemplates = new Dictionary<String, String>();

		private String getTemplate(String name)
		{
			if (mLoadedTemplates.ContainsKey(name))
			{
				return mLoadedTemplates[name];
			}

			StringBuilder sb = new StringBuilder();
			String fullName = Path.Combine(dradevex.util.ImageManager.getApplicationDir(), name);
			using (StreamReader sr = new StreamReader(fullName))
			{
				while (true)
				{
					String s = sr.ReadLine();
					if (s == null) break;
					sb.Append(s);
					// Line endings are normalised to a single \n.
					sb.Append("\n");
				}
			}
			mLoadedTemplates[name] = sb.ToString();
			return sb.ToString();
		}

		private String poi2kml(TrackPoint poi)
		{
			String poiTemplate = getTemplate("tpl.poi.kml");
			// Only the name is XML-escaped; Replace substitutes every occurrence of a placeholder
			// in the template.
			poiTemplate = poiTemplate.Replace("{name}", System.Security.SecurityElement.Escape(poi.Name));
			poiTemplate = poiTemplate.Replace("{lat}", Coordinate.convert(poi.getLatitude()));
			poiTemplate = poiTemplate.Replace("{lon}", Coordinate.convert(poi.getLongitude()));
			return poiTemplate;
		}

		public override void writeTrack(Track trk, String filename)
		{

			String trackTemplate = getTemplate("tpl.kml");


			StringBuilder sbCoord = new StringBuilder();
			StringBuilder sbPois = new StringBuilder();

			for (int i = 0; i < trk.getTrackPointCount(); i++)
			{

				TrackPoint p = trk.getTrackPoint(i);
				if (p.isPoi())
				{
					if (!IsNoWaypoints()) sbPois.Append(poi2kml(p));
					continue;
				}

				// KML order is longitude, latitude, then an optional altitude; each tuple ends
				// with a space.
				sbCoord.Append(Coordinate.convert(p.getLongitude()));
				sbCoord.Append(",");
				sbCoord.Append(Coordinate.convert(p.getLatitude()));
				if (!IsNoHeightMeters())
				{
					sbCoord.Append(",");
					sbCoord.Append(Coordinate.convert(p.getAltitude()));
				}
				sbCoord.Append(" ");
			}

			String result = trackTemplate.Replace("{coordinates}", sbCoord.ToString());
			result = result.Replace("{pois}", sbPois.ToString());
			// The document name is the file name without its folder or extension.
			result = result.Replace("{name}", Path.GetFileNameWithoutExtension(filename));

			StreamWriter writer = new StreamWriter(filename);
			writer.WriteLine(result);
			writer.Close();
		}

		/// <summary>
		/// Forces '.' as the decimal separator, so parsing does not depend on the current culture.
		/// </summary>
		static NumberFormatInfo formatProvider = new NumberFormatInfo() { NumberDecimalSeparator = "." };

		public override void readTrack(String filename, Track dstTrack)
		{

			// True between a LineString start tag and its end tag; coordinates anywhere else, such
			// as in Point placemarks, are ignored.
			bool readline = false;
			dstTrack.FileName = filename;

			using (StreamReader sr = new StreamReader(filename))
			{
				using (XmlReader xr = XmlReader.Create(sr))
				{
					while (xr.Read())
					{
						if (xr.IsStartElement() && xr.Name == "LineString")
						{
							readline = true;
						}
						else if (!xr.IsStartElement() && xr.Name == "LineString")
						{
							readline = false;
						}

						else if (readline && xr.IsStartElement() && xr.Name == "coordinates")
						{
							// Keeps only digits, space, '.', ',' and '-'; line breaks become spaces.
							string lstrCoords = replaceCharacters(xr.ReadString());
							// Splitting on single characters leaves empty entries for runs of
							// blanks; those are skipped below.
							string[] coordPairs = lstrCoords.Trim().Split(new char[] { ' ', '\n' });
							foreach (string coordPair in coordPairs)
							{

								string lstrCoordPair = coordPair.Trim();
								if (lstrCoordPair != "")
								{
									//Läuft die Schleife als letztes wegen des Newlines.
									string[] coords = lstrCoordPair.Split(new char[] { ',' });
									// E.g. "11.4,47.1,600" gives lon 11.4, lat 47.1, alt 600. A
									// pair without altitude gets 0, and fewer than two values
									// throw.
									double lon = Convert.ToDouble(coords[0], formatProvider);
									double lat = Convert.ToDouble(coords[1], formatProvider);
									double alt = 0;
									if (coords.Length >= 3)
									{
										alt = Convert.ToDouble(coords[2], formatProvider);
									}
									dstTrack.addTrackPoint(new TrackPoint(lat, lon, alt));
								}
							}
						}
					}
				}
			}
		}

		private static String replaceCharacters(String str)
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < str.Length; i++)
			{
				char curChar = str[i];
				// Every other character, letters included, is dropped.
				if ('0' <= curChar && curChar <= '9')
				{
					result.Append(curChar);
				}
				else if (curChar == ' ')
				{
					result.Append(curChar);
				}
				else if (curChar == '.' || curChar == '-')
				{
					result.Append(curChar);
				}
				else if (curChar == ',')
				{
					result.Append(curChar);
				}
				else if (curChar == '\n')
				{
					result.Append(' ');
				}
				else if (curChar == '\r')
				{
					result.Append(' ');
				}
			}
			return result.ToString();
		}

		public override FileFormat.eFileFormats getFormat()
		{
			return FileFormat.eFileFormats.kml;
		}

	}

}
