using System;
using System.Collections.Generic;
using System.IO;

namespace dradevex
{
	/// <summary>
	/// A track as the desktop reads it from a file and writes it to another: its points in order,
	/// waypoints and segment starts among them (TrackPoint).
	/// </summary>
	public class Track
	{
		private readonly List<TrackPoint> mPoints = new List<TrackPoint>();

		/// <summary>
		/// The file the track was read from.
		/// </summary>
		public string FileName { get; set; }
		public string Type { get; set; }

		public void addTrackPoint(TrackPoint point)
		{
			mPoints.Add(point);
		}

		public TrackPoint getTrackPoint(int i)
		{
			return mPoints[i];
		}

		public int getTrackPointCount()
		{
			return mPoints.Count;
		}

		/// <summary>
		/// Reads the file with the storage for its extension; the points are added to this track.
		/// </summary>
		public void load(string file)
		{
			getStorage(file).readTrack(file, this);
		}

		/// <summary>
		/// Writes the track in the format the file's extension names, without heights or without
		/// waypoints if asked.
		/// </summary>
		public void save(string file, bool noHeightMeters, bool noWaypoints)
		{
			ITrackStorage storage = getStorage(file);
			storage.setProperty(TrackStoragePropertyName.PropertyNoHeightMeters, noHeightMeters.ToString());
			storage.setProperty(TrackStoragePropertyName.PropertyNoWaypoints, noWaypoints.ToString());
			storage.writeTrack(this, file);
		}

		/// <summary>
		/// The NMEA log of the phone app is a text file ("nmea.txt").
		/// </summary>
		private static ITrackStorage getStorage(string file)
		{
			string ext = Path.GetExtension(file).TrimStart('.').ToLower();
			if (ext == "txt") ext = "nmea";
			ITrackStorage storage = null;
			if (Array.IndexOf(Enum.GetNames(typeof(FileFormat.eFileFormats)), ext) >= 0)
				storage = TrackStorageFactory.createStorage((FileFormat.eFileFormats)Enum.Parse(typeof(FileFormat.eFileFormats), ext));
			if (storage == null)
				throw new Exception("Das Dateiformat \"" + Path.GetExtension(file) + "\" wird nicht unterstützt!");
			return storage;
		}
	}
}
