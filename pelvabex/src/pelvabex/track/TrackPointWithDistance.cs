/*
 * Pairs waypoints with their distance from the map's current location and can sort them nearest
 * first using mergeSort with DistanceComparator. Without a map location, each distance is -1 and
 * the order is left unchanged.
 */
using java.lang;
using pelvabex.apps.common;
using pelvabex.location;
using pelvabex.map;
using pelvabex.util;
using shared.valderen.location;
using shared.valderen.track;
using shared.valderen.util;

namespace pelvabex.track
{
	public class TrackPointWithDistance : ObjectJava 
	{
		public TrackPoint mTrackPoint;
		public double mDistance;
		
		public TrackPointWithDistance (TrackPoint tp, double distance)
		{
			mTrackPoint = tp;
			mDistance = distance;
		}
		
		public TrackPointWithDistance (TrackPoint tp)
			: this(tp, -1)
		{
		}
		
		public static TrackPointWithDistance[] getTrackPointsWithDistance (VectorNS waypoints, bool sort)
		{
			TrackPointWithDistance[] array = new TrackPointWithDistance[waypoints.size()];
			IApplication app = Application.getInstance();
			Coordinate location = null;
			if (app != null && app.getMap() != null)
				location = app.getMap().getLocation();
			for (int i = waypoints.size(), j = 0; j < i; j++)
			{
				TrackPoint wayPoint = (TrackPoint)waypoints.elementAt(j);
				if (location != null)
					array[j] = new TrackPointWithDistance(wayPoint,wayPoint.distance(location));
				else
					array[j] = new TrackPointWithDistance(wayPoint);
			}
			if (location != null && sort)
			{
				int start = 0;
				// When the first point's meta text is "Track-Start", start index 2 is passed to
				// mergeSort instead of 0.
				if(array.Length > 0 && array[0].mTrackPoint.getMetaInfoText().Equals("Track-Start"))
					start = 2;

				TrackPointWithDistance[] aux = new TrackPointWithDistance[array.Length];
				MathUtil.mergeSort(array,aux,start,new DistanceComparator());
				// mergeSort writes into aux, so aux replaces the unsorted array.
				array = aux;
			}
			return array;
		}

		public class DistanceComparator : IComparator
		{
			public virtual int compare(object o1, object o2)
			{
				// The difference is cast to int, so distances less than one unit apart compare as
				// equal.
				return (int)(((TrackPointWithDistance)o1).mDistance - ((TrackPointWithDistance)o2).mDistance);
			}
		}
	}
}
