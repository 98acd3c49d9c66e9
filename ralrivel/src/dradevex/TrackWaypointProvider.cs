using System.Collections.Generic;

namespace dradevex
{
	/// <summary>
	/// The location provider built into the program, found by PluginManagerNet in the entry
	/// assembly: the waypoints (named points) of a track file, read as Track.load reads it. Of the
	/// track readers only GPX (wpt) and CSV (rows with a name) yield named points.
	/// </summary>
	public class TrackWaypointProvider : INamedLocationProvider
	{
		private readonly List<TrackPoint> mWaypoints = new List<TrackPoint>();
		private int mNext;

		public static string getPluginDescription()
		{
			return "Wegpunkte";
		}

		public static string[] getPluginFileExtentions()
		{
			return new string[] { "gpx", "csv" };
		}

		public TrackWaypointProvider(string file)
		{
			Track track = new Track();
			track.load(file);
			for (int i = 0; i < track.getTrackPointCount(); i++)
			{
				if (track.getTrackPoint(i).isPoi()) mWaypoints.Add(track.getTrackPoint(i));
			}
		}

		public INamedLocation moveNext()
		{
			return mNext < mWaypoints.Count ? new Waypoint(mWaypoints[mNext++]) : null;
		}

		public void reset()
		{
			mNext = 0;
		}

		public NamedLocationProviderProperties getProperties()
		{
			return new NamedLocationProviderProperties();
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// A waypoint as a place: its name and position; a track point has no description, link,
		/// country or kind.
		/// </summary>
		private class Waypoint : INamedLocation
		{
			private readonly TrackPoint mPoint;

			public Waypoint(TrackPoint point)
			{
				mPoint = point;
			}

			public Coordinate getCoordinate()
			{
				return mPoint;
			}

			public string getName()
			{
				return mPoint.Name;
			}

			public string getDescription()
			{
				return "";
			}

			public string getInfoUrl()
			{
				return null;
			}

			public string getCountryCode()
			{
				return null;
			}

			public LocationType getLocationType()
			{
				return LocationType.Undefined;
			}
		}
	}
}
