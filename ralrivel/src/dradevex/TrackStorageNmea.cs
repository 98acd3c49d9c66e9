/*
 * Fills a Track from a line-based text log by reading the file as ASCII line by line and adding
 * one point per line that createTrackPoint can parse; writing is not supported and throws. A
 * parseable line holds a timestamp, then "LOC:", then lat, lon and alt parameters.
 */
using System;
using System.IO;
using System.Text;
using shared.valderen.util;
using System.IO.Compression;

namespace dradevex
{
	/// <summary>
	/// Reading nmea logs
	/// </summary>
	public class TrackStorageNmea: TrackStorageBase
	{
		public override void writeTrack(Track trk, string filename)
		{
			throw new Exception("Not supported!");
		}

        /// <summary>
        /// lese die datei
        /// </summary>
        public override void readTrack(string filename, Track dstTrack)
        {   
            dstTrack.FileName = filename;
						
            using (StreamReader sr = new StreamReader(filename, Encoding.ASCII))
            {
                while(true)
                {
                    string line = sr.ReadLine();

                    if (line == null) break;

                    TrackPoint trackPoint = createTrackPoint(line);

	                if (trackPoint != null)
	                {
	                    dstTrack.addTrackPoint(trackPoint);
	                }
                }                
            }
        }

		public override FileFormat.eFileFormats getFormat()
		{
			return FileFormat.eFileFormats.nmea;
		}


		private static TrackPoint createTrackPoint(string line)
		{
			int pos = line.IndexOf("LOC:");

			// A line without "LOC:", or one that starts with it and so has no timestamp, yields
			// null and is skipped.
			if (pos > 0)
			{
				// pos - 1 drops the one separator character just before "LOC:".
				string strDateTime = line.Substring(0, pos - 1);
				string strLoc = line.Substring(pos + 4).Trim();

				ParameterHash h = new ParameterHash(strLoc);
				// Any missing coordinate key becomes 0.
				double lat = h.getDouble("lat", 0);
				double lon = h.getDouble("lon", 0);
				double alt = h.getDouble("alt", 0);

				TrackPoint tp = new TrackPoint(lat, lon, alt);
				// ParseExact throws if the text does not match the pattern exactly, which ends
				// readTrack.
				tp.TimeStamp = DateTime.ParseExact(strDateTime, "dd.MM.yyyy HH:mm:ss", null);

				return tp;

			}

			return null;
		}

	}
}
