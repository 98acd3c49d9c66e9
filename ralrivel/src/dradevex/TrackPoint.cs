using System;

namespace dradevex
{
	/// <summary>
	/// A point of a track. A point with a name is a waypoint, except the name CmdNewSegment, which
	/// makes the point the first of a new segment.
	/// </summary>
	public class TrackPoint : Coordinate
	{
		public const string CmdNewSegment = "#CMDNewSegment";

		public TrackPoint(double latitude, double longitude, double altitude)
			: base(latitude, longitude, altitude)
		{
		}

		/// <summary>
		/// Numbers with '.' as decimal separator, as file formats write them; a missing altitude
		/// is 0.
		/// </summary>
		public TrackPoint(string latitude, string longitude, string altitude)
			: this(ConvertEx.ToDouble(latitude), ConvertEx.ToDouble(longitude), String.IsNullOrEmpty(altitude) ? 0 : ConvertEx.ToDouble(altitude))
		{
		}

		public TrackPoint(Coordinate c)
			: base(c)
		{
		}

		public double Latitude { get { return getLatitude(); } }
		public double Longitude { get { return getLongitude(); } }
		public double Altitude { get { return getAltitude(); } }

		/// <summary>
		/// Ticks 0 means the point has no time.
		/// </summary>
		public DateTime TimeStamp { get; set; }
		public string Name { get; set; }
		public string Symbol { get; set; }
		/// <summary>
		/// Heart rate in beats per minute, 0 when not recorded.
		/// </summary>
		public int Pulse { get; set; }

		public bool isNewSegment()
		{
			return Name == CmdNewSegment;
		}

		public bool isPoi()
		{
			return !String.IsNullOrEmpty(Name) && !isNewSegment();
		}
	}
}
