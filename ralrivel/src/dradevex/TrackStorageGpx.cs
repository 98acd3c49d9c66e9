/*
 * Writes a track as GPX 1.1 text, line by line, and reads GPX through a raw parser, turning each
 * point list into track points. On writing, a point flagged as a segment start closes the current
 * trkseg, and named points are gathered as waypoints written after the trk element; the rest are
 * track points. The base-class options can suppress elevations and waypoints. On reading, each
 * list after the first starts a new segment by marking its first unnamed point with the
 * new-segment command, and unnamed waypoints get numbered names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using dradevex;
using System.Web;
using System.Web.Configuration;
using System.Xml.Serialization;

namespace dradevex
{
	public class TrackStorageGpx : TrackStorageBase
	{
		/// <summary>
		/// Parsed timestamps before this instant count as missing and are reset to zero ticks,
		/// which writePoints then leaves out.
		/// </summary>
		static private readonly DateTime TimeStampThreshold = new DateTime(1971, 1, 1, 1, 0, 0);

		/// <summary>
		/// Chooses the raw parser readTrack uses: getTracks when set, getTracksNew otherwise.
		/// </summary>
		public bool OldMode { get; set; }

		public override void writeTrack(Track trk, String filename)
		{
			using (StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8))
			{

				sw.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
				sw.WriteLine("<gpx xmlns=\"http://www.topografix.com/GPX/1/1\" creator=\"ape@map\" version=\"1.1\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:dklgpx=\"http://na.na.na/GPX/1/1\" xsi:schemaLocation=\"http://www.topografix.com/GPX/1/1 http://www.topografix.com/GPX/1/1/gpx.xsd\">");

				sw.WriteLine("<metadata>");
				sw.WriteLine("   <name>ape@map my Phone my Guide</name>");
				sw.WriteLine("</metadata>");

				List<TrackPoint> waypoints = new List<TrackPoint>();
				List<TrackPoint> trackpoints = new List<TrackPoint>();

				sw.WriteLine("<trk>");


				string name = "ape@map track";
				if (filename != null)
					name = Path.GetFileNameWithoutExtension(filename);

				sw.WriteLine("   <name>" + HttpUtility.HtmlEncode(name) + "</name>");

				for (int i = 0; i < trk.getTrackPointCount(); i++)
				{
					TrackPoint curPoint = trk.getTrackPoint(i);
					if (curPoint.isNewSegment())
					{
						// A segment start flushes the points gathered so far as their own trkseg,
						// which is empty if nothing was gathered yet. The start point is copied
						// with position and timestamp only, so its marker name is not written out.
						writePoints(filename, sw, trackpoints, true);
						trackpoints.Clear();
						trackpoints.Add(new TrackPoint(curPoint.Latitude, curPoint.Longitude, curPoint.Altitude) { TimeStamp = curPoint.TimeStamp });
						continue;
					}
					else if (curPoint.Name != null && curPoint.Name.Length > 0)
					{
						waypoints.Add(curPoint);
					}
					else
					{
						trackpoints.Add(curPoint);
					}
				}

				
				// Flushes the points after the last segment start as the final trkseg.
				writePoints(filename, sw, trackpoints, true);
				
				sw.WriteLine("</trk>");

				if (!IsNoWaypoints())
				{
					writePoints(filename, sw, waypoints, false);
				}
				sw.WriteLine("</gpx>");
			}
		}

		void writePoints(string filename, StreamWriter sw, List<TrackPoint> trkpts, bool is_track)
		{
			string trkpt = is_track ? "trkpt" : "wpt";
			if (is_track)
				sw.WriteLine("   <trkseg>");
			foreach (TrackPoint point in trkpts)
			{
				sw.WriteLine("      <" + trkpt + " lon=\"" + Coordinate.convert(point.getLongitude()) + "\" lat=\"" + Coordinate.convert(point.getLatitude()) + "\">");
				if (!IsNoHeightMeters()) sw.WriteLine("          <ele>" + Coordinate.convert(point.getAltitude()) + "</ele>");
				// Zero ticks means no timestamp. Otherwise the sortable "s" pattern is written
				// with a literal Z appended.
				if (point.TimeStamp.Ticks != 0) sw.WriteLine("          <time>" + point.TimeStamp.ToString("s") + "Z</time>");
				if (point.Name != null && point.Name.Length > 0)
				{
					sw.WriteLine("          <name>" + HttpUtility.HtmlEncode(point.Name) + "</name>");
				}
				sw.WriteLine("      </" + trkpt + ">");
			}
			if (is_track)
				sw.WriteLine("   </trkseg>");
		}

		public override void readTrack(String filename, Track dstTrack)
		{
			List<GpxTrackRawNew> gpxTracks = OldMode ? GpxTrackRawNew.getTracks(filename) : GpxTrackRawNew.getTracksNew(filename);

			dstTrack.FileName = filename;

			int cntWpts = 0;
			int cntTrack = 0;
			foreach (GpxTrackRawNew curTrack in gpxTracks)
			{
				dstTrack.Type = "track";
			
				bool isWaypointList = curTrack.Type == "wpt";
				// Each list after the first must open a new segment; the flag stays set until one
				// unnamed point has been marked.
				bool isNewSegment = cntTrack > 0;
				foreach (GpxTrackPointRawNew curPoint in curTrack.Points)
				{
					TrackPoint trkPoint = gpxRaw2TrackPoint(curPoint, !isWaypointList);

					if (isWaypointList)
					{
						if (trkPoint.Name == null || trkPoint.Name.Length == 0)
						{
							trkPoint.Name = "Wegpunkt " + cntWpts;
							cntWpts++;
						}
					}
					else
					{
						trkPoint.Name = null;
					}

					if (trkPoint != null)
					{
						if (isNewSegment)
						{
							if (trkPoint.Name == null || trkPoint.Name.Trim() == "")
							{
								// The segment marker lives in the point's name, so only an unnamed
								// point can carry it.
								trkPoint.Name = TrackPoint.CmdNewSegment;
								isNewSegment = false;
							}
						}

						dstTrack.addTrackPoint(trkPoint);
					}
				}
				cntTrack++;
			}
		}

		public override FileFormat.eFileFormats getFormat()
		{
			return FileFormat.eFileFormats.gpx;
		}

		/// <summary>
		/// With no_text the point's name is not read; readTrack asks so for every list but the
		/// waypoints.
		/// </summary>
		static TrackPoint gpxRaw2TrackPoint(GpxTrackPointRawNew point_raw, bool no_text)
		{
			TrackPoint result = new TrackPoint(point_raw.LatStr, point_raw.LonStr, point_raw.AltStr);
			if (!String.IsNullOrEmpty(point_raw.TimeStr))
			{
				try
				{
					String timeStr = point_raw.TimeStr;
					// Fractional seconds are cut off and a trailing Z is ensured, e.g.
					// "12:30:00.250" becomes "12:30:00Z". A string that still fails the exact
					// pattern is only logged, and the point keeps its default timestamp.
					int dotIndex = timeStr.IndexOf('.');
					if (dotIndex >= 0) timeStr = timeStr.Substring(0, dotIndex) + "Z";
					if (!timeStr.EndsWith("Z")) timeStr += "Z";
					result.TimeStamp = DateTime.ParseExact(timeStr, "yyyy-MM-ddTHH:mm:ssZ", null).ToUniversalTime();
					if (result.TimeStamp < TimeStampThreshold)
						result.TimeStamp = new DateTime(0);
				}
				catch (Exception exc)
				{
					Log.logErrorNoUi(exc.ToString());
				}
			}
			if (point_raw.HrStr != null) result.Pulse = ConvertEx.ToInt32(point_raw.HrStr);
			if (!no_text)
			{
				result.Name = point_raw.NameStr;
				// Only an empty name falls back to the comment text; a null name stays null.
				if (result.Name == "") result.Name = point_raw.CmtStr;
			}
			result.Symbol = point_raw.SymStr;
			return result;
		}


	}
}
