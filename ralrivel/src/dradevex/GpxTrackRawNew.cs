using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace dradevex
{
	/// <summary>
	/// A list of points of a GPX file: the waypoints (Type "wpt"), a route ("rte") or a track
	/// ("trk"), in the order of the file.
	/// </summary>
	public class GpxTrackRawNew
	{
		public string Type { get; private set; }
		public List<GpxTrackPointRawNew> Points { get; private set; }

		private GpxTrackRawNew(string type)
		{
			Type = type;
			Points = new List<GpxTrackPointRawNew>();
		}

		/// <summary>
		/// The first reader: one list per track, its segments joined.
		/// </summary>
		public static List<GpxTrackRawNew> getTracks(string filename)
		{
			return read(filename, false);
		}

		/// <summary>
		/// One list per track segment, so a track of two segments gives two lists.
		/// </summary>
		public static List<GpxTrackRawNew> getTracksNew(string filename)
		{
			return read(filename, true);
		}

		/// <summary>
		/// All waypoints go into one list, which comes after the routes and tracks, so that the
		/// first track is the first list (TrackStorageGpx starts a new segment with every further
		/// list).
		/// </summary>
		private static List<GpxTrackRawNew> read(string filename, bool perSegment)
		{
			var result = new List<GpxTrackRawNew>();
			GpxTrackRawNew waypoints = null;
			GpxTrackRawNew current = null;
			using (XmlReader xr = XmlReader.Create(filename, new XmlReaderSettings { IgnoreComments = true, DtdProcessing = DtdProcessing.Ignore }))
			{
				while (xr.Read())
				{
					if (xr.NodeType != XmlNodeType.Element) continue;
					switch (xr.LocalName)
					{
						case "wpt":
							if (waypoints == null) waypoints = new GpxTrackRawNew("wpt");
							waypoints.Points.Add(readPoint(xr));
							break;
						case "rte":
							current = new GpxTrackRawNew("rte");
							result.Add(current);
							break;
						case "trk":
							current = null;
							break;
						case "trkseg":
							if (current == null || current.Type != "trk" || perSegment)
							{
								current = new GpxTrackRawNew("trk");
								result.Add(current);
							}
							break;
						case "rtept":
						case "trkpt":
							if (current == null)
							{
								current = new GpxTrackRawNew(xr.LocalName == "rtept" ? "rte" : "trk");
								result.Add(current);
							}
							current.Points.Add(readPoint(xr));
							break;
					}
				}
			}
			if (waypoints != null) result.Add(waypoints);
			return result;
		}

		/// <summary>
		/// Reads the point the reader stands on, up to its end element.
		/// </summary>
		private static GpxTrackPointRawNew readPoint(XmlReader xr)
		{
			var point = new GpxTrackPointRawNew { LatStr = xr.GetAttribute("lat"), LonStr = xr.GetAttribute("lon") };
			if (xr.IsEmptyElement) return point;
			int depth = xr.Depth;
			xr.Read();
			while (!xr.EOF && !(xr.NodeType == XmlNodeType.EndElement && xr.Depth == depth))
			{
				if (xr.NodeType == XmlNodeType.Element)
				{
					switch (xr.LocalName)
					{
						case "ele": point.AltStr = readText(xr); continue;
						case "time": point.TimeStr = readText(xr); continue;
						case "hr": point.HrStr = readText(xr); continue;
						case "name": point.NameStr = readText(xr); continue;
						case "cmt": point.CmtStr = readText(xr); continue;
						case "sym": point.SymStr = readText(xr); continue;
					}
				}
				xr.Read();
			}
			return point;
		}

		/// <summary>
		/// The element's text; the reader then stands on the node after it.
		/// </summary>
		private static string readText(XmlReader xr)
		{
			if (xr.IsEmptyElement)
			{
				xr.Read();
				return "";
			}
			return xr.ReadElementContentAsString().Trim();
		}
	}
}
