/*
 * Maps a file format to a new storage object and describes the known track file extensions. The
 * extension table is used both as a membership test and as a file-dialog filter string.
 * getTrackExtentions is the single list that isKnownTrackEtention and getTrackExtentionsStr read,
 * and it builds a new array on each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FileFormat = dradevex.FileFormat;

namespace dradevex
{

	public class FileExtentionMetainfo
	{
		public string Extention { get; private set; }
		public string Description { get; private set; }

		public FileExtentionMetainfo(string ext, string description)
		{
			Extention = ext;
			Description = description;
		}
	}



	public class TrackStorageFactory
	{
		public static ITrackStorage createStorage(FileFormat.eFileFormats format)
		{
			switch (format)
			{
				case FileFormat.eFileFormats.ovl:
					return new TrackStorageOvl();
				case FileFormat.eFileFormats.kml:
					return new TrackStorageKml();
				case FileFormat.eFileFormats.gpx:
					return new TrackStorageGpx();
				case FileFormat.eFileFormats.csv:
					return new TrackStorageCsv();
				case FileFormat.eFileFormats.nmea:
					return new TrackStorageNmea();
			}
			// Formats without a case here yield null, so callers must check the result.
			return null;
		}


		static public FileExtentionMetainfo[] getTrackExtentions()
		{
			return new FileExtentionMetainfo[]
			{
				new FileExtentionMetainfo("trk","ape@map Track"),
				new FileExtentionMetainfo("gpx","GPX Track"),
				new FileExtentionMetainfo("ovl","Ascii Overlay"),
				new FileExtentionMetainfo("kml","Google KML Datei"),
				new FileExtentionMetainfo("tk","Kompass Track"),
				new FileExtentionMetainfo("csv","CSV File"),
			};
		}


		static public bool isKnownTrackEtention(String ext)
		{
			// A value containing a dot, such as "C:\a\b.GPX", is cut to its extension ".GPX". The
			// dot is then dropped and the text lowered, giving "gpx" for the lookup.
			if(ext.IndexOf(".")>=0)
				ext = Path.GetExtension(ext);
			if (ext.startsWith("."))
				ext = ext.substring(1);
			ext = ext.ToLower();
			return getTrackExtentions().Any(elem => elem.Extention == ext);
		}

		static public String getTrackExtentionsStr(bool includeAll, bool gpxFirst)
		{
			FileExtentionMetainfo[] trackExtensions = getTrackExtentions();

			List<FileExtentionMetainfo> lstExtensions = new List<FileExtentionMetainfo>();

			if (gpxFirst)
			{
				var gpx_arr = trackExtensions.Where(cur => cur.Extention == "gpx").ToArray();
				lstExtensions.AddRange(gpx_arr);
				// With gpxFirst the gpx entry moves to the front, so it comes even before the
				// all-files entry added next.
				trackExtensions = trackExtensions.Where(cur => cur.Extention != "gpx").ToArray();

			}

			if (includeAll)
			{
				lstExtensions.Add(new FileExtentionMetainfo("*", "Alle Dateien(*.*)"));
			}

			lstExtensions.AddRange(trackExtensions);
			

			StringBuilder sb = new StringBuilder();
			foreach (FileExtentionMetainfo curInfo in lstExtensions)
			{
				// Each entry adds "Description (*.ext)|*.ext", joined by "|", e.g. "GPX Track
				// (*.gpx)|*.gpx".
				if (sb.Length > 0) sb.Append("|");
				sb.Append(curInfo.Description + " (*." + curInfo.Extention + ")|*." + curInfo.Extention);
			}
			return sb.ToString();
		}
	}
}
